using System;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;

namespace QuariMex.Util
{
    public static class ValidarXml
    {
        /// <summary>
        /// Confere o XML gravado para envio: tem de ser bem formado e, se a pasta "Schemas" ao lado do
        /// assembly tiver os XSD dos leiautes, válido contra eles. Erro gera exceção com as mensagens.
        /// </summary>
        public static void ValidarXmlEnvio(string arquivo)
        {
            var config = new XmlReaderSettings();
            string pasta = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Schemas");
            if (Directory.Exists(pasta))
            {
                foreach (string xsd in Directory.GetFiles(pasta, "*.xsd"))
                    config.Schemas.Add(null, xsd);
                // With no XSD files, only well-formedness is checked.
                if (config.Schemas.Count > 0)
                    config.ValidationType = ValidationType.Schema;
            }

            string erros = string.Empty;
            // Collecting messages reports every schema error at once. Well-formedness errors throw
            // XmlException from Read instead.
            config.ValidationEventHandler += (s, e) => erros += e.Message + Environment.NewLine;

            using (XmlReader leitor = XmlReader.Create(arquivo, config))
                while (leitor.Read()) { }

            if (erros.Length > 0)
                throw new Exception("XML de envio inválido: " + erros);
        }
    }
}
