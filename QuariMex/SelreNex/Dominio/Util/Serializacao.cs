using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace SelreNex.Dominio.Util
{
    /// <summary>
    /// Serializa as classes dos schemas (XmlSerializer) num XmlDocument cujo primeiro filho é a declaração XML
    /// (os envelopes a removem com RemoveChild(FirstChild) antes de colar o conteúdo).
    /// </summary>
    public static class Serializacao
    {
        public static XmlDocument Serializar<T>(this T objeto, string ns)
        {
            // UTF8Encoding(false) writes no byte-order mark before the declaration.
            return Serializar(objeto, new UTF8Encoding(false), ns);
        }

        public static XmlDocument Serializar<T>(this T objeto, Encoding codificacao, string ns)
        {
            var namespaces = new XmlSerializerNamespaces();
            // Mapping the empty prefix to ns makes it the default namespace and suppresses the
            // xsi/xsd declarations.
            namespaces.Add("", ns);

            var serializer = new XmlSerializer(typeof(T), ns);
            var config = new XmlWriterSettings { Encoding = codificacao, Indent = false };

            using (var ms = new MemoryStream())
            {
                // The writer is disposed before reading so its buffered output is flushed into the
                // stream.
                using (var writer = XmlWriter.Create(ms, config))
                    serializer.Serialize(writer, objeto, namespaces);

                ms.Position = 0;
                var xml = new XmlDocument();
                // It is read back with the same encoding it was written in, so accented text
                // round-trips.
                xml.Load(new StreamReader(ms, codificacao));
                return xml;
            }
        }
    }
}
