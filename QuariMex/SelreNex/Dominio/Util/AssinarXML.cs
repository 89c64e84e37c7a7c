using System;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;

namespace SelreNex.Dominio.Util
{
    /// <summary>
    /// Assinatura XML-DSig do leiaute NF-e: assinatura envelopada do elemento referenciado (URI "#" + Id),
    /// transformações enveloped-signature e C14N, RSA-SHA1 com o certificado do emitente.
    /// Devolve o elemento Signature (do mesmo documento) para o chamador anexar.
    /// </summary>
    public static class AssinarXML
    {
        /// <summary>
        /// Signs the first element named refTag, using its Id attribute. It throws if the
        /// certificate is null, the tag is missing or the Id is empty.
        /// </summary>
        public static XmlElement AssinarXmlNfe(XmlDocument xml, string refTag, X509Certificate2 certificado)
        {
            if (certificado == null)
                throw new ArgumentNullException("certificado", "Certificado digital não informado.");

            XmlNodeList nos = xml.GetElementsByTagName(refTag);
            if (nos.Count == 0)
                throw new Exception(string.Format("A tag {0} não foi localizada no XML a ser assinado.", refTag));

            // Only the first match is signed; any later elements with the same tag are ignored.
            var elemento = (XmlElement)nos[0];
            string id = elemento.GetAttribute("Id");
            if (string.IsNullOrEmpty(id))
                throw new Exception(string.Format("A tag {0} não possui o atributo Id.", refTag));

            return Assinar(xml, "#" + id, certificado);
        }

        public static XmlElement AssinarXmlNFSe(XmlDocument xml, string refTag, X509Certificate2 certificado)
        {
            return AssinarXmlNFSe(xml.DocumentElement, refTag, certificado);
        }

        /// <summary>
        /// Leiautes de NFS-e: o elemento refTag (o próprio elemento dado ou um descendente) é referenciado por "#" + Id
        /// (ou id); sem esse atributo a referência é o documento inteiro (URI ""). Devolve o Signature para o chamador anexar.
        /// </summary>
        public static XmlElement AssinarXmlNFSe(XmlElement elemento, string refTag, X509Certificate2 certificado)
        {
            if (certificado == null)
                throw new ArgumentNullException("certificado", "Certificado digital não informado.");

            // The given element is compared by LocalName, but the descendant search matches the
            // qualified tag name. Only the first descendant is used.
            XmlElement assinado = elemento.LocalName == refTag ? elemento : elemento.GetElementsByTagName(refTag)[0] as XmlElement;
            if (assinado == null)
                throw new Exception(string.Format("A tag {0} não foi localizada no XML a ser assinado.", refTag));

            // "Id" takes precedence over "id". An element with neither yields an empty id.
            string id = assinado.HasAttribute("Id") ? assinado.GetAttribute("Id") : assinado.GetAttribute("id");
            // An empty URI makes the reference cover the whole document, not a single element.
            return Assinar(elemento.OwnerDocument, string.IsNullOrEmpty(id) ? "" : "#" + id, certificado);
        }

        /// <summary>
        /// Assinatura envelopada da referência uri (transformações enveloped-signature e C14N, RSA-SHA1, KeyInfo com o certificado).
        /// </summary>
        private static XmlElement Assinar(XmlDocument xml, string uri, X509Certificate2 certificado)
        {
            var signedXml = new SignedXml(xml);
            // GetRSAPrivateKey returns null for a certificate without an RSA private key, and
            // ComputeSignature then throws.
            signedXml.SigningKey = certificado.GetRSAPrivateKey();
            signedXml.SignedInfo.CanonicalizationMethod = SignedXml.XmlDsigC14NTransformUrl;
            signedXml.SignedInfo.SignatureMethod = SignedXml.XmlDsigRSASHA1Url;

            var referencia = new Reference(uri);
            referencia.DigestMethod = SignedXml.XmlDsigSHA1Url;
            // The enveloped transform runs before C14N. It drops the Signature from the digest, so
            // appending the signature inside the signed element keeps the digest valid.
            referencia.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            referencia.AddTransform(new XmlDsigC14NTransform());
            signedXml.AddReference(referencia);

            var keyInfo = new KeyInfo();
            keyInfo.AddClause(new KeyInfoX509Data(certificado));
            signedXml.KeyInfo = keyInfo;

            signedXml.ComputeSignature();

            // The signature element is imported into xml so the caller can append it to this
            // document.
            return (XmlElement)xml.ImportNode(signedXml.GetXml(), true);
        }
    }
}
