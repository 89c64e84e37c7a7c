/*
 * Builds a CF-e sale, sends it through the equipment layer and checks what was stored, including
 * the returned XML and the cancellation fields. VenderCFe prepares the database and creates a
 * one-item sale of 21.00 paid in full. It activates the model with Codigo and then sends the sale.
 * Recarregar drops the repository cache and reads the note again by Id, so asserts see stored
 * values. MfeTestes and SatModelosTestes call both helpers.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;
using Lansazo.Framework.Repositorio;
using QuariMex.BO.SAT;
using SelreNex.Dominio.Entidades;
using Testes.LansazoFramework;
using Xunit;
using static Testes.QuariMexSat.SatModelosTestes;

namespace Testes.QuariMexSat
{
    public class SatVendaTestes
    {
        /// <summary>
        /// Activation always uses Codigo while the sale uses codigoVenda, so passing another code
        /// yields a refused sale; the model defaults to Tanca.
        /// </summary>
        internal static NFe VenderCFe(string codigoVenda = Codigo, ModeloSAT modelo = ModeloSAT.Tanca)
        {
            BancoLansazo.Preparar();
            var nfe = new NFe { Ide_ModeloDocumento = "59", Ide_CodUFEmitente = 35, Ide_DataHoraEmissao = DateTime.Now, Emit_CNPJ = Cnpj,
                Emit_InscricaoEstadual = "111111111111", Emit_CodigoRegimeTributario = 1, Dest_CPF = "12345678909", Sat_NumeroSerie = "900004019",
                Sat_VersaoLayoutEntrada = "0.08", Sat_CnpjAC = CnpjDesenv, Sat_AssinaturaAC = "ASSINATURA-AC", Sat_NumeroCaixa = "1",
                Sat_Sessao = new Random().Next(999999) };
            // Quantity 2 at 10.5 gives the total of 21 that the single payment matches and that
            // the vCFe check reads as 21.00.
            nfe.Produtos.Add(new NFe_Item { NFe = nfe, Prod_Codigo = "P1", Prod_Descricao = "Produto 1", Prod_NCM = "2106.90.90", Prod_CFOP = 5102,
                Prod_UnidadeComercial = "UN", Prod_QuantidadeComercial = 2, Prod_ValorUnitario = 10.5m, Prod_ValorTotalProdutos = 21m,
                Prod_IcmsCst = 102, Prod_PisCst = 49, Prod_CofinsCst = 49 });
            nfe.FormasPgto.Add(new NFe_Forma_Pagamento { NFe = nfe, FormaPagamento = 1, Valor = 21m });

            new AtivarSat().Ativar(modelo, Codigo, 1, Cnpj, 35);
            new RecepcaoSat().EnviarSat(modelo, nfe, codigoVenda);
            return nfe;
        }

        internal static NFe Recarregar(NFe nfe)
        {
            var repositorio = RepositorioFactory<NFe>.CriarRepositorio();
            repositorio.LimparCache();
            // The read after LimparCache goes back to storage by Id, so tests see the fields that
            // the send and cancel calls wrote, not the object they were handed.
            return repositorio.Retorna(nfe.Id);
        }

        [Fact]
        public void Venda_envia_o_CFe_guarda_o_XML_devolvido_e_atualiza_numero_e_chave()
        {
            var gravada = Recarregar(VenderCFe());

            Assert.Equal("06000", gravada.CodMotivo);
            Assert.Matches("^CFe35[0-9]{4}" + Cnpj + "59900004019[0-9]{13}$", gravada.Sat_ChaveConsulta);
            var cfe = new XmlDocument();
            // XML_Distribuicao holds a file path; the CFe returned for the sale is parsed from
            // that file.
            cfe.LoadXml(File.ReadAllText(gravada.XML_Distribuicao));
            Assert.Equal(gravada.Ide_NumeroNF, int.Parse(cfe.GetElementsByTagName("nCFe")[0].InnerText));
            // The infCFe Id attribute must equal the stored Chave with the CFe prefix.
            Assert.Equal("CFe" + gravada.Chave, cfe.GetElementsByTagName("infCFe")[0].Attributes["Id"].Value);
            Assert.Equal("21.00", cfe.GetElementsByTagName("vCFe")[0].InnerText);
            Assert.Equal("Produto 1", cfe.GetElementsByTagName("xProd")[0].InnerText);
        }

        [Fact]
        public void Cancelamento_da_venda_grava_numero_chave_e_data_do_CFe_de_cancelamento()
        {
            var venda = VenderCFe();
            RepositorioFactory<NFe>.CriarRepositorio().LimparCache(); // a venda chega de outra sessão, como a de quem a leu antes
            new CancelamentoSat().CancelarSat(ModeloSAT.Tanca, venda, Codigo);

            var gravada = Recarregar(venda);
            Assert.Equal("07000", gravada.CodMotivo);
            Assert.Equal(gravada.Ide_NumeroNF + 1, gravada.Sat_Can_NumeroNF);
            // The cancellation key is CFe followed by 44 digits and must differ from the sale's
            // key.
            Assert.Matches("^CFe[0-9]{44}$", gravada.Sat_Can_ChaveConsulta);
            Assert.NotEqual(gravada.Sat_ChaveConsulta, gravada.Sat_Can_ChaveConsulta);
            // The cancellation's emission time must fall within the last minute.
            Assert.InRange(gravada.Sat_Can_DataHoraEmissao.Value, DateTime.Now.AddMinutes(-1), DateTime.Now);
            // The cancellation response must point back to the sale key in its chCanc attribute,
            // and the cancellation XML file must exist as well.
            Assert.Contains("chCanc=\"" + gravada.Sat_ChaveConsulta + "\"", File.ReadAllText(gravada.XML_Cancelamento_Ret));
            Assert.True(File.Exists(gravada.XML_Cancelamento));
        }
    }
}
