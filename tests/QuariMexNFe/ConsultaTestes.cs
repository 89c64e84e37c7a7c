/*
 * Checks status queries by access key against the local SEFAZ server. For an NF-e whose receipt
 * was never queried, the query by key fills in the protocol and writes the return file. For an
 * authorized NFC-e, it marks the note approved and writes the nfeProc distribution XML.
 */
using System.IO;
using QuariMex.BO;
using QuariMex.BO.v4;
using SelreNex.Dominio.BO;
using Xunit;

namespace Testes.QuariMexNFe
{
    public class ConsultaTestes
    {
        [Fact]
        public void Consulta_pela_chave_traz_o_protocolo_da_NFe_cujo_recibo_nao_foi_consultado()
        {
            Sefaz.Servidor();
            var nfe = Sefaz.Gravar(Sefaz.NovaNFe());
            new Envio(Sefaz.Sessao()).TransmitirNFe(nfe, Sefaz.Certificado(), Sefaz.Url(NFe_WebServices.Retorna_URLAutorizacao), "");
            // TransmitirNFe alone leaves the protocol empty, because it is the receipt query that
            // would fill it.
            Assert.Equal("", nfe.Protocolo);

            new ConsultaNFE().ConsultaSituacaoNFE(nfe, Sefaz.Certificado(), Sefaz.Url(NFe_WebServices.Retorna_URLConsulta));

            Assert.Equal("100 - Autorizado o uso da NF-e", nfe.Motivo);
            // The expected protocol is 15 digits starting with 143.
            Assert.Matches("^143\\d{12}$", nfe.Protocolo);
            Assert.True(File.Exists(nfe.XML_ConsultaSituacao_Ret));
        }

        [Fact]
        public void Consulta_da_NFCe_autorizada_marca_aprovada_e_gera_o_XML_de_distribuicao()
        {
            Sefaz.Servidor();
            var nfce = Sefaz.Gravar(Sefaz.NovaNFe("65", null));
            bool contingencia;
            new Envio(Sefaz.Sessao()).TransmitirNFCe(nfce, Sefaz.Certificado(), Sefaz.UrlNFCe(), 0, "", out contingencia);

            new ConsultaNFCe().ConsultaSituacaoNFCe(nfce, Sefaz.Certificado(), Sefaz.Url(NFCe_WebServices.Retorna_URLConsulta));

            // Situacao 2 is the value this query sets for code 100.
            Assert.Equal(2, nfce.Situacao);
            Assert.Equal("100", nfce.CodMotivo);
            string distribuicao = File.ReadAllText(nfce.XML_Distribuicao);
            // The distribution file is expected to start with this exact XML declaration and
            // nfeProc root, with no whitespace between them.
            Assert.StartsWith("<?xml version=\"1.0\" encoding=\"utf-8\"?><nfeProc", distribuicao);
            Assert.Contains("<nProt>" + nfce.Protocolo + "</nProt>", distribuicao);
            Assert.Contains("Id=\"NFe" + nfce.Ide_ChaveAcessoNFe + "\"", distribuicao);
        }
    }
}
