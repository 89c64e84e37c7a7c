// Stand-in dos serviços que o ServidorSefaz atende além da NF-e: a recepção do MDF-e (SVRS, MDFeRecepcao,
// conteúdo em mdfeDadosMsg) e os web services de NFS-e de Caxias do Sul (SOAP 1.2, o retorno vai como texto
// no elemento "return") e de Passo Fundo (ABRASF em SOAP 1.1, o retorno vai como texto em "ns:return").
// O serviço é escolhido pelo conteúdo do envelope: mdfeDadosMsg, ou o namespace da operação no Body.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace SefazLocal
{
    internal class ServicosAdicionais
    {
        private const string NsCaxias = "http://ws.nfse.caxias.rs.gov.br";
        private const string NsPassoFundo = "http://server.nfse.thema.inf.br";

        private readonly BaseMDFe _mdfe = new BaseMDFe();
        private readonly BaseNFSeCaxias _caxias = new BaseNFSeCaxias();
        private readonly BaseNFSePassoFundo _passoFundo = new BaseNFSePassoFundo();

        /// <summary>false quando o envelope não é de nenhum destes serviços (segue para a NF-e).</summary>
        public bool Atender(XmlDocument envelope, HttpListenerResponse resposta)
        {
            var dadosMDFe = envelope.SelectSingleNode("//*[local-name()='mdfeDadosMsg']/*") as XmlElement;
            if (dadosMDFe != null)
            {
                XElement ret;
                lock (_mdfe) ret = _mdfe.Processar(dadosMDFe);
                string corpo = ret == null ? Falha("Mensagem nao reconhecida: " + dadosMDFe.LocalName)
                    : "<mdfeRecepcaoLoteResult xmlns=\"http://www.portalfiscal.inf.br/mdfe/wsdl/MDFeRecepcao\">"
                      + ret.ToString(SaveOptions.DisableFormatting) + "</mdfeRecepcaoLoteResult>";
                Enviar(resposta, ret == null ? 500 : 200, true, corpo);
                return true;
            }

            var body = envelope.SelectSingleNode("//*[local-name()='Body']") as XmlElement;
            XmlElement operacao = body == null ? null : body.ChildNodes.OfType<XmlElement>().FirstOrDefault();
            if (operacao == null || (operacao.NamespaceURI != NsCaxias && operacao.NamespaceURI != NsPassoFundo))
                return false;

            bool passoFundo = operacao.NamespaceURI == NsPassoFundo;
            XmlElement parametro = operacao.ChildNodes.OfType<XmlElement>().FirstOrDefault(e => e.LocalName == "xml");
            var pedido = new XmlDocument { PreserveWhitespace = true };
            try { pedido.LoadXml(parametro == null ? "" : parametro.InnerText); }
            catch (XmlException ex)
            {
                Enviar(resposta, 500, !passoFundo, Falha("XML do pedido mal formado: " + ex.Message));
                return true;
            }

            XElement retorno;
            if (passoFundo)
                lock (_passoFundo) retorno = _passoFundo.Processar(operacao.LocalName, pedido.DocumentElement);
            else
                lock (_caxias) retorno = _caxias.Processar(operacao.LocalName, pedido.DocumentElement);

            if (retorno == null)
            {
                Enviar(resposta, 500, !passoFundo, Falha("Operacao nao suportada: " + operacao.LocalName));
                return true;
            }

            string texto = SecurityElement.Escape(retorno.ToString(SaveOptions.DisableFormatting));
            string corpoSoap = passoFundo
                ? "<ns:" + operacao.LocalName + "Response xmlns:ns=\"" + NsPassoFundo + "\"><ns:return>" + texto + "</ns:return></ns:" + operacao.LocalName + "Response>"
                : "<ns2:" + operacao.LocalName + "Response xmlns:ns2=\"" + NsCaxias + "\"><return>" + texto + "</return></ns2:" + operacao.LocalName + "Response>";
            Enviar(resposta, 200, !passoFundo, corpoSoap);
            return true;
        }

        /// <summary>
        /// Confere cada Signature do documento (referência "#Id" ou o documento inteiro) com o certificado do KeyInfo;
        /// comReferencia exige que uma delas aponte para esse Id.
        /// </summary>
        internal static bool AssinaturasValidas(XmlElement raiz, string comReferencia = null)
        {
            var assinaturas = raiz.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl).OfType<XmlElement>().ToList();
            if (assinaturas.Count == 0)
                return false;
            var referencias = new List<string>();
            try
            {
                foreach (XmlElement assinatura in assinaturas)
                {
                    var signedXml = new SignedXml(raiz.OwnerDocument);
                    signedXml.LoadXml(assinatura);
                    referencias.AddRange(signedXml.SignedInfo.References.Cast<Reference>().Select(r => r.Uri));
                    X509Certificate certificado = signedXml.KeyInfo.OfType<KeyInfoX509Data>()
                        .SelectMany(d => d.Certificates.Cast<X509Certificate>()).FirstOrDefault();
                    // Passing true checks only the signature value against the key of the
                    // certificate in KeyInfo and does not build or validate the certificate chain.
                    // The real SEFAZ authorizers also reject messages whose signing certificate is
                    // not valid within the ICP-Brasil chain.
                    if (certificado == null || !signedXml.CheckSignature(new X509Certificate2(certificado), true))
                        return false;
                }
            }
            catch (CryptographicException)
            {
                return false;
            }
            return comReferencia == null || referencias.Contains("#" + comReferencia);
        }

        /// <summary>Texto do primeiro descendente com o nome local dado.</summary>
        internal static string Texto(XmlElement pai, string nome)
        {
            XmlElement e = pai == null ? null : pai.SelectSingleNode(".//*[local-name()='" + nome + "']") as XmlElement;
            return e == null ? null : e.InnerText;
        }

        internal static IEnumerable<XmlElement> Descendentes(XmlElement pai, string nome)
        {
            return pai.SelectNodes(".//*[local-name()='" + nome + "']").OfType<XmlElement>();
        }

        internal static string Agora()
        {
            // This gives local time with no UTC offset. The real NF-e and MDF-e web services write
            // their timestamps with the offset, for example -03:00.
            return DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
        }

        private static string Falha(string motivo)
        {
            return "<soap:Fault><faultcode>soap:Server</faultcode><faultstring>" + SecurityElement.Escape(motivo) + "</faultstring></soap:Fault>";
        }

        private static void Enviar(HttpListenerResponse resposta, int status, bool soap12, string corpoSoap)
        {
            string xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\""
                         + (soap12 ? "http://www.w3.org/2003/05/soap-envelope" : "http://schemas.xmlsoap.org/soap/envelope/")
                         + "\"><soap:Body>" + corpoSoap + "</soap:Body></soap:Envelope>";
            byte[] bytes = Encoding.UTF8.GetBytes(xml);
            resposta.StatusCode = status;
            resposta.ContentType = (soap12 ? "application/soap+xml" : "text/xml") + "; charset=utf-8";
            resposta.ContentLength64 = bytes.Length;
            resposta.OutputStream.Write(bytes, 0, bytes.Length);
            resposta.Close();
        }
    }
}
