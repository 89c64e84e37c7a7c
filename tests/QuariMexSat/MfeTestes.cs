using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using Lansazo.Framework.Repositorio;
using QuariMex.BO.SAT;
using QuariMex.BO.SAT.SatFacede;
using SelreNex.Dominio.BO;
using SelreNex.Dominio.Entidades;
using Testes.LansazoFramework;
using Xunit;
using static Testes.QuariMexSat.SatModelosTestes;

namespace Testes.QuariMexSat
{
    public class MfeTestes
    {
        // o teste faz o papel do Integrador Fiscal: lê o pedido em Input e grava em Output a resposta de mesmo Identificador
        private static Task<XDocument> Integrador(string retorno)
        {
            string pasta = Path.Combine(Path.GetTempPath(), "integrador_testes");
            if (Directory.Exists(pasta))
                Directory.Delete(pasta, true);
            Environment.SetEnvironmentVariable(Mfe.CHAVE_PASTA_INTEGRADOR, pasta);
            return Task.Run(() =>
            {
                string entrada = Path.Combine(pasta, "Input"), pedido;
                while ((pedido = Directory.Exists(entrada) ? Directory.GetFiles(entrada).FirstOrDefault() : null) == null)
                    Thread.Sleep(50);
                var xml = XDocument.Load(pedido);
                new XElement("Integrador", xml.Root.Element("Identificador"), new XElement("Resposta", new XElement("retorno", retorno)))
                    .Save(Path.Combine(pasta, "Output", "resposta.xml"));
                return xml;
            });
        }

        [Fact]
        public void Facede_com_Mfe_envia_o_pedido_ao_Integrador_e_le_a_resposta()
        {
            var integrador = Integrador("77|08000|MF-e em operacao|0000|");

            var retorno = new SatFacede(ModeloSAT.Mfe).ConsultarSAT(77);

            var enviado = integrador.Result.Root.Element("Componente");
            Assert.Equal(new[] { "MF-e", "ConsultarSAT", "77" }, new[] { enviado.Attribute("Nome").Value,
                enviado.Element("Metodo").Attribute("Nome").Value, enviado.Descendants("Valor").First().Value });
            Assert.Equal(new[] { "77", "08000", "MF-e em operacao" }, new[] { retorno.NumeroSessao, retorno.EEEEE, retorno.Mensagem });
        }

        [Fact]
        public void Cancelamento_de_NFCe_do_Ceara_vai_pelo_Integrador()
        {
            BancoLansazo.Preparar();
            var nfe = new NFe { Ide_ModeloDocumento = "65", Ide_CodUFEmitente = 23, Ide_Ambiente = 2, Ide_DataHoraEmissao = DateTime.Now,
                Emit_CNPJ = Cnpj, Ide_ChaveAcessoNFe = "23" + new string('1', 42), Protocolo = "323000000000001" };
            RepositorioFactory<NFe>.CriarRepositorio().Salva(nfe);
            var integrador = Integrador("<retEnvEvento><retEvento><infEvento><cStat>135</cStat><xMotivo>Evento registrado</xMotivo></infEvento></retEvento></retEnvEvento>");

            new CancelamentoNFE().SolicitarCancelamento(nfe, "Venda cancelada pelo cliente", Testes.QuariMexNFe.Sefaz.Certificado(),
                "http://127.0.0.1/NFeRecepcaoEvento4");

            var metodo = integrador.Result.Root.Element("Componente").Element("Metodo");
            Assert.Equal("NfeRecepcaoEvento", metodo.Attribute("Nome").Value);
            Assert.Contains("<chNFe>" + nfe.Ide_ChaveAcessoNFe + "</chNFe>", metodo.Descendants("Valor").Last().Value);
            var repositorio = RepositorioFactory<NFe>.CriarRepositorio();
            repositorio.LimparCache();
            Assert.Equal("135", repositorio.Retorna(nfe.Id).CodMotivo);
        }
    }
}
