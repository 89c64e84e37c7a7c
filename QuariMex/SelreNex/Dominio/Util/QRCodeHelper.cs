using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using SelreNex.Dominio.Entidades;
using ZXing;
using ZXing.QrCode;

namespace SelreNex.Dominio.Util
{
    /// <summary>
    /// QR Code da NFC-e (versão 2 do leiaute do QR Code): valor com o hash SHA-1 do CSC, endereços de consulta
    /// de cada UF e a imagem (codificação pelo ZXing.Net). Para a NFe que guarda um CF-e SAT, o QR Code do CF-e.
    /// </summary>
    public class QRCodeHelper
    {
        // cUF: QR Code produção, QR Code homologação, consulta pela chave (urlChave) e, onde difere, a de homologação
        // (os endereços de consulta são os da ImpessoraPdfGenerica.RetornaSiteConsultaNFCe, que imprime o DANFE)
        private static readonly Dictionary<int, string[]> _sites = new Dictionary<int, string[]>
        {
            { 11, new[] { "http://www.nfce.sefin.ro.gov.br/consultanfce/consulta.jsp", "http://www.nfce.sefin.ro.gov.br/consultanfce/consulta.jsp", "www.sefin.ro.gov.br/nfce/consulta" } },
            { 12, new[] { "http://www.sefaznet.ac.gov.br/nfce/qrcode", "http://www.hml.sefaznet.ac.gov.br/nfce/qrcode", "www.sefaznet.ac.gov.br/nfce/consulta" } },
            { 13, new[] { "https://sistemas.sefaz.am.gov.br/nfceweb/consultarNFCe.jsp", "https://sistemas.sefaz.am.gov.br/nfceweb-hom/consultarNFCe.jsp", "www.sefaz.am.gov.br/nfce/consulta" } },
            { 14, new[] { "https://www.sefaz.rr.gov.br/servlet/qrcode", "https://www.sefaz.rr.gov.br/servlet/qrcode", "www.sefaz.rr.gov.br/nfce/consulta" } },
            { 15, new[] { "https://appnfc.sefa.pa.gov.br/portal/view/consultas/nfce/nfceForm.seam", "https://appnfc.sefa.pa.gov.br/portal-homologacao/view/consultas/nfce/nfceForm.seam", "www.sefa.pa.gov.br/nfce/consulta" } },
            { 16, new[] { "https://www.sefaz.ap.gov.br/nfce/nfcep.php", "https://www.sefaz.ap.gov.br/nfcehml/nfce.php", "www.sefaz.ap.gov.br/nfce/consulta" } },
            { 17, new[] { "http://www.sefaz.to.gov.br/nfce/qrcode", "http://homologacao.sefaz.to.gov.br/nfce/qrcode", "www.sefaz.to.gov.br/nfce/consulta" } },
            { 21, new[] { "http://www.nfce.sefaz.ma.gov.br/portal/consultarNFCe.jsp", "http://www.hom.nfce.sefaz.ma.gov.br/portal/consultarNFCe.jsp", "www.sefaz.ma.gov.br/nfce/consulta" } },
            { 22, new[] { "http://www.sefaz.pi.gov.br/nfce/qrcode", "http://www.sefaz.pi.gov.br/nfce/qrcode", "www.sefaz.pi.gov.br/nfce/consulta" } },
            { 23, new[] { "http://nfce.sefaz.ce.gov.br/pages/ShowNFCe.html", "http://nfceh.sefaz.ce.gov.br/pages/ShowNFCe.html", "www.sefaz.ce.gov.br/nfce/consulta" } },
            { 24, new[] { "http://nfce.set.rn.gov.br/consultarNFCe.aspx", "http://hom.nfce.set.rn.gov.br/consultarNFCe.aspx", "www.set.rn.gov.br/nfce/consulta" } },
            { 25, new[] { "http://www.sefaz.pb.gov.br/nfce", "http://www.sefaz.pb.gov.br/nfcehom", "www.receita.pb.gov.br/nfce/consulta", "www.receita.pb.gov.br/nfcehom" } },
            { 26, new[] { "http://nfce.sefaz.pe.gov.br/nfce/consulta", "http://nfcehomolog.sefaz.pe.gov.br/nfce/consulta", "nfce.sefaz.pe.gov.br/nfce/consulta" } },
            { 27, new[] { "http://nfce.sefaz.al.gov.br/QRCode/consultarNFCe.jsp", "http://nfce.sefaz.al.gov.br/QRCode/consultarNFCe.jsp", "www.sefaz.al.gov.br/nfce/consulta" } },
            { 28, new[] { "http://www.nfce.se.gov.br/nfce/qrcode", "http://www.hom.nfe.se.gov.br/nfce/qrcode", "http://www.nfce.se.gov.br/nfce/consulta" } },
            { 29, new[] { "http://nfe.sefaz.ba.gov.br/servicos/nfce/qrcode.aspx", "http://hnfe.sefaz.ba.gov.br/servicos/nfce/qrcode.aspx", "www.sefaz.ba.gov.br/nfce/consulta", "http://hinternet.sefaz.ba.gov.br/nfce/consulta" } },
            { 31, new[] { "https://portalsped.fazenda.mg.gov.br/portalnfce/sistema/qrcode.xhtml", "https://portalsped.fazenda.mg.gov.br/portalnfce/sistema/qrcode.xhtml", "http://nfce.fazenda.mg.gov.br/portalnfce", "http://hnfce.fazenda.mg.gov.br/portalnfce" } },
            { 32, new[] { "http://app.sefaz.es.gov.br/ConsultaNFCe/qrcode.aspx", "http://homologacao.sefaz.es.gov.br/ConsultaNFCe/qrcode.aspx", "www.sefaz.es.gov.br/nfce/consulta" } },
            { 33, new[] { "https://consultadfe.fazenda.rj.gov.br/consultaNFCe/QRCode", "https://consultadfe.fazenda.rj.gov.br/consultaNFCe/QRCode", "www.fazenda.rj.gov.br/nfce/consulta" } },
            { 35, new[] { "https://www.nfce.fazenda.sp.gov.br/NFCeConsultaPublica/Paginas/ConsultaQRCode.aspx", "https://www.homologacao.nfce.fazenda.sp.gov.br/NFCeConsultaPublica/Paginas/ConsultaQRCode.aspx", "https://www.nfce.fazenda.sp.gov.br/consulta", "https://www.homologacao.nfce.fazenda.sp.gov.br/consulta" } },
            { 41, new[] { "http://www.fazenda.pr.gov.br/nfce/qrcode", "http://www.fazenda.pr.gov.br/nfce/qrcode", "http://www.fazenda.pr.gov.br/nfce/consulta" } },
            { 42, new[] { "https://sat.sef.sc.gov.br/nfce/consulta", "https://hom.sat.sef.sc.gov.br/nfce/consulta", "https://sat.sef.sc.gov.br/nfce/consulta" } },
            { 43, new[] { "https://www.sefaz.rs.gov.br/NFCE/NFCE-COM.aspx", "https://www.sefaz.rs.gov.br/NFCE/NFCE-COM.aspx", "www.sefaz.rs.gov.br/nfce/consulta" } },
            { 50, new[] { "http://www.dfe.ms.gov.br/nfce/qrcode", "http://www.dfe.ms.gov.br/nfce/qrcode", "http://www.dfe.ms.gov.br/nfce/consulta" } },
            { 51, new[] { "http://www.sefaz.mt.gov.br/nfce/consultanfce", "http://homologacao.sefaz.mt.gov.br/nfce/consultanfce", "www.sefaz.mt.gov.br/nfce/consulta" } },
            { 52, new[] { "https://nfe.sefaz.go.gov.br/nfeweb/sites/nfce/danfeNFCe", "https://nfewebhomolog.sefaz.go.gov.br/nfeweb/sites/nfce/danfeNFCe", "www.sefaz.go.gov.br/nfce/consulta" } },
            { 53, new[] { "http://www.fazenda.df.gov.br/nfce/qrcode", "http://www.fazenda.df.gov.br/nfce/qrcode", "www.fazenda.df.gov.br/nfce/consulta" } },
        };

        /// <summary>
        /// Devolve o endereço do QR Code da UF/ambiente (1 produção, 2 homologação) e, em urlConsulta,
        /// o da consulta pela chave de acesso (tag urlChave).
        /// </summary>
        public string RetornaSiteConsultaNFCe(int cUF, int ambiente, out string urlConsulta)
        {
            string[] site;
            // An unlisted cUF throws. This makes NFC-e QR Code generation fail for that UF. The
            // SAT path never reaches this lookup.
            if (!_sites.TryGetValue(cUF, out site))
                throw new ArgumentException("UF sem endereço de consulta da NFC-e: " + cUF);
            // Only entries with a fourth URL have a separate homologação consulta address. The
            // others use site[2] in both environments.
            urlConsulta = ambiente != 1 && site.Length > 3 ? site[3] : site[2];
            // Any ambiente other than 1, including 0 or invalid values, is treated as homologação.
            return ambiente == 1 ? site[0] : site[1];
        }

        /// <summary>
        /// Valor do QR Code: emissão normal "chave|2|tpAmb|idCSC|hash"; em contingência (tpEmis 9)
        /// "chave|2|tpAmb|dia|vNF|digVal|idCSC|hash". O hash é o SHA-1 dos parâmetros seguidos do CSC.
        /// O QR Code da nota cancelada é o mesmo da autorizada (cancelamento só muda a impressão).
        /// CF-e SAT (Sat_ChaveConsulta preenchida): "chave|timestamp|valor total|CPF/CNPJ do consumidor|assinatura",
        /// com a chave de 44 dígitos sem o "CFe"; no cancelamento, chave, timestamp e assinatura do CF-e de cancelamento.
        /// </summary>
        public string CalcularValorQRCode(NFe nfe, bool cancelamento)
        {
            // The CF-e branch returns before the UF lookup and the CSC hash, so it needs neither.
            // Removing "CFe" leaves the 44 digits. Dest_CNPJ takes precedence over Dest_CPF.
            // string.Join writes a null field as empty, leaving consecutive separators.
            if (!string.IsNullOrEmpty(nfe.Sat_ChaveConsulta))
                return string.Join("|", (cancelamento ? nfe.Sat_Can_ChaveConsulta : nfe.Sat_ChaveConsulta).Replace("CFe", ""),
                    cancelamento ? nfe.Sat_Can_TimeStamp : nfe.Sat_TimeStamp, nfe.Icms_ValorNF.ToString("0.00", CultureInfo.InvariantCulture),
                    string.IsNullOrEmpty(nfe.Dest_CNPJ) ? nfe.Dest_CPF : nfe.Dest_CNPJ,
                    cancelamento ? nfe.Sat_Can_AssinaturaQRCode : nfe.Sat_AssinaturaQRCode);

            string urlConsulta;
            string url = RetornaSiteConsultaNFCe(nfe.Ide_CodUFEmitente, nfe.Ide_Ambiente, out urlConsulta);

            int idCsc;
            // A numeric idCSC is rewritten without leading zeros, so "000001" becomes "1".
            // Non-numeric text is kept as it is. The same token goes into both the parameters and
            // the hash.
            string idToken = int.TryParse(nfe.Id_CSC, out idCsc) ? idCsc.ToString() : nfe.Id_CSC;

            string parametros;
            if (nfe.Ide_TipoEmissao == 9)
            {
                // digVal is the hex of the UTF-8 bytes of the DigestValue text as stored, not of
                // the decoded digest. A null value gives an empty field.
                string digVal = ParaHexadecimal(Encoding.UTF8.GetBytes(nfe.Digest_Value ?? string.Empty));
                // The day is two digits ("dd"). vNF always uses '.' and two decimals, so 18.9
                // becomes "18.90".
                parametros = string.Format("{0}|2|{1}|{2}|{3}|{4}|{5}",
                    nfe.Ide_ChaveAcessoNFe, nfe.Ide_Ambiente, nfe.Ide_DataHoraEmissao.ToString("dd"),
                    nfe.Icms_ValorNF.ToString("0.00", CultureInfo.InvariantCulture), digVal, idToken);
            }
            else
            {
                parametros = string.Format("{0}|2|{1}|{2}", nfe.Ide_ChaveAcessoNFe, nfe.Ide_Ambiente, idToken);
            }

            string hash;
            // The CSC is appended to the parameters with no separator before hashing. It never
            // appears in the returned value.
            using (var sha1 = SHA1.Create())
                hash = ParaHexadecimal(sha1.ComputeHash(Encoding.UTF8.GetBytes(parametros + nfe.CSC)));

            // The result is the UF URL, "?p=", the parameters, then "|" and the uppercase SHA-1
            // hex.
            return string.Format("{0}?p={1}|{2}", url, parametros, hash);
        }

        /// <summary>
        /// Imagem PNG do QR Code do texto, no tamanho pedido em pixels.
        /// </summary>
        public byte[] GerarImagemQrCode(string texto, int largura, int altura)
        {
            // This BarcodeWriter renders to a Bitmap, which is saved below.
            var writer = new BarcodeWriter
            {
                Format = BarcodeFormat.QR_CODE,
                Options = new QrCodeEncodingOptions { Width = largura, Height = altura, Margin = 1, CharacterSet = "UTF-8" }
            };
            // The bitmap is disposed once the PNG bytes have been copied out.
            using (var imagem = writer.Write(texto))
            using (var ms = new MemoryStream())
            {
                imagem.Save(ms, ImageFormat.Png);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// QR Code da NFC-e (ou do CF-e) para a impressão em PDF.
        /// </summary>
        public MemoryStream GerarQRCodeImpressaoPDF(NFe nfe, bool cancelamento)
        {
            // A stored Valor_QrCode always takes precedence. It is only recalculated when empty,
            // so a stored value must match the cancelamento flag.
            string valor = string.IsNullOrEmpty(nfe.Valor_QrCode) ? CalcularValorQRCode(nfe, cancelamento) : nfe.Valor_QrCode;
            var ms = new MemoryStream();
            // Fixed at 300 x 300 pixels for printing.
            byte[] png = GerarImagemQrCode(valor, 300, 300);
            ms.Write(png, 0, png.Length);
            // Rewound so the caller reads from the start. The caller owns and must dispose the
            // stream.
            ms.Position = 0;
            return ms;
        }

        /// <summary>
        /// Grava a imagem do QR Code da nota na pasta dos XML dela (XML_NFe/CNPJ/ano-mês/chave, como o
        /// ProcessadorRegistros) e devolve o caminho do arquivo.
        /// </summary>
        public string RetornaCaminhoImagemQRCode(NFe nfe)
        {
            string basedir = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            // The month is padded to two digits, so March is stored under "year-03".
            string subPasta = string.Format("{0}-{1}", nfe.Ide_DataHoraEmissao.Year, nfe.Ide_DataHoraEmissao.Month.ToString().PadLeft(2, '0'));
            string pasta = string.Format("{0}/{1}/{2}/{3}/{4}", basedir, "XML_NFe", nfe.Emit_CNPJ, subPasta, nfe.Ide_ChaveAcessoNFe);
            // CreateDirectory also creates any missing intermediate folders (XML_NFe, CNPJ,
            // year-month).
            if (!Directory.Exists(pasta))
                Directory.CreateDirectory(pasta);

            string arquivo = string.Format("{0}/qrcode_{1}.png", pasta, nfe.Ide_ChaveAcessoNFe);
            // Always uses the authorized note's QR Code, never the cancellation one. An existing
            // file with the same name is overwritten.
            using (MemoryStream ms = GerarQRCodeImpressaoPDF(nfe, false))
                File.WriteAllBytes(arquivo, ms.ToArray());
            return arquivo;
        }

        private static string ParaHexadecimal(byte[] dados)
        {
            // BitConverter gives "0A-1B". Removing the dashes gives "0A1B", uppercase as used in
            // the hash.
            return BitConverter.ToString(dados).Replace("-", string.Empty).ToUpperInvariant();
        }
    }
}
