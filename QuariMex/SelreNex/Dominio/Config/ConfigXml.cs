/*
 * Shape of the file that ConfigHelper reads and writes: XmlRoot names the root element Configs,
 * and each property maps to a child element with its own name.
 */
using System.Xml.Serialization;
using Lansazo.Util.XmlParse;

namespace SelreNex.Dominio.Config
{
    [XmlRoot("Configs")]
    public class ConfigXml : ISerializavel
    {
        public ConfigXml()
        {
        }

        [XmlElement]
        public string ProviderName { get; set; }

        /// <summary>
        /// ServerName_IP, DatabaseName, UserID and Password are held in CryptoV form in the file,
        /// and ConfigHelper converts them back after loading.
        /// </summary>
        [XmlElement]
        public string ServerName_IP { get; set; }

        [XmlElement]
        public string DatabaseName { get; set; }

        [XmlElement]
        public string UserID { get; set; }

        [XmlElement]
        public string Password { get; set; }

        [XmlElement]
        public int SalvarScriptBanco { get; set; }

        [XmlElement]
        public string PastaRepositorio { get; set; }

        [XmlElement]
        public string URL_Download_Arquivos { get; set; }

        [XmlElement]
        public string CaminhoImgDanfe { get; set; }

        [XmlElement]
        public int TipoDoServidor { get; set; }

        [XmlElement]
        public string CaminhoServico { get; set; }
        
    }
}
