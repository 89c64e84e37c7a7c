/*
 * Runs SELRENEX_Calc.CalcularTotalNFE on notes built in memory and checks item and note totals for
 * Simples Nacional NF-e and NFC-e and for the normal regime. It also checks that a note with only
 * services is refused. Item adds each item through AdicionarProduto so that the calculation sees
 * it in the note.
 */
using System;
using SelreNex.Dominio.BO.Calculos;
using SelreNex.Dominio.Entidades;
using Xunit;

namespace Testes.QuariMexNFe
{
    public class CalculoTotaisTestes
    {
        private static NFe_Item Item(NFe nfe, decimal quantidade, decimal unitario, int cst)
        {
            var item = new NFe_Item { Prod_QuantidadeComercial = quantidade, Prod_ValorUnitario = unitario, Prod_IcmsCst = cst };
            nfe.AdicionarProduto(item);
            return item;
        }

        [Fact]
        public void Simples_nacional_NFe_converte_CST_em_CSOSN_e_soma_IPI_ST_frete_e_servicos()
        {
            var nfe = new NFe { Emit_CodigoRegimeTributario = 1, Ide_ModeloDocumento = "55", Lansazo_Enquadramento_SN = 2, Dest_IndicadorIE = 9 };
            var tributado = Item(nfe, 2, 12.5m, 0);
            tributado.Prod_IpiValorBC = 25; tributado.Prod_IpiAliquota = 10; tributado.Prod_ValorTotalDesconto = 1; tributado.Prod_ValorTotalFrete = 3;
            var st = Item(nfe, 1, 40, 60);
            st.Prod_IcmsValorST = 4;
            var isento = Item(nfe, 1, 5, 41);
            Item(nfe, 1, 20, 0).Prod_IsServico = true;

            SELRENEX_Calc.CalcularTotalNFE(nfe);

            // With regime 1, CST 0 becomes 102, 60 becomes 500 and 41 becomes 300.
            Assert.Equal(new[] { 102, 500, 300 }, new[] { tributado.Prod_IcmsCst, st.Prod_IcmsCst, isento.Prod_IcmsCst });
            Assert.Equal(25m, tributado.Prod_ValorTotalProdutos);
            // Products are 2 × 12.5 + 40 + 5 = 70. The service item of 20 is left out here and
            // counted in Issqn_ValorTotalServico.
            Assert.Equal(70m, nfe.Icms_ValorTotalProdServicos);
            Assert.Equal(2.5m, nfe.Icms_ValorTotalIPI);
            Assert.Equal(20m, nfe.Issqn_ValorTotalServico);
            // IPI is 25 × 10% = 2.5. The note total is 70 − 1 discount + 4 ST + 3 freight + 2.5
            // IPI + 20 services = 98.5.
            Assert.Equal(70m - 1 + 4 + 3 + 2.5m + 20, nfe.Icms_ValorNF);
        }

        [Fact]
        public void Simples_nacional_NFCe_zera_ICMS_calcula_IPI_sobre_o_produto_e_desconta_o_desonerado()
        {
            var nfe = new NFe { Emit_CodigoRegimeTributario = 1, Ide_ModeloDocumento = "65" };
            var item = Item(nfe, 3, 10, 30);
            item.Prod_IcmsValor = 5; item.Prod_IpiAliquota = 10; item.Prod_IcmsValorDes = 2;

            SELRENEX_Calc.CalcularTotalNFE(nfe);

            Assert.Equal(202, item.Prod_IcmsCst);
            Assert.Equal(0m, nfe.Icms_ValorTotal);
            Assert.Equal(3m, nfe.Icms_ValorTotalIPI);
            // Item ICMS 5 is not summed for regime 1 NFC-e. IPI has no base set, so it comes from
            // the product value: 3 × 10 = 30, and 10% of that is 3. The total is 30 + 3 − 2
            // exempted = 31.
            Assert.Equal(30m + 3 - 2, nfe.Icms_ValorNF);

            nfe.Lansazo_NaoDescontarIcmsDesoneradoTotal = true;
            SELRENEX_Calc.CalcularTotalNFE(nfe);
            // With Lansazo_NaoDescontarIcmsDesoneradoTotal set, the 2 is no longer subtracted, so
            // the total becomes 33.
            Assert.Equal(33m, nfe.Icms_ValorNF);
        }

        [Fact]
        public void Regime_normal_calcula_base_e_ICMS_por_CST_e_a_importacao_soma_os_tributos()
        {
            var nfe = new NFe { Emit_CodigoRegimeTributario = 3, Ide_ModeloDocumento = "55" };
            var tributado = Item(nfe, 4, 25, 0);
            tributado.Prod_IcmsAliquota = 18; tributado.Prod_ValorTotalDesconto = 10; tributado.Prod_ValorTotalFrete = 5;
            var naoTributado = Item(nfe, 1, 50, 40);
            naoTributado.Prod_IcmsValorBC = 50; naoTributado.Prod_IcmsAliquota = 18;

            SELRENEX_Calc.CalcularTotalNFE(nfe);

            // Base is 4 × 25 = 100, minus discount 10, plus freight 5, giving 95. ICMS at 18% is
            // 17.1. The CST 40 item gets zero ICMS, and its preset base of 50 is not added to the
            // note base.
            Assert.Equal(95m, tributado.Prod_IcmsValorBC);
            Assert.Equal(0m, naoTributado.Prod_IcmsValor);
            Assert.Equal(95m, nfe.Icms_ValorTotalBaseCalculo);
            Assert.Equal(17.1m, nfe.Icms_ValorTotal);
            Assert.Equal(150m - 10 + 5, nfe.Icms_ValorNF);

            nfe.Ide_IdentLocalDestino = 3;
            SELRENEX_Calc.CalcularTotalNFE(nfe);
            // With Ide_IdentLocalDestino = 3 the total becomes 150 − 10 + 17.1 = 157.1. ICMS is
            // added, and the freight of 5 is no longer part of it.
            Assert.Equal(150m - 10 + 17.1m, nfe.Icms_ValorNF);
        }

        [Fact]
        public void Nota_so_com_servicos_e_recusada()
        {
            var nfe = new NFe { Emit_CodigoRegimeTributario = 3, Ide_ModeloDocumento = "55" };
            Item(nfe, 1, 10, 0).Prod_IsServico = true;

            // The exception is a plain Exception, identified only by its message text.
            var erro = Assert.Throws<Exception>(() => SELRENEX_Calc.CalcularTotalNFE(nfe));
            Assert.Equal("NFe/NFC-e sem produto informado", erro.Message);
        }
    }
}
