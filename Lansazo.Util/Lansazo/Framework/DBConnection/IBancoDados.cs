using System.Data;

namespace Lansazo.Framework.DBConnection
{
    /// <summary>
    /// Acesso ADO direto ao banco de dados (comandos, transação e parâmetros)
    /// </summary>
    public interface IBancoDados
    {
        string StringConexao { get; }

        /// <summary>
        /// True between BeginTransaction and Commit or Rollback.
        /// </summary>
        bool InTransaction { get; }

        object ExecuteScalar(string sql, bool usarTransacao);

        int ExecuteNonQuery(string sql, bool usarTransacao);

        /// <summary>
        /// Executa um script com vários lotes separados por linhas "GO"
        /// </summary>
        void ExecuteScript(string sql, bool usarTransacao);

        DataTable Select(string sql, bool usarTransacao);

        void BeginTransaction(IsolationLevel nivelIsolamento);

        void Commit();

        void Rollback();

        void FechaConexao();

        /// <summary>
        /// Queued parameters are consumed by the next command executed and then cleared.
        /// </summary>
        void AddParam(string nome, DbType tipo, object valor);
    }
}
