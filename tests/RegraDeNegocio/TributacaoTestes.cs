/*
 * Checks fiscal rules against Mundo's seeded data: which NOP a sale gets by customer state and
 * origin, the tax values for a product with and without ST, IBPT rates, CEST lookup, the poverty
 * fund on end-consumer notes and the complementary texts a note receives. The one seeded row that
 * is changed, the company's PDV NOP, is restored in a finally block because Mundo seeds once per
 * process.
 */
using System;
using System.Linq;
using ERP.API.Dominio.Entidades.Fiscal;
using ERP.API.Dominio.Entidades.Logistica;
using ERP.API.RegraDeNegocio.Regras.Fiscal;
using ERP.API.RegraDeNegocio.Regras.Logistica;
using Xunit;
using static ERP.API.Dominio.Enumerados;

namespace Testes.RegraDeNegocio
{
    public class TributacaoTestes
    {
        /// <summary>
        /// Nine fields in a fixed order, so one assert covers the whole result.
        /// </summary>
        static object[] Impostos(TributacaoRetorno t) => new object[] { t.Situacao_Tributaria_Icms.Codigo_Situacao_Tributaria, t.Aliquota_ICMS, t.Aliquota_PIS, t.Aliquota_COFINS, t.Situacao_Tributaria_Ipi.Codigo_Situacao_Tributaria_Ipi, t.Mva, t.Aliquota_ICMS_ST, t.Aliquota_Interesdadual_ICMS_ST, t.Percentual_Red_Mva };

        [Fact]
        public void Nop_da_operacao_e_impostos_do_item_com_icms_st_e_mva()
        {
            Mundo.Preparar();
            var s = Mundo.Rep.RepositorioSession;
            var produto = Mundo.Produto(4001, 10);
            var clienteSp = Mundo.Pessoa("Cliente SP", Mundo.Campinas);
            // A customer in the same state as the branch gets the internal 5102; Mundo.Cliente in
            // RJ gets 6102 on the next line.
            Assert.Equal("5102", FIS_TributacaoRN.RetornaNopPorTipo(s, produto, Mundo.Filial, clienteSp, TipoOperacaoNotaFiscal.Venda, TipoOrigemEmissaoNfe.Normal).Codigo_Nop);
            Assert.Equal("6102", FIS_TributacaoRN.RetornaNopPorTipo(s, produto, Mundo.Filial, Mundo.Cliente, TipoOperacaoNotaFiscal.Venda, TipoOrigemEmissaoNfe.Normal).Codigo_Nop);
            Assert.Equal("5405", FIS_TributacaoRN.RetornaNopPorTipo(s, produto, Mundo.Filial, clienteSp, TipoOperacaoNotaFiscal.Venda, TipoOrigemEmissaoNfe.OperacaoPdv).Codigo_Nop);
            // No return NOP is seeded, and the lookup yields null.
            Assert.Null(FIS_TributacaoRN.RetornaNopPorTipo(s, produto, Mundo.Filial, clienteSp, TipoOperacaoNotaFiscal.Devolucao, TipoOrigemEmissaoNfe.Normal));
            var config = s.Get<ERP.API.Dominio.EMP_Configuracao_Empresa>(Mundo.Empresa.Id_Empresa);
            config.Id_Nop_Venda_Ecf = null; // sem NOP de PDV configurada, o PDV fica com a de venda
            s.Flush();
            // The restore is needed because other tests expect 5405 from the shared configuration.
            try { Assert.Equal("5102", FIS_TributacaoRN.RetornaNopPorTipo(s, produto, Mundo.Filial, clienteSp, TipoOperacaoNotaFiscal.Venda, TipoOrigemEmissaoNfe.OperacaoPdv).Codigo_Nop); }
            finally { config.Id_Nop_Venda_Ecf = Mundo.NopPdv.Id_Nop; s.Flush(); }

            // Interstate sale to RJ under RegraNormal: CST 00 at 12%, PIS and COFINS at the NOP's
            // 1.65 and 7.6, IPI 53, and zero in all ST fields.
            Assert.Equal(new object[] { "00", 12m, 1.65m, 7.6m, "53", 0m, 0m, 0m, 0m }, Impostos(FIS_TributacaoRN.RetornaTributacaoProduto(s, Mundo.NopVendaFora, produto, Mundo.Filial, Mundo.Cliente)));
            // The differentiated-PIS flag makes the product's 0.99 replace the NOP's 1.65; the
            // flag stays set for the ST check below.
            produto.Tributacao_Pis_Diferenciada = true;
            produto.Situacao_Tributaria_Pis = Mundo.Pis;
            produto.Aliquota_Pis = 0.99m;
            Assert.Equal(0.99m, FIS_TributacaoRN.RetornaTributacaoProduto(s, Mundo.NopVenda, produto, Mundo.Filial, clienteSp).Aliquota_PIS);

            Mundo.Salva(new FIS_Ncm_Mva { Ncm = s.Get<FIS_Ncm>("09012100"), Sigla_Uf_Origem = "SP", Sigla_Uf_Destino = "RJ", Aliquota_Mva = 40, Aliquota_Mva_Reduzida = 30, Aliquota_Interna = 20 });
            var nopSt = Mundo.Nop("6403", OperacaoNop.SaidaInterEstadual, Mundo.RegraSt);
            // Expected values: CST 10 and interstate 12% from RegraSt's RJ row, MVA 40, ST rate 20
            // from the MVA row's internal rate, and a reduction of 25, which equals (40 − 30) /
            // 40.
            Assert.Equal(new object[] { "10", 12m, 0.99m, 7.6m, "53", 40m, 20m, 12m, 25m }, Impostos(FIS_TributacaoRN.RetornaTributacaoProduto(s, nopSt, produto, Mundo.Filial, Mundo.Cliente)));
            // 18 matches the SP exit rate in the seeded state rules.
            Assert.Equal(18m, FIS_TributacaoRN.RetornaAliquotaInternaSaida(s, "SP"));
        }

        [Fact]
        public void Ibpt_cest_pelo_ncm_e_fundo_de_pobreza_do_consumidor_final()
        {
            Mundo.Preparar();
            var s = Mundo.Rep.RepositorioSession;
            // The code is NCM 09012100 as an integer, with the leading zero dropped.
            Mundo.Salva(new FIS_Impostos_Ibpt { Codigo = 9012100, AliqNac = 13.45m, AliqImp = 15.2m });
            FIS_Impostos_IbptRN.ConsultarAliquotaImposto(s, 9012100, out decimal nacional, out decimal estadual);
            // The second out value is the AliqImp saved above.
            Assert.Equal(new[] { 13.45m, 15.2m }, new[] { nacional, estadual });

            var produto = Mundo.Produto(4101, 10);
            // With no NCM-CEST row and no product CEST, the result is empty.
            Assert.Empty(LGT_Ncm_CestRN.ConsultaCEST(s, produto));
            Mundo.Salva(new LGT_Ncm_Cest { CEST = "1709600", ncm = "0901" });
            // The row keyed "0901" matches NCM 09012100 by its leading digits.
            Assert.Equal("1709600", LGT_Ncm_CestRN.ConsultaCEST(s, produto));
            produto.CEST = "1700100";
            // A CEST set on the product takes precedence over the NCM row.
            Assert.Equal("1700100", LGT_Ncm_CestRN.ConsultaCEST(s, produto));

            Mundo.Salva(new FIS_Produto_Uf_Fundo_Pobreza { Produto = produto, Uf = Mundo.Niteroi.Uf, Fundo_Pobreza = 2 });
            var nota = new FIS_Nota_Fiscal { ConsumidorFinal = true, Modelo_Documento_Fiscal = new FIS_Modelo_Documento_Fiscal { Codigo_Modelo_Documento_Fiscal = "55" }, Pessoa = Mundo.Cliente, Filial = Mundo.Filial };
            var item = new FIS_Item_Nota_Fiscal { Nota_Fiscal = nota, Produto = produto, Valor_Base_Calculo_Icms = 100, Valor_Base_Calculo_Icms_St = 140 };
            FIS_Item_Nota_FiscalRN.CalcularFundoPobreza(s, item);
            // Model 55 end consumer in RJ: 2% of ICMS base 100 is 2 and 2% of ST base 140 is 2.8,
            // and each base is copied to its own field.
            Assert.Equal(new[] { 2m, 2m, 100m, 2.8m, 140m }, new[] { item.Percentual_Fundo_Pobreza, item.Valor_Fundo_Pobreza, item.Valor_Bc_Fundo_Pobreza, item.Valor_Fundo_Pobreza_St, item.Valor_Bc_Fundo_Pobreza_St });
            nota.Modelo_Documento_Fiscal.Codigo_Modelo_Documento_Fiscal = "65";
            // Reset first so the 0 below shows that model 65 left the value uncomputed.
            item.Valor_Fundo_Pobreza = 0;
            FIS_Item_Nota_FiscalRN.CalcularFundoPobreza(s, item);
            Assert.Equal(0m, item.Valor_Fundo_Pobreza);
        }
        [Fact]
        public void Informacao_complementar_da_nota_so_com_as_configuracoes_da_filial_e_o_texto_do_IBPT()
        {
            Mundo.Preparar();
            var s = Mundo.Rep.RepositorioSession;
            if (s.Get<ERP.API.Dominio.Entidades.Sistema.SIS_Parametros_Gerais_Sistema>((short)1) == null)
                Mundo.Salva(new ERP.API.Dominio.Entidades.Sistema.SIS_Parametros_Gerais_Sistema());
            foreach (var texto in new[] { "Devolucao em 7 dias", "Texto de outra filial" })
            {
                // Both configs target model 77 and type 1; only the first is linked to the branch,
                // so the second must not appear.
                var config = Mundo.Salva(new FIS_Informacao_Complementar_Nf_Config { Id_Modelo_Documento_Fiscal = 77, Tipo_Informacao_Adicional = 1, Mensagem = texto });
                if (texto.StartsWith("Devolucao"))
                    Mundo.Salva(new FIS_Informacao_Complementar_Nf_Config_Filial { Informacao_Complementar_Nf = config, Filial = Mundo.Filial });
            }
            var nota = new FIS_Nota_Fiscal { Filial = Mundo.Filial, Modelo_Documento_Fiscal = new FIS_Modelo_Documento_Fiscal { Id_Modelo_Documento_Fiscal = 77 } };
            FIS_Informacao_Complementar_Nf_ConfigRN.CriarInformaçãoAdicionalNotaGeral(s, nota, 1, 2, 3, 4);
            // 38 is the full length of the IBPT heading; Math.Min keeps the 19-character text
            // whole.
            Assert.Equal(new[] { "Devolucao em 7 dias", "VALOR APROXIMADO DOS TRIBUTOS FEDERAIS" }, nota.InformacoesComplementares.Select(x => x.Texto.Substring(0, Math.Min(x.Texto.Length, 38))));
        }
    }
}
