/*
 * Sends NFC-e to the local SEFAZ server, once with the service running and once with it stopped.
 * In the stopped case the note stays in offline contingency, and a later resend gets it
 * authorized. Sefaz.Servidor sets EmOperacao back to true on each call, so each test starts with
 * the service up.
 */
using System.IO;
using QuariMex.BO.v4;
using SelreNex.Dominio.Entidades;
using Xunit;

namespace Testes.QuariMexNFe
{
    public class NFCeTestes
    {
        [Fact]
        public void NFCe_com_servico_em_operacao_sai_autorizada_na_hora_com_QR_Code_e_infNFeSupl()
        {
            Sefaz.Servidor();
            var nfce = Sefaz.Gravar(Sefaz.NovaNFe("65", null));
            bool contingencia;

            new Envio(Sefaz.Sessao()).TransmitirNFCe(nfce, Sefaz.Certificado(), Sefaz.UrlNFCe(), 0, "", out contingencia);

            Assert.False(contingencia);
            Assert.Equal("100 - Autorizado o uso da NF-e", nfce.Motivo);
            Assert.Matches("^143\\d{12}$", nfce.Protocolo);
            Assert.Contains(nfce.Ide_ChaveAcessoNFe, nfce.Valor_QrCode);
            string enviado = File.ReadAllText(nfce.XML_Envio);
            // The QR code is embedded as CDATA in the sent XML.
            Assert.Contains("<qrCode><![CDATA[" + nfce.Valor_QrCode + "]]></qrCode>", enviado);
            // infNFeSupl must come after the closing infNFe.
            Assert.True(enviado.IndexOf("<infNFeSupl") > enviado.IndexOf("</infNFe>"));
        }

        [Fact]
        public void NFCe_com_servico_paralisado_fica_em_contingencia_e_e_autorizada_quando_ele_volta()
        {
            var servidor = Sefaz.Servidor();
            // While EmOperacao is false, TransmitirNFCe reports contingency instead of an
            // authorization.
            servidor.EmOperacao = false;
            var nfce = Sefaz.Gravar(Sefaz.NovaNFe("65", null));
            bool contingencia;

            new Envio(Sefaz.Sessao()).TransmitirNFCe(nfce, Sefaz.Certificado(), Sefaz.UrlNFCe(), 0, "", out contingencia);

            Assert.True(contingencia);
            Assert.Equal(4, nfce.Situacao);
            Assert.Equal("004", nfce.CodMotivo);
            // Index 34 is the emission-type position in the 44-character access key layout. It
            // must be 9 here.
            Assert.Equal('9', nfce.Ide_ChaveAcessoNFe[34]);
            Assert.Null(nfce.Protocolo);
            // The signed XML file is kept so that TransmitirNFCeContigencia can send it later.
            Assert.True(File.Exists(nfce.XML_Envio));

            servidor.EmOperacao = true;
            new Envio(Sefaz.Sessao()).TransmitirNFCeContigencia(nfce, Sefaz.Certificado(), Sefaz.UrlNFCe(), 0, out contingencia);

            Assert.False(contingencia);
            Assert.Equal("100", nfce.CodMotivo);
            Assert.Matches("^143\\d{12}$", nfce.Protocolo);
        }
    }
}
