/*
 * Reads Host, NomeDatabase, Usuario and Senha from the appSettings of the config file whose path
 * is passed in. That file is opened through ConfigurationManager as a mapped exe configuration,
 * apart from the application's own config. The four properties can be set only inside this class,
 * and the constructor fills them once.
 */
using System.Configuration;

namespace Lansazo.Framework.DBConnection
{
    /// <summary>
    /// Lê o arquivo de conexão (Calsafen.config): appSettings Host, NomeDatabase, Usuario e Senha
    /// </summary>
    public class DBConnectionHelper
    {
        public string Host { get; private set; }
        public string NomeDatabase { get; private set; }
        public string Usuario { get; private set; }
        public string Senha { get; private set; }

        public DBConnectionHelper(string arquivo)
        {
            var mapa = new ExeConfigurationFileMap { ExeConfigFilename = arquivo };
            var config = ConfigurationManager.OpenMappedExeConfiguration(mapa, ConfigurationUserLevel.None);
            var chaves = config.AppSettings.Settings;

            // A missing key leaves its property null instead of throwing.
            Host = chaves["Host"] != null ? chaves["Host"].Value : null;
            NomeDatabase = chaves["NomeDatabase"] != null ? chaves["NomeDatabase"].Value : null;
            Usuario = chaves["Usuario"] != null ? chaves["Usuario"].Value : null;
            Senha = chaves["Senha"] != null ? chaves["Senha"].Value : null;
        }
    }
}
