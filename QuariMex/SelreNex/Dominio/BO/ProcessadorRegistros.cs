/*
 * Writes fiscal XML documents to disk under the folder that holds the executing assembly and
 * returns the full path of each written file. The four static methods follow the same steps: build
 * a folder path, create it if it is absent, delete any existing file with the target name, then
 * save the document without indentation or newline characters. Three of them nest the file under a
 * document-type folder, the issuer identifier, the year-month of issue and the document key. Two
 * instance fields hold repositories obtained from a factory.
 */
using SelreNex.Dominio.Entidades;
using System.Reflection;
using System.IO;
using System.Xml;
using Lansazo.Framework.Repositorio;
using NHibernate;
using Lansazo.Util;
using SelreNex.Dominio.Enumerados;
using QuariMex.Entidades.NFSe;
  
namespace SelreNex.Dominio.BO
{
    public class ProcessadorRegistros
    {
        /// <summary>
        /// Saves an NFe under XML_NFe/Emit_CNPJ/year-month/Ide_ChaveAcessoNFe/, naming the file
        /// with the tpPrefixo member name followed by the same key.
        /// </summary>
        public static string SalvarXML(XmlDocument xml, NFe selreNex, Tipo_Prefixo_Arquivo_NFE tpPrefixo)
        {
            string basedir = Assembly.GetExecutingAssembly().Location;
            basedir = Path.GetDirectoryName(basedir);
            // PadLeft keeps the month at two digits, so month 3 becomes "03" and the folders sort
            // in calendar order by name.
            string subPasta = string.Format("{0}-{1}", selreNex.Ide_DataHoraEmissao.Year,
                                                       selreNex.Ide_DataHoraEmissao.Month.ToString().PadLeft(2, '0'));            
            // Parts are joined with forward slashes, which .NET path APIs accept on Windows as
            // well as on Unix-like systems.
            string pathArquivoXML = string.Format("{0}/{1}/{2}/{3}/{4}", basedir, 
                                                                          "XML_NFe", 
                                                                          selreNex.Emit_CNPJ, 
                                                                          subPasta,
                                                                          selreNex.Ide_ChaveAcessoNFe);

            //Cria Pasta para o Tenant
            if (!Directory.Exists(pathArquivoXML))
                Directory.CreateDirectory(pathArquivoXML);

            // Enum ToString yields the member name, so the name is that prefix directly followed
            // by the key and ".xml".
            string nomeArquivo = string.Format("{0}{1}.xml", tpPrefixo.ToString(), selreNex.Ide_ChaveAcessoNFe);
            pathArquivoXML = pathArquivoXML + "/";
            string arquivo = pathArquivoXML + nomeArquivo;

            // Removes a file left by an earlier save of the same document and prefix before the
            // new content is written.
            if (File.Exists(arquivo))
                File.Delete(arquivo);

            // With indentation off and NewLineChars empty, the writer adds no whitespace between
            // elements.
            var config = new XmlWriterSettings();
            config.Indent = false;
            config.NewLineChars = string.Empty;
            // The using block disposes the writer, which flushes and closes the file before its
            // path is returned.
            using (XmlWriter writer = XmlWriter.Create(arquivo, config))
            {
                xml.Save(writer);
            }

            return arquivo;
        }

        /// <summary>
        /// Saves into a single flat XML_NFe folder with no per-issuer or per-month subfolders, so
        /// the same nomeArquivo always maps to the same file and replaces it.
        /// </summary>
        public static string SalvarXML(XmlDocument xml, string nomeArquivo)
        {
            string basedir = Assembly.GetExecutingAssembly().Location;
            basedir = Path.GetDirectoryName(basedir);
            
            string pathArquivoXML = string.Format("{0}/{1}", basedir,"XML_NFe");
            
            if (!Directory.Exists(pathArquivoXML))
                Directory.CreateDirectory(pathArquivoXML);

            string arquivoName = string.Format("{0}.xml", nomeArquivo);
            pathArquivoXML = pathArquivoXML + "/";
            string arquivo = pathArquivoXML + arquivoName;
            

            if (File.Exists(arquivo))
                File.Delete(arquivo);

            var config = new XmlWriterSettings();
            config.Indent = false;
            config.NewLineChars = string.Empty;
            using (XmlWriter writer = XmlWriter.Create(arquivo, config))
            {
                xml.Save(writer);
            }

            return arquivo;
        }


        /// <summary>
        /// Follows the same steps as the NFe save, but under XML_SAT, and uses nfe.Chave for both
        /// the last folder and the file name.
        /// </summary>
        public static string SalvarXmlSAT(XmlDocument xml, NFe nfe, Tipo_Prefixo_Arquivo_NFE tpPrefixo)
        {
            string basedir = Assembly.GetExecutingAssembly().Location;
            basedir = Path.GetDirectoryName(basedir);
            string subPasta = string.Format("{0}-{1}", nfe.Ide_DataHoraEmissao.Year,
                                                                      nfe.Ide_DataHoraEmissao.Month.ToString().PadLeft(2, '0'));
            string pathArquivoXML = string.Format("{0}/{1}/{2}/{3}/{4}", basedir, 
                                                                          "XML_SAT",
                                                                          nfe.Emit_CNPJ,
                                                                          subPasta, 
                                                                          nfe.Chave);

            //Cria Pasta para o Tenant
            if (!Directory.Exists(pathArquivoXML))
                Directory.CreateDirectory(pathArquivoXML);

            string nomeArquivo = string.Format("{0}{1}.xml", tpPrefixo.ToString(), nfe.Chave);
            
            pathArquivoXML = pathArquivoXML + "/";
            string arquivo = pathArquivoXML + nomeArquivo;

            if (File.Exists(arquivo))
                File.Delete(arquivo);

            var config = new XmlWriterSettings();
            config.Indent = false;
            config.NewLineChars = string.Empty;
            using (XmlWriter writer = XmlWriter.Create(arquivo, config))
            {
                xml.Save(writer);
            }

            return arquivo;
        }
        
        /// <summary>
        /// Data_Hora_Emissao is nullable, and reading .Value when it is empty throws
        /// InvalidOperationException before any folder or file is touched.
        /// </summary>
        public static string SalvarXMLNFSe(XmlDocument xml, GRS_NFSe nfse, Tipo_Prefixo_Arquivo_NFSe tpPrefixo)
        {
            string basedir = Assembly.GetExecutingAssembly().Location;
            basedir = System.IO.Path.GetDirectoryName(basedir);

            string subPasta = string.Format("{0}-{1}", nfse.Data_Hora_Emissao.Value.Year,
                                                       nfse.Data_Hora_Emissao.Value.Month.ToString().PadLeft(2, '0'));
            // Groups NFSe files by Prest_Cnpj, then year-month, then Chave_Documento_Fiscal, under
            // XML_NFSe.
            string pathArquivoXML = string.Format("{0}/{1}/{2}/{3}/{4}", basedir, 
                                                                          "XML_NFSe",
                                                                          nfse.Prest_Cnpj, 
                                                                          subPasta,
                                                                          nfse.Chave_Documento_Fiscal);

            //Cria Pasta para o Tenant
            if (!Directory.Exists(pathArquivoXML))
                Directory.CreateDirectory(pathArquivoXML);

            string nomeArquivo = string.Format("{0}{1}.xml", tpPrefixo.ToString(), nfse.Chave_Documento_Fiscal);
            pathArquivoXML = pathArquivoXML + "/";
            string arquivo = pathArquivoXML + nomeArquivo;
            

            if (File.Exists(arquivo))
                File.Delete(arquivo);

            var config = new XmlWriterSettings();
            config.Indent = false;
            config.NewLineChars = string.Empty;
            using (XmlWriter writer = XmlWriter.Create(arquivo, config))
            {
                xml.Save(writer);
            }

            return arquivo;
        }


        /// <summary>
        /// Each construction of the class creates both repositories through the factory.
        /// </summary>
        private IRepositorio<NFe> repNfe = RepositorioFactory<NFe>.CriarRepositorio();
        private IRepositorio<NFe_Item> repNfeItens = RepositorioFactory<NFe_Item>.CriarRepositorio();
    }
}
