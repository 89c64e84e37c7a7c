/*
 * Brings a SQL Server database up to date by running versioned scripts and recording each attempt
 * in a tracking table. The constructor first creates the tracking table if it is absent, then adds
 * the success and error columns if they are missing, then processes each ScriptVersao in the order
 * given. For each one, ExecutarScripts may skip everything based on the configuracao_multiloja
 * row; otherwise it runs only the scripts whose ID is above the highest ID already recorded.
 * GravarScript runs each script in its own transaction and then inserts a tracking row with the
 * outcome. Each step creates its own database object from the connection string and commits its
 * own work.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Lansazo.Framework.DBConnection;
using Lansazo.Framework.Util;
using FileLog = LorbeDex.FileLogPelvotia;

namespace Lansazo.Framework.AtualizarSistema
{
    /// <summary>
    /// classe responsável pela atualização da estrutura do banco SQLServer
    /// </summary>
    public class Atualizar
    {
        /// <summary>
        /// Default tracking table name, replaced only when the constructor receives a non-empty
        /// name.
        /// </summary>
        private string _sisTableName = "sis_atualizacao";

        /// <summary>
        /// The table name fills {0} through string.Format, while the values come from the @
        /// parameters that GravarScript adds.
        /// </summary>
        private string sqlInsert_sis_atualizacao = @"INSERT INTO {0}(id, versao, sql, data, sucesso, erro)
                                                    VALUES (@id, @versao, @sql, @data, @sucesso, @erro);";
        private string VersaoAtualSistema = string.Empty;

        public Atualizar(string sisTableName, IBancoDados db, params ScriptVersao[] scritps)
        {
            try
            {
                if (string.IsNullOrEmpty(sisTableName) == false)
                {
                    _sisTableName = sisTableName;
                }

                // Order matters: the table must exist before columns are added to it, and both
                // must be in place before ExecutarScripts reads the highest id and GravarScript
                // inserts sucesso and erro.
                IniciarTabelaDeSistema(db.StringConexao);
                AtualizarTabelaDeSistema_V1(db.StringConexao);
                foreach (var item in scritps)
                {
                    ExecutarScripts(db.StringConexao, item);
                }
            }
            catch (Exception)
            {
                // This rolls back the caller's object, not the separate objects the steps used, so
                // work those steps already committed stays. GravarScript logs its own errors, so
                // what reaches here comes from the table checks or the configuration read.
                db.Rollback();
                throw;
            }
        }

        private void IniciarTabelaDeSistema(string connString)
        {
            var db = BancoDadosFacoty.CriarBancoSQLServer(connString);

            // XTYPE 'U' limits the match to user tables; a count of 0 means the table is absent.
            string sql = "SELECT count(*) FROM SYSOBJECTS WHERE XTYPE = 'U' AND NAME = '{0}'";
            sql = string.Format(sql, _sisTableName);
            int ret;
            // A non-numeric result counts as 0, which leads to an attempt to create the table.
            ret = int.TryParse(db.ExecuteScalar(sql, false).ToString(), out ret) ? ret : 0;

            if (ret == 0)
            {
                string strCriarTabela = @"create table {0}(
	                                    id integer not null primary key,
	                                    versao varchar(100),
	                                    sql text,
	                                    data datetime);";
                strCriarTabela = string.Format(strCriarTabela, _sisTableName);
                // A transaction is started only if the object is not already in one, and the
                // create is then committed.
                if (!db.InTransaction)
                {
                    db.BeginTransaction(IsolationLevel.ReadUncommitted);
                }
                db.ExecuteNonQuery(strCriarTabela, true);
                db.Commit();
            }
        }

        private void AtualizarTabelaDeSistema_V1(string connString)
        {
            var db = BancoDadosFacoty.CriarBancoSQLServer(connString);

            string sql = "SELECT count(*) FROM sys.columns WHERE Name = N'sucesso' AND Object_ID = Object_ID(N'{0}')";
            sql = string.Format(sql, _sisTableName);
            int ret;
            // The parse result is ignored; on failure TryParse sets ret to 0, so the columns are
            // added.
            int.TryParse(db.ExecuteScalar(sql, false).ToString(), out ret);

            if (ret == 0)
            {
                string strCriarTabela = @"ALTER TABLE {0} ADD sucesso bit;
                                           ALTER TABLE {0} ADD erro text;";
                strCriarTabela = string.Format(strCriarTabela, _sisTableName);
                if (!db.InTransaction)
                {
                    db.BeginTransaction(IsolationLevel.ReadUncommitted);
                }
                db.ExecuteNonQuery(strCriarTabela, true);
                db.Commit();
            }
        }

        private void ExecutarScripts(string connString, ScriptVersao scriptVersao)
        {
            var db = BancoDadosFacoty.CriarBancoSQLServer(connString);

            IList<ScriptMV> oList = scriptVersao.RetornaScripts();

            //Evitar de execultar os scripts
            string SQLConfig = @"SELECT count(*) FROM SYSOBJECTS WHERE XTYPE = 'U' AND NAME = 'configuracao_multiloja'";
            int contConfig;
            // Counts how many configuracao_multiloja tables exist; when there is none, scripts
            // always run.
            contConfig = int.TryParse(db.ExecuteScalar(SQLConfig, false).ToString(), out contConfig) ? contConfig : 0;

            if (contConfig > 0)
            {
                string sqlConfig = "select top 1 * from configuracao_multiloja";
                DataTable dtConfig = db.Select(sqlConfig, false);
                if (dtConfig.Rows.Count > 0)
                {
                    // If tipo_banco_dados is 2, nothing runs. If the value does not parse,
                    // TryParse sets tipoBanco to 0, not 2, so the run goes on.
                    short tipoBanco = 2;
                    short.TryParse(dtConfig.Rows[0]["tipo_banco_dados"].ToString(), out tipoBanco);
                    if (tipoBanco == 2)
                    {
                        return;
                    }

                    bool atualizarBanco = true;
                    // An unparseable or empty value makes TryParse set false, so a null
                    // atualizar_banco_dados also stops the run.
                    bool.TryParse(dtConfig.Rows[0]["atualizar_banco_dados"].ToString(), out atualizarBanco);
                    if (atualizarBanco == false)
                    {
                        return;
                    }
                }
            }

            // This is the highest id recorded across all versions. Because id is the primary key,
            // script IDs must keep rising from one ScriptVersao to the next. For example, if ids
            // up to 40 are recorded, only IDs 41 and above run.
            string sql = string.Format("select top 1 id from {0} order by id desc", _sisTableName);
            var ret = db.ExecuteScalar(sql, false);

            // A null result means the table is empty, so every script runs in list order.
            if (ret == null)
            {
                foreach (var item in oList)
                {
                    GravarScript(item, connString, scriptVersao);
                }
            }
            else
            {
                int idUltimoScript = 0;
                // If the stored id is not numeric, no script runs.
                if (int.TryParse(ret.ToString(), out idUltimoScript))
                {
                    // Where keeps the list order, and the scripts are not sorted by ID.
                    foreach (var item in oList.Where(x => x.ID > idUltimoScript))
                    {
                        GravarScript(item, connString, scriptVersao);
                    }
                }
            }
        }

        private void GravarScript(ScriptMV item, string connString, ScriptVersao scriptVersao)
        {
            var db = BancoDadosFacoty.CriarBancoSQLServer(connString);
            try
            {
                string erroScript = string.Empty;
                bool sucessoScript = false;
                try
                {
                    db.FechaConexao();
                    db.BeginTransaction(IsolationLevel.ReadUncommitted);
                    db.ExecuteScript(item.SQL, true);
                    db.Commit();
                    sucessoScript = true;
                }
                catch (Exception ex)
                {
                    // A failed script is rolled back and its message, plus any inner message, is
                    // kept. The tracking row is still written with sucesso false, and since that
                    // id becomes the highest, the script is not retried on later runs.
                    db.Rollback();
                    erroScript = ex.Message;
                    if (ex.InnerException != null)
                    {
                        erroScript = erroScript + "InnerException: \n " + ex.InnerException.Message;
                    }

                    sucessoScript = false;
                }

                // A separate transaction records the row whether or not the script succeeded.
                db.BeginTransaction(IsolationLevel.ReadUncommitted);
                db.AddParam("id", DbType.Int32, item.ID);
                db.AddParam("versao", DbType.String, scriptVersao.Versao);
                db.AddParam("sql", DbType.String, item.SQL);
                db.AddParam("data", DbType.DateTime, DateTime.Now);
                db.AddParam("sucesso", DbType.Boolean, sucessoScript);
                db.AddParam("erro", DbType.String, erroScript);

                string sql = string.Format(sqlInsert_sis_atualizacao, _sisTableName);
                db.ExecuteNonQuery(sql, true);
                db.Commit();

                VersaoAtualSistema = scriptVersao.Versao;
            }
            catch (Exception ex)
            {
                // Errors here, such as a duplicate id in the insert, are logged and not rethrown,
                // so the constructor moves on to the next script.
                db.Rollback();
                string msg = string.Format("Erro script ID: {0}, Versão {1}", item.ID, scriptVersao.Versao);
                FileLog.GravarLog(ex, msg);
            }
        }

        /// <summary>
        /// Uses the caller's db. If no parametro row has this key, the update changes nothing, and
        /// errors are logged, not thrown.
        /// </summary>
        public void AtualizarVersaoSistemaServidor(IBancoDados db, string versaoAtual)
        {
            try
            {
                db.BeginTransaction(System.Data.IsolationLevel.ReadUncommitted);
                db.AddParam("versao", DbType.String, versaoAtual);
                string sql = "update parametro set valor = @versao where chave = 'versao_sistema_servidor'";

                db.ExecuteNonQuery(sql, true);
                db.Commit();
            }
            catch (Exception ex)
            {
                db.Rollback();
                string msg = string.Format("Erro atualização versão sistema no banco de dados. Versão {0}", versaoAtual);
                FileLog.GravarLog(ex, msg);
            }
        }
    }
}
