/*
 * Applies bundled SQL script resources to a database in one batch, skipping those already
 * recorded. ExecutarScripts reads the highest id in sis_script and asks ConsultarScripts for the
 * fixed-list entries above it. It loads each entry's script text from the resource manager and
 * hands it to ProcessarScripts, which runs it line by line on the shared transaction. Only after
 * the commit are the executed entries written to sis_script through the repository, so the next
 * run starts after them. An exception inside the batch triggers a rollback and is logged rather
 * than propagated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using Lansazo.Framework.DBConnection;
using Lansazo.Framework.Repositorio;
using Lansazo.Dominio.Entidades.Sistema;
using Lansazo.Recursos;
using Lansazo.Framework.Util;
using FileLog = LorbeDex.FileLogPelvotia;

namespace Lansazo.Framework.AtualizarSistema
{
    public class AtualizarScriptEmLote
    {
        /// <summary>
        /// Repository used only after the commit, to record each executed script.
        /// </summary>
        IRepositorio<SIS_Script> repScript = RepositorioFactory<SIS_Script>.CriarRepositorio();

        public void ExecutarScripts(string connString)
        {
            IBancoDados db = BancoDadosFacoty.CriarBancoSQLServer(connString);

            int idUltimoScript = 0;
            // The highest recorded id marks the last applied script. If ret is null, or its text
            // does not parse, idUltimoScript stays 0 and every listed script is pending.
            string sql = "select top 1 id from sis_script order by id desc";
            object ret = db.ExecuteScalar(sql, false);

            if (ret != null)
            {
                int.TryParse(ret.ToString(), out idUltimoScript);
            }

            IList<ScriptsEmLote> scriptsLote = ConsultarScripts(idUltimoScript);

            // When nothing is newer than the recorded id, no transaction is opened.
            if (scriptsLote.Count == 0)
            {
                return;
            }
            // Holds only the scripts that actually ran. Entries whose resource is missing or empty
            // are not recorded, so they are considered again on the next run.
            List<ScriptsEmLote> executados = new List<ScriptsEmLote>();
            try
            {
                db.BeginTransaction(IsolationLevel.ReadUncommitted);
                foreach (var item in scriptsLote)
                {
                    // The resource name is the entry's NomeArquivo; GetString returns null when no
                    // resource has that name.
                    string script = Rec_Scripts.ResourceManager.GetString(item.NomeArquivo);

                    if (script == null || script.Length == 0)
                        continue;

                    ProcessarScripts(db, item, script);
                    executados.Add(item);
                }

                // The commit comes before the recording, so sis_script rows are written only for a
                // batch that committed; a failure earlier leaves sis_script unchanged.
                db.Commit();

                foreach (var item in executados)
                {
                    Atualizar_SIS_Script(item);
                }
            }
            catch (Exception ex)
            {
                db.Rollback();
                FileLog.GravarLog(ex, "Erro ao executar os scripts em lote (AtualizarScriptEmLote.ExecutarScripts) ");
            }
        }

        /// <summary>
        /// Records one executed script: Id is the entry's fixed ID, matching the max-id lookup in
        /// ExecutarScripts, and Data is the current time.
        /// </summary>
        private void Atualizar_SIS_Script(ScriptsEmLote scriptLote)
        {
            SIS_Script script = new SIS_Script();
            script.Id = scriptLote.ID;
            script.Nome_script = scriptLote.NomeArquivo;
            script.Data = DateTime.Now;

            repScript.SalvaSemCache(script);
        }

        private void ProcessarScripts(IBancoDados db, ScriptsEmLote scriptLote, string script)
        {
            // Each line runs as a separate command, so a script needs one complete statement per
            // line. Splitting on both CR and LF turns a CRLF break into an empty string, which is
            // skipped below.
            string[] comandos = script.Split(new char[] { '\n', '\r' });
            foreach (var item in comandos)
            {
                if (item == string.Empty)
                    continue;

                db.ExecuteScalar(item, false);
            }
        }

        private IList<ScriptsEmLote> ConsultarScripts(int idUltimoScript)
        {
            // Fixed, ordered list of script resources; a new script joins it with the next ID
            // after the last one.
            List<ScriptsEmLote> scripts = new List<ScriptsEmLote>();

            scripts.Add(new ScriptsEmLote() { ID = 1, NomeArquivo = "script_cest" });
            scripts.Add(new ScriptsEmLote() { ID = 2, NomeArquivo = "script_ncm_040116" });
            scripts.Add(new ScriptsEmLote() { ID = 3, NomeArquivo = "script_ncm_09_2017" });
            scripts.Add(new ScriptsEmLote() { ID = 4, NomeArquivo = "script_cest_02042018" });
            scripts.Add(new ScriptsEmLote() { ID = 5, NomeArquivo = "script_cest_03042018" });
            scripts.Add(new ScriptsEmLote() { ID = 6, NomeArquivo = "script_ncm_2019" });
            scripts.Add(new ScriptsEmLote() { ID = 7, NomeArquivo = "script_atualizacao_ncm_2020" });
            scripts.Add(new ScriptsEmLote() { ID = 8, NomeArquivo = "script_cest_27082020" });
            scripts.Add(new ScriptsEmLote() { ID = 9, NomeArquivo = "script_cest_15092020" });
            scripts.Add(new ScriptsEmLote() { ID = 10, NomeArquivo = "script_ncm_2021" });
            scripts.Add(new ScriptsEmLote() { ID = 11, NomeArquivo = "script_ncm_2022" });

            // Keeps only IDs above the last recorded one; for example, idUltimoScript 9 returns
            // the entries with IDs 10 and 11.
            return scripts.Where(x => x.ID > idUltimoScript).ToList();
        }
    }

    public class ScriptsEmLote
    {
        public int ID { get; set; }
        public string NomeArquivo { get; set; }
    }
}
