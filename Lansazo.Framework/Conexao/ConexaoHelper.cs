/*
 * Keeps the application's database connection list in conexoes.xml in the application directory,
 * mapped through XML serialization classes. Each public helper loads the whole file via
 * CarregarConexoes, which decrypts every password, then changes the in-memory list. It writes the
 * result back with SalvarConexoes, which encrypts passwords only for the duration of the write and
 * then restores the plain values on the caller's objects. SalvarConexaoAtiva and AdicionarConexao
 * clear ConexaoAtiva on the other entries when one entry is set to 1. DefinicoesUsuario holds the
 * id of the connection last chosen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.IO;
using Lansazo.Util.XmlParse;
using Lansazo.Framework.Util;
using Lansazo.Framework.Criptografia;
using FileLog = LorbeDex.FileLogPelvotia;

namespace Lansazo.Framework.Conexao
{
    /// <summary>
    /// Root document: repeated conexao elements plus an optional definicoesUsuario element.
    /// </summary>
    [XmlRoot("conexoes")]
    public class XML_Conexoes : ISerializavel
    {
        public XML_Conexoes()
        {
            this.conexao = new List<Xml_Conexao>();
        }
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
    /// One connection: the display name is the element text, and every other setting is an
    /// attribute.
    /// </summary>
    [XmlRoot("conexao")]
    public class Xml_Conexao
    {
        [XmlAttribute("idConexao")]
        public int IdConexao { get; set; }
        [XmlText]
        public string NomeConexao { get; set; }
        [XmlAttribute("ip")]
        public string IpServidor { get; set; }
        [XmlAttribute("database")]
        public string NomeDatabase { get; set; }
        [XmlAttribute("usuario")]
        public string UsuarioBancoDados { get; set; }
        /// <summary>
        /// Holds the plain password in memory; in the file the attribute carries the CryptoV text,
        /// converted by ConexaoHelper on save and load.
        /// </summary>
        [XmlAttribute("senha")]
        public string SenhaBancoDados { get; set; }
        [XmlAttribute("porta")]
        public int PortaBancoDados { get; set; }
        /// <summary>
        /// Not serialized itself; the usar_porta attribute below reads and writes it as text.
        /// </summary>
        [XmlIgnore]
        public bool UsarPortaEspecifica { get; set; }
        [XmlAttribute("usar_porta")]
        public string _usarPortaEspecifica
        {
            get
            {
                if (UsarPortaEspecifica == false)
                {
                    return bool.FalseString;
                }
                return bool.TrueString;
            }
            set
            {
                // Only the exact text "True", which is what bool.TrueString writes, turns the flag
                // on; "true", "1" or any other value reads as false.
                if (value.Equals("True"))
                {
                    UsarPortaEspecifica = true;
                }
                else
                {
                    UsarPortaEspecifica = false;
                }
            }

        }

        [XmlAttribute("tipo_banco")]
        public int TipoDeBanco { get; set; }
        [XmlAttribute("salvar_script")]
        public int SalvarScriptBanco { get; set; }
        /// <summary>
        /// 1 marks the active connection and 0 any other; RetornaConexaoAtiva picks the first entry
        /// with 1.
        /// </summary>
        [XmlAttribute("conexao_ativa")]
        public int ConexaoAtiva { get; set; }
    }


    public class ConexaoHelper
    {
        public static string ArquivoConexoes
        {
            // GetDirectoryName drops the trailing separator that BaseDirectory ends with, so the
            // path has a single backslash before the file name.
            get { return Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory) + "\\conexoes.xml"; }
        }

        public static void SalvarConexoes(XML_Conexoes xmlConexoes)
        {
            XmlParseHelper<XML_Conexoes> parseFile = new XmlParseHelper<XML_Conexoes>();
            /*criptografia     */
            List<string> senhasOriginais = new List<string>();
            // Passwords are encrypted in place on the caller's objects, so the plain values are
            // kept by position to be put back afterwards.
            if (xmlConexoes != null)
            {
                foreach (var item in xmlConexoes.conexao)
                {
                    senhasOriginais.Add(item.SenhaBancoDados);
                    item.SenhaBancoDados = CriptografiaHelper.CryptoV(item.SenhaBancoDados);
                }
            }

            try
            {
                parseFile.SaveData(ArquivoConexoes, xmlConexoes);
            }
            finally
            {
                // Runs even when the write fails, so objects the caller still holds get their
                // plain passwords back; restoration matches entries by list position.
                if (xmlConexoes != null)
                {
                    for (int i = 0; i < senhasOriginais.Count && i < xmlConexoes.conexao.Count; i++)
                    {
                        xmlConexoes.conexao[i].SenhaBancoDados = senhasOriginais[i];
                    }
                }
            }
        }

        public static XML_Conexoes CarregarConexoes()
        {
            XmlParseHelper<XML_Conexoes> parseFile = new XmlParseHelper<XML_Conexoes>();
            XML_Conexoes retorno = parseFile.LoadData(ArquivoConexoes);
            if (retorno != null)
            {
                // Passwords are decrypted in place. A missing senha attribute or undecodable text
                // makes DecryptoV return an empty string, so the entry loads with a blank password
                // instead of failing.
                foreach (var item in retorno.conexao)
                {
                    item.SenhaBancoDados = CriptografiaHelper.DecryptoV(item.SenhaBancoDados);
                }
            }
            return retorno;
        }

        public static Xml_Conexao CarregarConexao(int idConexao)
        {
            var conexoes = CarregarConexoes();
            // Returns the first entry with this id, or null when none matches.
            return conexoes.conexao.Where(x => x.IdConexao == idConexao).FirstOrDefault();
        }

        public static Xml_Conexao CarregarConexao(string nomeConexao)
        {
            var conexoes = CarregarConexoes();
            return conexoes.conexao.Where(x => x.NomeConexao == nomeConexao).FirstOrDefault();
        }

        public static Xml_Conexao RetornaConexaoAtiva()
        {
            var conexoes = CarregarConexoes();

            if (conexoes == null)
            {
                // A missing or unreadable file is logged and reported as no active connection
                // instead of throwing.
                FileLog.GravarLog("Não foi localizado o arquivo de conexões - Caminho: " + ArquivoConexoes);
                return null;
            }

            return conexoes.conexao.Where(x => x.ConexaoAtiva == 1).FirstOrDefault();
        }

        public static void GravarDefinicaoConexaoUsuario(int idConexao)
        {
            var conexoes = CarregarConexoes();
            if (conexoes == null)
            {
                throw new ConexaoHelperException("Não foi localizada o arquivo de conexões");
            }
            if (conexoes.DefinicoesUsuario == null)
            {
                conexoes.DefinicoesUsuario = new XML_DefinicoesUsuario();
            }
            // Only the last chosen id is stored; the rest of the file is written back unchanged
            // apart from password handling.
            conexoes.DefinicoesUsuario.IdUltimaConexao = idConexao;
            SalvarConexoes(conexoes);            
        }

        public static void SalvarConexaoAtiva(int idConexao)
        {
            var conexoes = CarregarConexoes();
            if (conexoes == null)
            {
                throw new ConexaoHelperException("Não foi localizada o arquivo de conexões");
            }

            // Clears the flag on every entry and sets it only on idConexao, which also gets
            // TipoDeBanco 1. An id not in the file leaves no entry active.
            foreach (var item in conexoes.conexao)
            {
                item.ConexaoAtiva = 0;
                if (item.IdConexao == idConexao)
                {
                    item.ConexaoAtiva = 1;
                    item.TipoDeBanco = 1;
                }
            }
            SalvarConexoes(conexoes);
        }

        public static IList<string> AdicionarConexao(Xml_Conexao conexao)
        {
            IList<string> retorno = new List<string>();
            var conexoes = CarregarConexoes();
            if (conexoes == null)
            {
                conexoes = new XML_Conexoes();
            }

            if (conexoes.conexao != null)
            {
                // The duplicate-name check is an exact, case-sensitive comparison; a duplicate
                // returns the message and nothing is saved.
                if (conexoes.conexao.Where(x => x.NomeConexao.Equals(conexao.NomeConexao)).Count() > 0)
                {
                    retorno.Add("Nome de conexão já existente");
                }
            }

            if (retorno.Count == 0)
            {
                // A new active connection takes the flag from all existing ones.
                if (conexao.ConexaoAtiva == 1)
                {
                    foreach (var item2 in conexoes.conexao)
                    {
                        item2.ConexaoAtiva = 0;
                    }
                }

                // The new id is one past the highest existing id: ids 1, 2 and 5 give 6, and an
                // empty list gives 1. Gaps left by removed ids are not reused.
                int? maxId = 0;
                if (conexoes.conexao.Count > 0)
                {
                    maxId = conexoes.conexao.DefaultIfEmpty().Max(x => x.IdConexao);
                }

                conexao.IdConexao = maxId.HasValue ? maxId.Value + 1 : 1;
                conexoes.conexao.Add(conexao);
                SalvarConexoes(conexoes);
            }

            return retorno;
        }

        public static IList<string> SalvarConexao(Xml_Conexao conexao)
        {
            IList<string> retorno = new List<string>();
            var conexoes = CarregarConexoes();
            if (conexoes == null)
            {
                conexoes = new XML_Conexoes();
            }

            // Matches by IdConexao; an id not in the file is handed to AdicionarConexao, which
            // assigns a fresh id and checks the name.
            Xml_Conexao conexaoSalvar = conexoes.conexao.Where(x => x.IdConexao == conexao.IdConexao).FirstOrDefault();

            if (conexaoSalvar == null)
            {
                return AdicionarConexao(conexao);
            }

            // The passed object replaces the stored entry and moves to the end of the list; no
            // duplicate-name check is made on this path.
            conexoes.conexao.Remove(conexaoSalvar);
            conexoes.conexao.Add(conexao);
            SalvarConexoes(conexoes);

            return retorno;
        }
    }
}
