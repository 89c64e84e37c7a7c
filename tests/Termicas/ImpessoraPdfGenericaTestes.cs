using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using MelreDor.Termicas;
using MelreDor.Termicas.Generica;
using SelreNex.Dominio.Entidades;
using SelreNex.Dominio.Util;
using Testes.LansazoFramework;
using Xunit;
using ZXing;

namespace Testes.Termicas
{
    public class ImpessoraPdfGenericaTestes
    {
        [Fact]
        public void Pdf_da_nfce_e_dos_extratos_do_cfe_traz_os_dados_o_qr_code_e_o_codigo_de_barras()
        {
            BancoLansazo.Preparar(); // o modelo de formulário vem do repositório
            using (var impressora = new ImpessoraPdfGenerica(""))
            {
                var nfce = NotaTermica.NovaNFCe();
                Assert.Equal(Retorno_Comunicacao.Sucesso, impressora.IniciarComunicacao(false));
                string pdf = Imprimir(nfce, () => impressora.ImprimirNFCe(nfce, "", 1, true, "Consumidor", false, 0, 1));
                Assert.Contains("DANFE NFC-e", pdf);
                Assert.Contains("Emi_RazaoSocial: MERCADO EXEMPLO LTDA", pdf);
                Assert.Contains("Descricao: Produto 2", pdf);
                Assert.Contains("FormaPagamento: Boleto Bancário", pdf);
                // Lidos reads _pdf, which Imprimir has just filled, so it must follow the call
                // that printed this note.
                Assert.Contains(new QRCodeHelper().CalcularValorQRCode(nfce, false), Lidos(_pdf));

                var cfe = NotaTermica.NovaNFCe("59");
                pdf = Imprimir(cfe, () => impressora.ImprimirCFeSat(cfe, true, "", false, 0));
                Assert.Contains("CUPOM FISCAL ELETRÔNICO - SAT", pdf);
                Assert.Contains("SatChaveConsulta: 3525 0111 2223 3300 0181 5900 0900 0010 0000 1234 5678", pdf);
                // The images are read in PDF order, so the QR Code comes before the access-key
                // barcode. Cancellation adds the cancellation key and its QR Code after these.
                Assert.Equal(new[] { NotaTermica.QrCFe, NotaTermica.ChaveCFe }, Lidos(_pdf));

                NotaTermica.Cancelar(cfe);
                pdf = Imprimir(cfe, () => impressora.ImprimirCFeSat(cfe, true, "", true, 0));
                Assert.Contains("DADOS DO CUPOM FISCAL ELETRÔNICO DE CANCELAMENTO", pdf);
                Assert.Equal(new[] { NotaTermica.QrCFe, NotaTermica.ChaveCFe, NotaTermica.ChaveCancelamento, NotaTermica.QrCancelamento }, Lidos(_pdf));
            }
        }

        // Imprime: o PDF fica na pasta da nota e as páginas vão ao PrintDocument, na impressora padrão (aqui, a fila
        // PDF do CUPS com cups-pdf que o .ci/run instala). Devolve o PDF gravado; os bytes ficam em _pdf.
        private string Imprimir(NFe nfe, Func<Retorno_Impressao> imprimir)
        {
            // Example shape: <assembly folder>\XML_NFe\<emitter CNPJ>\<yyyy-MM of
            // emission>\<key>\<key>.pdf.
            string caminho = string.Format("{0}\\XML_NFe\\{1}\\{2:yyyy-MM}\\{3}\\{3}.pdf", Path.GetDirectoryName(typeof(ImpessoraPdfGenerica).Assembly.Location),
                nfe.Emit_CNPJ, nfe.Ide_DataHoraEmissao, nfe.Ide_ChaveAcessoNFe);
            // Deleting first stops a PDF left by an earlier run from passing the read below.
            // File.Delete does not throw when the file is absent.
            File.Delete(caminho);
            Assert.Equal(Retorno_Impressao.Sucesso, imprimir());
            _pdf = File.ReadAllBytes(caminho);
            // Code page 1252 lets accented labels such as "ELETRÔNICO" match the text written in
            // the PDF.
            return Encoding.GetEncoding(1252).GetString(_pdf);
        }

        private byte[] _pdf;

        // Textos lidos do QR Code e dos códigos de barras (imagens JPEG do PDF). O detector do ZXing perde alguns QR Codes
        // válidos, conforme o desenho dos módulos; a imagem só com o código é lida então como pura.
        internal static List<string> Lidos(byte[] pdf)
        {
            var leitor = new BarcodeReader();
            leitor.Options.TryHarder = true;
            var puro = new BarcodeReader();
            puro.Options.PureBarcode = true;
            // Each image's stream starts right after "stream\n" and is exactly /Length bytes long,
            // so that slice alone is decoded as a bitmap.
            return Regex.Matches(Encoding.GetEncoding(1252).GetString(pdf), @"/Subtype /Image [^>]*/Length (\d+) >>\nstream\n").Cast<Match>()
                .Select(m => { using (var imagem = new Bitmap(new MemoryStream(pdf, m.Index + m.Length, int.Parse(m.Groups[1].Value)))) return leitor.Decode(imagem)?.Text ?? puro.Decode(imagem)?.Text; })
                .Where(t => t != null).ToList();
        }
    }
}
