/*
 * Reads and writes config.xml, kept in a folder given at construction, through
 * XmlParseHelper<ConfigXml>. Carregar loads the file into Config and passes the four connection
 * fields through CriptografiaHelper.DecryptoV. Salvar passes them through CryptoV, writes the
 * file, and then puts the caller's values back. Config is the state that callers read and edit
 * between the two calls. Both methods log any failure and rethrow it.
 */
using System;
using Lansazo.Util.XmlParse;
using CriptografiaHelper = Lansazo.Framework.Criptografia.CriptografiaHelper;
using LogHelper = LorbeDex.FileLogPelvotia;

namespace SelreNex.Dominio.Config
{
    public class ConfigHelper
    {
        /// <summary>
        /// Folder path from the constructor; Arquivo appends a backslash to it in place the first
        /// time it lacks one, so later calls do not add another.
        /// </summary>
        string _localConfig = string.Empty;

        string _nomeArquivo = "config.xml";
        /// <summary>
        /// Set to true by Carregar when LoadData gives null; nothing here sets it back to false, so
        /// it stays true for the life of this instance.
        /// </summary>
        bool _configEmBranco = false;

        public ConfigHelper(string localConfig)
        {
            _localConfig = localConfig;
        }

        public bool ConfigEmBranco
        {
            get { return _configEmBranco; }
        }

        public ConfigXml Config { get; set; }

        /// <summary>
        /// Builds the settings file path: C:\App gives C:\App\config.xml, and C:\App\ is used as
        /// is. The folder path has to be non-empty, because an empty one makes the index -1.
        /// </summary>
        private string Arquivo
        {
            get 
            {
                int tamanho = _localConfig.Length - 1;

                if (_localConfig[tamanho] != '\\')
                    _localConfig += "\\";

                return _localConfig + _nomeArquivo; 
            }
        }

        public void Carregar()
        {
            try
            {
                XmlParseHelper<ConfigXml> xmlParse = new XmlParseHelper<ConfigXml>();

                this.Config = xmlParse.LoadData(Arquivo);

                // A null load result becomes an empty ConfigXml and marks the config as blank, so
                // callers check ConfigEmBranco and never get a null Config after a successful
                // call.
                if (this.Config == null)
                {
                    this.Config = new ConfigXml();

                    // config em branco
                    _configEmBranco = true;
                }

                this.Config.DatabaseName = CriptografiaHelper.DecryptoV(this.Config.DatabaseName);
                this.Config.ServerName_IP = CriptografiaHelper.DecryptoV(this.Config.ServerName_IP);
                this.Config.UserID = CriptografiaHelper.DecryptoV(this.Config.UserID);
                this.Config.Password = CriptografiaHelper.DecryptoV(this.Config.Password);


            }
            catch (XmlParseHelperException ex)
            {
                LogHelper.GravarLog(ex, "Erro no XmlParse ao carregar as configurações .");
                throw ex;
            }
            catch (Exception ex)
            {
                LogHelper.GravarLog(ex, "Erro ao carregar as configurações.");
                throw ex;
            }

        }

        public void Salvar()
        {
            string databaseName = null;
            string serverName_IP = null;
            string userID = null;
            string password = null;
            // criptografado turns true only after the four values have been copied, so the finally
            // block restores them only when there is something to restore.
            bool criptografado = false;

            try
            {
                if (this.Config == null)
                    this.Config = new ConfigXml();

                databaseName = this.Config.DatabaseName;
                serverName_IP = this.Config.ServerName_IP;
                userID = this.Config.UserID;
                password = this.Config.Password;
                criptografado = true;

                // Config itself is overwritten with the CryptoV output so that SaveData writes the
                // encoded form.
                this.Config.DatabaseName = CriptografiaHelper.CryptoV(this.Config.DatabaseName);
                this.Config.ServerName_IP = CriptografiaHelper.CryptoV(this.Config.ServerName_IP);
                this.Config.UserID = CriptografiaHelper.CryptoV(this.Config.UserID);
                this.Config.Password = CriptografiaHelper.CryptoV(this.Config.Password);
                                

                XmlParseHelper<ConfigXml> xmlParse = new XmlParseHelper<ConfigXml>();
                xmlParse.SaveData(Arquivo, this.Config);

            }
            catch (XmlParseHelperException ex)
            {
                LogHelper.GravarLog(ex, "Erro no XmlParse ao salvar as configurações .");
                throw ex;
            }
            catch (Exception ex)
            {
                LogHelper.GravarLog(ex, "Erro ao salvar as configurações.");
                throw ex;
            }
            finally
            {
                // Runs on success and on failure, so once the copy has been taken, Config again
                // holds the values the caller set, not the encoded ones, whether Salvar returns or
                // throws.
                if (criptografado)
                {
                    this.Config.DatabaseName = databaseName;
                    this.Config.ServerName_IP = serverName_IP;
                    this.Config.UserID = userID;
                    this.Config.Password = password;
                }
            }
        }

    }
}
