/*
 * Base for version-specific script sets: each subclass receives its version label in the
 * constructor and returns its ScriptMV entries, each an ID paired with SQL text, from
 * RetornaScripts.
 */
using System.Collections.Generic;

namespace Lansazo.Framework.AtualizarSistema
{
    public class ScriptMV
    {
        public int ID { get; set; }
        public string SQL { get; set; }
    }

    public abstract class ScriptVersao
    {
        protected IList<ScriptMV> _scripts;

        protected string _versao = string.Empty;
        public string Versao { get { return _versao; } }

        public ScriptVersao(string versao)
        {
            _scripts = new List<ScriptMV>();
            _versao = versao;

        }
        public abstract IList<ScriptMV> RetornaScripts();
    }
}
