/*
 * Keeps the list of database connections in an XML file next to the application, read and written
 * through XmlParseHelper into XML_Conexoes, Xml_Conexao and XML_DefinicoesUsuario.
 * CarregarConexoes loads the whole file and decrypts each password with
 * CriptografiaHelper.DecryptoV. SalvarConexoes encrypts the passwords with CryptoV only while the
 * file is written, so passwords are plain in memory and encrypted on disk. Every query or change
 * is a full load, an edit of the object graph and a full save, with no cache, so each call sees
 * the file as it is at that moment. Lookups take the first match in file order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using ERP.API.Framework.Criptografia;
using ERP.API.Framework.Util;
using Lansazo.Util.XmlParse;
using LorbeDex;

namespace ERP.API.Framework.Conexao
{
    /// <summary>
    /// Classe da manipulação das conexões
    /// </summary>
    public class ConexaoHelper
    {
        #region PathConfigFile

        public static string ArquivoConexoes
        {
            get
            {
                // BaseDirectory normally ends with a separator, so GetDirectoryName just drops it
                // and yields the application folder itself. For example, C:\app\ becomes C:\app,
                // giving C:\app\conexoes.xml.
                return Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory) + @"\conexoes.xml";
            }
        }

        #endregion

        #region Salvar Conexoes

        public static void SalvarConexoes(XML_Conexoes xmlConexoes)
        {
            XmlParseHelper<XML_Conexoes> XmlParse = new XmlParseHelper<XML_Conexoes>();




            //Criptografa Senha 
            List<string> senhasOriginais = new List<string>();
            // Passwords are encrypted in place on the caller's objects, and the plain values are
            // kept in list order so they can be put back after the save. A null password makes
            // CryptoV fail internally, so it is stored as an empty string.
            if (xmlConexoes != null)
            {
                foreach (var conexao in xmlConexoes.conexao)
                {
                    senhasOriginais.Add(conexao.SenhaBancoDados);
                    conexao.SenhaBancoDados = CriptografiaHelper.CryptoV(conexao.SenhaBancoDados);
                }

            }





            try
            {
                XmlParse.SaveData(ArquivoConexoes, xmlConexoes);
            }
            finally
            {
                // Runs even when SaveData throws, so the caller's objects get their plain
                // passwords back. The loop stops at the shorter of the two lists.
                if (xmlConexoes != null)
                {
                    for (int i = 0; i < senhasOriginais.Count && i < xmlConexoes.conexao.Count; i++)
                    {
                        xmlConexoes.conexao[i].SenhaBancoDados = senhasOriginais[i];
                    }
                }
            }
        }
        #endregion

        #region Carregar Conexoes

        public static XML_Conexoes CarregarConexoes()
        {
            XmlParseHelper<XML_Conexoes> XmlParse = new XmlParseHelper<XML_Conexoes>();

            XML_Conexoes xmlConexoes = XmlParse.LoadData(ArquivoConexoes);


            //Descriptografa Senha 
            if (xmlConexoes != null)
            {
                foreach (var conexao in xmlConexoes.conexao)
                {
                    // DecryptoV returns an empty string for anything it cannot decode, so a
                    // missing, plain-text or damaged senha attribute loads as an empty password
                    // instead of failing.
                    conexao.SenhaBancoDados = CriptografiaHelper.DecryptoV(conexao.SenhaBancoDados);
                }

            }



            return xmlConexoes;


        }
        #endregion

        #region Carregar Conexão

        /// <summary>
        /// Carrega uma conexão pelo Id
        /// </summary>
        public static Xml_Conexao CarregarConexao(int idConexao)
        {
            // Returns null when no entry has this id.
            return CarregarConexoes().conexao.Where(x => x.IdConexao == idConexao).FirstOrDefault();
        }

        /// <summary>
        /// Carrega uma conexão pelo nome
        /// </summary>
        public static Xml_Conexao CarregarConexao(string nomeConexao)
        {
            // The name comparison is exact and case-sensitive; null when nothing matches.
            return CarregarConexoes().conexao.Where(x => x.NomeConexao == nomeConexao).FirstOrDefault();
        }

        #endregion

        #region Retorna Conexão Ativa

        public static Xml_Conexao RetornaConexaoAtiva()
        {
            XML_Conexoes xmlConexoes = CarregarConexoes();
            // A null load is logged with the expected path and returned as null, while the write
            // methods below throw ConexaoHelperException instead.
            if (xmlConexoes == null)
            {
                FileLogPelvotia.GravarLog("Não foi localizado o arquivo de conexões - Caminho: " + ArquivoConexoes);
                return null;
            }

            // If several entries carry ConexaoAtiva = 1, the first in file order wins. If none
            // does, the result is null.
            return xmlConexoes.conexao.Where(x => x.ConexaoAtiva == 1).FirstOrDefault();
        }


        #endregion

        #region Gravar Definição Conexão Usuario

        public static void GravarDefinicaoConexaoUsuario(int idConexao)
        {

            XML_Conexoes xmlConexoes = CarregarConexoes();
            if (xmlConexoes == null)
            {
                throw new ConexaoHelperException("Não foi localizada o arquivo de conexões");
            }

            // The settings element may be absent from the file, so it is created on first use.
            if (xmlConexoes.DefinicoesUsuario == null)
            {
                xmlConexoes.DefinicoesUsuario = new XML_DefinicoesUsuario();
            }
            xmlConexoes.DefinicoesUsuario.IdUltimaConexao = idConexao;
            // Writes the whole file back, re-encrypting the passwords that CarregarConexoes
            // decrypted.
            SalvarConexoes(xmlConexoes);


        }

        #endregion

        #region Salvar Conexão Ativa

        /// <summary>
        /// Salva a conexão ativa
        /// </summary>
        /// <param name="idConexao">Id conexão a ser setada como ativa</param>
        public static void SalvarConexaoAtiva(int idConexao)
        {
            XML_Conexoes xmlConexoes = CarregarConexoes();
            if (xmlConexoes == null)
            {
                throw new ConexaoHelperException("Não foi localizada o arquivo de conexões");
            }


            // Every flag is cleared before the match is set, so at most one entry stays active. An
            // id that matches nothing leaves all entries inactive. The chosen entry also gets
            // TipoDeBanco = 1.
            foreach (var conexao in xmlConexoes.conexao)
            {
                conexao.ConexaoAtiva = 0;
                if (conexao.IdConexao == idConexao)
                {
                    conexao.ConexaoAtiva = 1;
                    conexao.TipoDeBanco = 1;
                }
            }

            SalvarConexoes(xmlConexoes);
        }


        #endregion

        public static IList<string> AdicionarConexao(Xml_Conexao conexao)
        {
            IList<string> retorno = new List<string>();

            XML_Conexoes xmlConexoes = CarregarConexoes();
            if (xmlConexoes == null)
            {
                // When nothing loads, the method starts from an empty set, so the first connection
                // creates the file.
                xmlConexoes = new XML_Conexoes();
            }

            // A name already in the file is rejected with a message and nothing is saved. An empty
            // returned list means the connection was added.
            if (xmlConexoes.conexao != null && xmlConexoes.conexao.Where(x => x.NomeConexao.Equals(conexao.NomeConexao)).Count() > 0)
            {
                retorno.Add("Nome de conexão já existente");
            }

            if (retorno.Count == 0)
            {
                // Adding an active connection first clears the flag on every existing one.
                if (conexao.ConexaoAtiva == 1)
                {
                    foreach (var xmlConexao in xmlConexoes.conexao)
                    {
                        xmlConexao.ConexaoAtiva = 0;
                    }
                }

                int? maxIdConexao = 0;

                if (xmlConexoes.conexao.Count > 0)
                {
                    maxIdConexao = xmlConexoes.conexao.DefaultIfEmpty().Max(x => x.IdConexao);
                }

                // The new id is one past the highest existing id, not the count. Ids 3 and 7 give
                // 8, and an empty list gives 1. Any id set by the caller is overwritten.
                conexao.IdConexao = (maxIdConexao.HasValue ? maxIdConexao.Value : 0) + 1;

                xmlConexoes.conexao.Add(conexao);
                SalvarConexoes(xmlConexoes);
            }

            return retorno;

        }

        public static IList<string> SalvarConexao(Xml_Conexao conexao)
        {
            IList<string> retorno = new List<string>();





            XML_Conexoes xmlConexoes = CarregarConexoes();
            if (xmlConexoes == null)
            {
                xmlConexoes = new XML_Conexoes();
            }

            Xml_Conexao conexaoXml = xmlConexoes.conexao.Where(x => x.IdConexao == conexao.IdConexao).FirstOrDefault();

            // An id not found in the file is handed to AdicionarConexao, which checks the name and
            // assigns a fresh id.
            if (conexaoXml == null)
            {
                return AdicionarConexao(conexao);
            }

            // The caller's object replaces the stored entry wholesale and moves to the end of the
            // list, changing file order. This path neither checks the name nor clears other
            // entries' ConexaoAtiva.
            xmlConexoes.conexao.Remove(conexaoXml);
            xmlConexoes.conexao.Add(conexao);
            SalvarConexoes(xmlConexoes);

            return retorno;

        }
    }

    /// <summary>
    /// Class de serialização do arquivo XML de conexões
    /// </summary>
    [XmlRoot("conexoes")]
    public class XML_Conexoes : ISerializavel
    {
        public XML_Conexoes()
        {
            // The list starts empty, so a fresh instance, such as the one created when no file
            // loads, can be added to directly.
            conexao = new List<Xml_Conexao>();
        }

        /// <summary>
        /// With no element name given, each connection is written as a repeated conexao element
        /// directly under the root, with no wrapping list element.
        /// </summary>
        [XmlElement]
        public List<Xml_Conexao> conexao { get; set; }


        [XmlElement("definicoesUsuario")]
        public XML_DefinicoesUsuario DefinicoesUsuario { get; set; }

    }

    [XmlRoot("definicoesUsuario")]
    public class XML_DefinicoesUsuario
    {
        [XmlElement("idUltimaConexao")]
        public int IdUltimaConexao { get; set; }
    }

    /// <summary>
    /// Class que reprensenta as conexões no Xml
    /// </summary>
    [XmlRoot("conexao")]
    public class Xml_Conexao
    {
        [XmlAttribute("idConexao")]
        public int IdConexao { get; set; }

        /// <summary>
        /// The name is the element's text content, while the other serialized fields are
        /// attributes.
        /// </summary>
        [XmlText]
        public string NomeConexao { get; set; }

        [XmlAttribute("ip")]
        public string IpServidor { get; set; }

        [XmlAttribute("database")]
        public string NomeDatabase { get; set; }

        [XmlAttribute("usuario")]
        public string UsuarioBancoDados { get; set; }

        [XmlAttribute("senha")]
        public string SenhaBancoDados { get; set; }

        [XmlAttribute("porta")]
        public int PortaBancoDados { get; set; }

        /// <summary>
        /// Only the string property below is serialized for this flag.
        /// </summary>
        [XmlIgnore]
        public bool UsarPortaEspecifica { get; set; }

        /// <summary>
        /// Writes True or False. Reading is an exact, case-sensitive match on True, so any other
        /// text, including true, gives false.
        /// </summary>
        [XmlAttribute("usar_porta")]
        public string _usarPortaEspecifica
        {
            get
            {
                if (UsarPortaEspecifica)
                    return Boolean.TrueString;
                return Boolean.FalseString;
            }

            set
            {

                if (value.Equals("True"))
                {
                    UsarPortaEspecifica = true;
                }
                else
                    UsarPortaEspecifica = false;
            }

        }

        [XmlAttribute("tipo_banco")]
        public int TipoDeBanco { get; set; }

        [XmlAttribute("salvar_script")]
        public int SalvarScriptBanco { get; set; }

        [XmlAttribute("conexao_ativa")]
        public int ConexaoAtiva { get; set; }



    }
}
