using System.Collections.Generic;
using System.Linq;

namespace ERP.API.Framework.AtualizarBanco
{
    public class ScriptMV
    {
        /// <summary>
        /// Id do script
        /// </summary>
        public int ID { get; set; }


        /// <summary>
        /// Instrução SQL que será executada no banco de dados ex: "delete from tabla where id = 10"
        /// </summary>
        public string SQL { get; set; }
    }


    /// <summary>
    /// Base for one version's scripts. Subclasses fill _scripts and hand them back from
    /// RetornaScripts; Versao is fixed at construction and has no setter.
    /// </summary>
    public abstract class ScriptVersao
    {
        protected IList<ScriptMV> _scripts;
        public abstract IList<ScriptMV> RetornaScripts();

        public string Versao { get { return _versao; } }
        protected string _versao = string.Empty;

        /// <summary>
        /// Versão do scritp
        /// </summary>
        /// <param name="versao"></param>
        public ScriptVersao(string versao)
        {
            // Starts as an empty list, so subclasses can add scripts without a null check.
            _scripts = new List<ScriptMV>();
            _versao = versao;
        }
    }
}
