/*
 * Posts an XML envelope over HTTPS and parses the reply into an XmlDocument. The four public
 * Transmitir methods differ only in the content type, SOAPAction header, timeout and text encoding
 * they hand to Enviar. Enviar resolves the URL through ResolverUrl, writes the body, reads the
 * reply through LerResposta and loads it as XML. An HTTP error reply that carries a body, such as
 * a SOAP Fault, comes back as a normal result instead of an exception.
 */
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml;

namespace SelreNex.Dominio.Util
{
    /// <summary>
    /// Envia o envelope SOAP por HTTPS (POST) com o certificado do emitente como certificado de cliente
    /// e devolve a resposta como XmlDocument.
    /// A chave "QuariMex.UrlBaseWebServices" do appSettings (ou a variável de ambiente de mesmo nome)
    /// troca o esquema e o host da URL pelos dela, mantendo o caminho: assim um serviço local substitui a SEFAZ.
    /// </summary>
    public class Transmissao
    {
        public const string CHAVE_URL_BASE = "QuariMex.UrlBaseWebServices";

        private const string SOAP12 = "application/soap+xml; charset=utf-8";

        public XmlDocument TransmitirNFE4(XmlDocument envelope, X509Certificate2 certificado, string url, int cUF, string soapAction, int timeout)
        {
            // Only this method also puts the action in the content type, giving
            // "application/soap+xml; charset=utf-8; action=\"...\""; the same action still goes in
            // the SOAPAction header through Enviar.
            string contentType = SOAP12;
            if (!string.IsNullOrEmpty(soapAction))
                contentType += "; action=\"" + soapAction + "\"";
            return Enviar(envelope, certificado, url, contentType, soapAction, timeout, Encoding.UTF8);
        }

        public XmlDocument TransmitirNFE(XmlDocument envelope, X509Certificate2 certificado, string url, string soapAction)
        {
            return Enviar(envelope, certificado, url, SOAP12, soapAction, 0, Encoding.UTF8);
        }

        public XmlDocument TransmitirNFSe(XmlDocument envelope, X509Certificate2 certificado, string url, string soapAction, string contentType)
        {
            // Picks Latin-1 when the content type mentions 8859, e.g. "text/xml;
            // charset=ISO-8859-1", otherwise UTF-8; the soapAction ?? "" means the SOAPAction
            // header is sent even when no action is given.
            var codificacao = contentType != null && contentType.IndexOf("8859", StringComparison.OrdinalIgnoreCase) >= 0
                ? Encoding.GetEncoding("ISO-8859-1") : Encoding.UTF8;
            return Enviar(envelope, certificado, url, contentType, soapAction ?? "", 0, codificacao);
        }

        public XmlDocument TransmitirTLS1_2(XmlDocument envelope, X509Certificate2 certificado, string url, int timeout)
        {
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
            return Enviar(envelope, certificado, url, SOAP12, null, timeout, Encoding.UTF8);
        }

        /// <summary>
        /// URL efetiva do envio: a configurada em CHAVE_URL_BASE substitui esquema e host da URL original.
        /// </summary>
        public static string ResolverUrl(string url)
        {
            // The appSettings entry takes precedence; the environment variable is read only when
            // that entry is missing or empty.
            string baseUrl = ConfigurationManager.AppSettings[CHAVE_URL_BASE];
            if (string.IsNullOrEmpty(baseUrl))
                baseUrl = Environment.GetEnvironmentVariable(CHAVE_URL_BASE);
            if (string.IsNullOrEmpty(baseUrl))
                return url;

            var original = new Uri(url);
            return baseUrl.TrimEnd('/') + original.PathAndQuery;
        }

        private XmlDocument Enviar(XmlDocument envelope, X509Certificate2 certificado, string url, string contentType, string soapAction, int timeout, Encoding codificacao)
        {
            if (string.IsNullOrEmpty(url))
                throw new ArgumentException("URL do web service não informada.");

            // The |= adds TLS 1.2 to the protocols already enabled for the whole process instead
            // of replacing them.
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;

            var request = (HttpWebRequest)WebRequest.Create(ResolverUrl(url));
            request.Method = "POST";
            request.ContentType = contentType;
            // A null soapAction, as TransmitirTLS1_2 passes, sends no SOAPAction header at all.
            if (soapAction != null)
                request.Headers.Add("SOAPAction", soapAction);
            if (certificado != null)
                request.ClientCertificates.Add(certificado);
            // Timeout is in milliseconds; zero or less keeps the HttpWebRequest default of 100
            // seconds.
            if (timeout > 0)
                request.Timeout = timeout;

            byte[] corpo = codificacao.GetBytes(envelope.OuterXml);
            // ContentLength is the byte count after encoding, which exceeds the character count
            // once accented text is written as UTF-8.
            request.ContentLength = corpo.Length;
            using (Stream s = request.GetRequestStream())
                s.Write(corpo, 0, corpo.Length);

            string resposta;
            try
            {
                using (var response = (HttpWebResponse)request.GetResponse())
                    resposta = LerResposta(response);
            }
            catch (WebException ex) when (ex.Response != null)
            {
                // Falhas SOAP (HTTP 500) trazem o Fault no corpo
                resposta = LerResposta((HttpWebResponse)ex.Response);
                // An error reply with an empty body rethrows the original WebException unchanged.
                if (string.IsNullOrWhiteSpace(resposta))
                    throw;
            }

            var retorno = new XmlDocument();
            retorno.LoadXml(resposta);
            return retorno;
        }

        private static string LerResposta(HttpWebResponse response)
        {
            // Falls back to UTF-8 when the reply names no charset or one that GetEncoding does not
            // know.
            Encoding codificacao = Encoding.UTF8;
            if (!string.IsNullOrEmpty(response.CharacterSet))
            {
                try { codificacao = Encoding.GetEncoding(response.CharacterSet); }
                catch (ArgumentException) { }
            }
            using (var leitor = new StreamReader(response.GetResponseStream(), codificacao))
                return leitor.ReadToEnd();
        }
    }
}
