/*
 * Runs the recipient's side of distribution. It emits two NF-e to one CNPJ, lists them by NSU, and
 * shows that downloading the full XML fails until the recipient manifests on the note. Each
 * manifestation event is exercised, including a repeated acknowledgement and an unknown key. The
 * out parameters carry the last NSU, a more-to-come flag and the reason text between calls.
 */
using System.Linq;
using QuariMex.BO;
using SelreNex.Dominio.Enumerados;
using Xunit;

namespace Testes.QuariMexNFe
{
    public class DistribuicaoTestes
    {
        [Fact]
        public void Destinatario_lista_as_NFe_emitidas_para_ele_manifesta_e_so_entao_baixa_o_XML()
        {
            Sefaz.Servidor();
            const string destinatario = "55444333000122";
            var certificado = Sefaz.Certificado();
            string urlDfe = Sefaz.Url(NFe_WebServices.Retorna_URLConsultaNFeDestinada), urlEvento = NFe_WebServices.Retorna_URLEvento(Tipo_Cod_Estados_IBGE.AN, Tipo_AmbienteNFe.Homologacao);
            var primeira = Sefaz.EmitirNFe(Sefaz.NovaNFe(cnpjDestinatario: destinatario));
            var segunda = Sefaz.EmitirNFe(Sefaz.NovaNFe(cnpjDestinatario: destinatario));
            long ultimoNsu;
            bool continua;
            string motivo;

            var lista = new ConsultaNFeDestinada().ConsultarNFeDestinada(destinatario, certificado, urlDfe, 0, 2, out ultimoNsu, out continua, out motivo);

            // The list is expected in emission order, one entry per note, each with the test
            // emitter's CNPJ.
            Assert.Equal(new[] { primeira.Ide_ChaveAcessoNFe, segunda.Ide_ChaveAcessoNFe }, lista.Select(x => x.Chave_NFe));
            Assert.All(lista, x => Assert.Equal(Sefaz.Emitente, x.Cnpj_Emitente));
            // ultimoNsu is the NSU of the last entry returned. Feeding it back into the next query
            // continues from there.
            Assert.Equal(lista[1].Nsu_NFe, ultimoNsu);
            Assert.False(continua);
            // Querying from the last NSU returns an empty list with reason 137.
            Assert.Empty(new ConsultaNFeDestinada().ConsultarNFeDestinada(destinatario, certificado, urlDfe, ultimoNsu, 2, out ultimoNsu, out continua, out motivo));
            Assert.StartsWith("137 - ", motivo);

            var baixar = new DonwloadNFe();
            // Before any manifestation, the download returns null with reason 640.
            Assert.Null(baixar.EfetuarDonwnloadNFe(certificado, 2, destinatario, primeira.Ide_ChaveAcessoNFe, urlDfe, out motivo));
            Assert.StartsWith("640 - ", motivo);

            var manifestacao = new ManifestacaoDestinatario();
            Assert.True(manifestacao.CienciaOperacao(certificado, primeira.Ide_ChaveAcessoNFe, urlEvento, 2, destinatario, "91", out motivo));
            Assert.True(manifestacao.CienciaOperacao(certificado, primeira.Ide_ChaveAcessoNFe, urlEvento, 2, destinatario, "91", out motivo)); // 573: já registrado
            Assert.True(manifestacao.ConfirmarOperacao(certificado, primeira.Ide_ChaveAcessoNFe, urlEvento, 2, destinatario, "91", out motivo));
            Assert.True(manifestacao.DesconhecimentoOperacao(certificado, segunda.Ide_ChaveAcessoNFe, urlEvento, 2, destinatario, "91", out motivo));
            Assert.True(manifestacao.OperacaoNaoRealizada(certificado, segunda.Ide_ChaveAcessoNFe, urlEvento, 2, destinatario, "91", out motivo));
            // A key made of 44 '1' characters is refused with 236, and the call returns false.
            Assert.False(manifestacao.CienciaOperacao(certificado, new string('1', 44), urlEvento, 2, destinatario, "91", out motivo));
            Assert.StartsWith("236 - ", motivo);

            // After the acknowledgement and confirmation on the first note, the same download
            // returns an nfeProc document carrying the emission protocol.
            var nfeProc = baixar.EfetuarDonwnloadNFe(certificado, 2, destinatario, primeira.Ide_ChaveAcessoNFe, urlDfe, out motivo);
            Assert.Equal("nfeProc", nfeProc.DocumentElement.LocalName);
            Assert.Equal(primeira.Protocolo, nfeProc.GetElementsByTagName("nProt")[0].InnerText);
        }
    }
}
