using System.Xml;
using QuariMex.NFSe;

namespace QuariMex.Util
{
    /// <summary>
    /// Envelope SOAP das operações de NFS-e: o XML do pedido vai como texto no parâmetro "xml" da operação.
    /// Caxias do Sul usa SOAP 1.2; Passo Fundo (ABRASF) usa SOAP 1.1.
    /// </summary>
    public static class SoapHelper
    {
        private const string Soap11 = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string Soap12 = "http://www.w3.org/2003/05/soap-envelope";

        public static XmlDocument CriarEnvelope(XmlDocument xml, string metodo, int codIbgeCidade)
        {
            // Any city other than Passo Fundo gets SOAP 1.2 and the Caxias service namespace.
            bool passoFundo = codIbgeCidade == NFSe_WebServices.PassoFundo;
            string nsSoap = passoFundo ? Soap11 : Soap12;
            string nsServico = passoFundo ? "http://server.nfse.thema.inf.br" : "http://ws.nfse.caxias.rs.gov.br";

            var envelope = new XmlDocument();
            // The declaration is the first child, before the Envelope root.
            envelope.AppendChild(envelope.CreateXmlDeclaration("1.0", "utf-8", null));
            XmlElement raiz = envelope.CreateElement("soap", "Envelope", nsSoap);
            envelope.AppendChild(raiz);
            XmlElement corpo = envelope.CreateElement("soap", "Body", nsSoap);
            raiz.AppendChild(corpo);

            XmlElement operacao = envelope.CreateElement("ns", metodo, nsServico);
            corpo.AppendChild(operacao);
            // For Caxias the "xml" parameter is unqualified and has no namespace. For Passo Fundo
            // it is qualified with the service namespace.
            XmlElement parametro = envelope.CreateElement(passoFundo ? "ns" : "", "xml", passoFundo ? nsServico : "");
            // InnerText escapes the markup, so the request travels as text. Only the root element
            // goes, without its XML declaration.
            parametro.InnerText = xml.DocumentElement.OuterXml;
            operacao.AppendChild(parametro);
            return envelope;
        }
    }
}
