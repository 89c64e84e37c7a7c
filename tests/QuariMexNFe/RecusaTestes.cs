/*
 * Checks that an offline-contingency NFC-e whose saved XML was edited after signing is refused
 * when resent. The note gets code 297 and no protocol.
 */
using System.IO;
using QuariMex.BO.v4;
using Xunit;

namespace Testes.QuariMexNFe
{
    public class RecusaTestes
    {
        [Fact]
        public void NFCe_de_contingencia_alterada_depois_de_assinada_e_rejeitada_pela_assinatura()
        {
            var servidor = Sefaz.Servidor();
            servidor.EmOperacao = false;
            var nfce = Sefaz.Gravar(Sefaz.NovaNFe("65", null));
            bool contingencia;
            new Envio(Sefaz.Sessao()).TransmitirNFCe(nfce, Sefaz.Certificado(), Sefaz.UrlNFCe(), 0, "", out contingencia);
            // The test notes total 1 × 10.5 + 2 × 10.5 = 31.50. Changing vNF in the stored file
            // makes the resent signature fail, which shows the resend uses that file as it is on
            // disk.
            File.WriteAllText(nfce.XML_Envio, File.ReadAllText(nfce.XML_Envio).Replace("<vNF>31.50</vNF>", "<vNF>3.15</vNF>"));

            servidor.EmOperacao = true;
            new Envio(Sefaz.Sessao()).TransmitirNFCeContigencia(nfce, Sefaz.Certificado(), Sefaz.UrlNFCe(), 0, out contingencia);

            Assert.Equal("297 - Rejeição: Assinatura difere do calculado", nfce.Motivo);
            Assert.True(string.IsNullOrEmpty(nfce.Protocolo));
        }
    }
}
