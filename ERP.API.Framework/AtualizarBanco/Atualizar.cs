/*
 * Applies versioned SQL scripts to the database and records each one in a history table. The
 * constructor gets a session from the repository factory and opens one ReadUncommitted
 * transaction. Inside it, the constructor creates the history table if it is missing, then runs
 * each ScriptVersao in turn. A ScriptVersao's scripts run only if their ID is above the highest ID
 * already recorded. Each script is executed, a failure is logged, and a history row is inserted.
 * Any exception that escapes rolls back the whole run and is rethrown. The catalog query and "top
 * 1" are SQL Server syntax.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using ERP.API.Framework.Repositorio;
using ERP.API.Framework.Util;
using ERP.API.Dominio;
using NHibernate;
using NHibernate.Type;
using FileLog = LorbeDex.FileLogPelvotia;

namespace ERP.API.Framework.AtualizarBanco
{
    /// <summary>
    /// Class que faz a atulização dos banco de dados sempre mantendo os históricos dos scripts executados
    /// </summary>
    public class Atualizar
    {
        /// <summary>
        /// Inicia a class, executa a criação das tabelas e faz a atualização do banco de dados atual
        /// </summary>
        /// <param name="scritps"></param>
        public Atualizar(params ScriptVersao[] scritps)
        {
            // Every later step uses this one session, so all scripts and history rows share the
            // transaction opened below.
            ISession sessionAR = RepositorioFactory<IEntidade>.CriarRepositorio().RepositorioSession;

            // Table creation, every script and every history insert commit together, or none of
            // them do.
            using (ITransaction transaction = sessionAR.BeginTransaction(IsolationLevel.ReadUncommitted))
            {
                try
                {
                    // Must run first, because ExecutarScripts reads the highest ID from this
                    // table.
                    IniciarTabelaDeScripts(sessionAR);

                    // Versions run in parameter order against the same table. The cutoff is the
                    // highest ID across all versions, not per version. Example: if version A
                    // records IDs 1 to 5 and version B holds IDs 3 to 7, only B's 6 and 7 run.
                    foreach (ScriptVersao scriptVersao in scritps)
                    {
                        ExecutarScripts(sessionAR, scriptVersao);
                    }

                    transaction.Commit();
                }
                catch (Exception)
                {
                    // Undoes the table creation and every script of this run, then rethrows the
                    // original exception to the caller.
                    transaction.Rollback();
                    throw;
                }
            }
        }

        /// <summary>
        /// Cria tabela de scripts caso não exista
        /// </summary>
        /// <param name="session"></param>
        private void IniciarTabelaDeScripts(ISession session)
        {

            // Counts user tables (XTYPE 'U') with the history table's name in the SQL Server
            // catalog, giving 0 or 1.
            string sql = "SELECT count(*) FROM SYSOBJECTS WHERE XTYPE = 'U' AND NAME = '{0}'";
            sql = string.Format(sql, _sisTableName);

            object _quantidade = session.CreateSQLQuery(sql).UniqueResult();
            // A result that does not parse as an int counts as 0, which leads to the create-table
            // branch.
            int quantidade = int.TryParse(_quantidade.ToString(), out quantidade) ? quantidade : 0;


            if (quantidade == 0)
            {
                // id has no identity, so it takes each script's own ID. Inserting an ID twice
                // breaks the primary key and aborts the run.
                string sqlCreateTable = @"create table {0}(
	                                    id integer not null primary key,
	                                    versao varchar(100),
	                                    sql text,
	                                    data datetime);";
                sqlCreateTable = string.Format(sqlCreateTable, _sisTableName);
                session.CreateSQLQuery(sqlCreateTable).ExecuteUpdate();

                session.Flush();
            }
        }

        #region Campos

        /// <summary>
        /// The history table name is inserted into every statement with string.Format. The insert
        /// template uses named parameters filled in GravarScript.
        /// </summary>
        string _sisTableName = "sis_atualizacao";
        string _sqlInsert_sis_scripts = @"INSERT INTO {0}(id, versao, sql, data)
                                                    VALUES (:id, :versao, :sql, :data);";
        #endregion

        /// <summary>
        /// Executa na base de dados os scripts de atualizações que ainda não foram efetuados
        /// </summary>
        /// <param name="session">Sessão do NHIBERNATE</param>
        private void ExecutarScripts(ISession session, ScriptVersao scriptVersao)
        {

            IList<ScriptMV> scripts = scriptVersao.RetornaScripts();


            // Returns the highest recorded ID, or null when the table has no rows yet.
            string sqlUltimoScript = string.Format("select top 1 id from {0} order by id desc", _sisTableName);
            object _idUltimoScript = session.CreateSQLQuery(sqlUltimoScript).UniqueResult();

            // Empty history: every script of this version runs, whatever its ID.
            if (_idUltimoScript == null)
            {
                foreach (ScriptMV script in scripts)
                {
                    GravarScript(session, script, scriptVersao);
                }
            }
            else
            {
                int idUltimoScript = 0;

                // If the stored ID cannot be parsed as an int, no script of this version runs.
                if (int.TryParse(_idUltimoScript.ToString(), out idUltimoScript))
                {
                    // Where keeps the list's own order and does not sort, so scripts above the
                    // cutoff run in the order RetornaScripts returned them.
                    foreach (var script in scripts.Where(x => x.ID > idUltimoScript))
                    {
                        GravarScript(session, script, scriptVersao);
                    }
                }
            }
        }

        private void GravarScript(ISession session, ScriptMV item, ScriptVersao scriptVersao)
        {

            try
            {
                string exceptionMsg = string.Empty;
                // A script that throws is logged and swallowed. Its history row is still inserted
                // below, so later runs treat it as applied and skip it.
                try
                {
                    session.CreateSQLQuery(item.SQL).ExecuteUpdate();
                }
                catch (Exception ex)
                {

                    // Logs the inner exception's message when one exists, else the outer message.
                    if (ex.InnerException == null)
                        exceptionMsg = ex.Message;
                    else
                        exceptionMsg = ex.InnerException.Message;

                    FileLog.GravarLog(string.Format("Erro script ID: {0}, Versão {1}: {2}", item.ID, scriptVersao.Versao, exceptionMsg));
                }

                string sqlInsert_sis_scripts = string.Format(_sqlInsert_sis_scripts, _sisTableName);

                ISQLQuery isqlQuery = session.CreateSQLQuery(sqlInsert_sis_scripts);
                // The typed parameters match the history columns: Int32 id, String version,
                // StringClob for the text column, and the local DateTime.Now.
                isqlQuery.SetParameter("id", item.ID, NHibernateUtil.Int32);
                isqlQuery.SetParameter("versao", scriptVersao.Versao, NHibernateUtil.String);
                isqlQuery.SetParameter("sql", item.SQL, NHibernateUtil.StringClob);
                isqlQuery.SetParameter("data", DateTime.Now, NHibernateUtil.DateTime);

                isqlQuery.ExecuteUpdate();


            }
            catch (Exception ex)
            {
                // Reached when building or inserting the history row fails. That error is logged
                // with the script ID and version, then rethrown so the constructor rolls back.
                string msg = string.Format("Erro script ID: {0}, Versão {1}", item.ID, scriptVersao.Versao);
                FileLog.GravarLog(ex, msg);
                throw ex;
            }




        }




    }
}
