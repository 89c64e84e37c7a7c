/*
 * Runs SQL on SQL Server through one lazily created SqlConnection, as an IBancoDados. Each command
 * is built by CriarComando, which opens the connection, attaches any open transaction and consumes
 * the parameters queued by AddParam. FinalizarComando then disposes the command and closes the
 * connection unless a transaction is open. BeginTransaction keeps the connection open across
 * commands until Commit or Rollback, and both of these dispose the transaction, drop pending
 * parameters and close the connection. All calls share one connection, one transaction and one
 * parameter list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

namespace Lansazo.Framework.DBConnection
{
    /// <summary>
    /// IBancoDados para o SQL Server (System.Data.SqlClient)
    /// </summary>
    public class BancoDadosSQL : IBancoDados
    {
        private readonly string _stringConexao;
        private SqlConnection _conexao;
        private SqlTransaction _transacao;
        /// <summary>
        /// Parameters queued by AddParam for the next command only; CriarComando moves them onto
        /// that command and empties the list.
        /// </summary>
        private readonly List<SqlParameter> _parametros = new List<SqlParameter>();

        public BancoDadosSQL(string ipServidor, string nomeDatabase, string usuarioBancoDados, string senhaBancoDados,
            int portaBancoDados, bool usarPorta)
        {
            // Example: host "srv", port 1433 and usarPorta true give "Data Source=srv,1433"; with
            // usarPorta false no port is written.
            _stringConexao = string.Format("Data Source={0}{4};Initial Catalog={1};User Id={2};Password={3}",
                ipServidor, nomeDatabase, usuarioBancoDados, senhaBancoDados, usarPorta ? "," + portaBancoDados : "");
        }

        public BancoDadosSQL(string ipServidor, string nomeDatabase, int portaBancoDados, bool conexaoConfiavel)
        {
            // This form always writes the port. conexaoConfiavel true selects Windows
            // authentication (SSPI); false selects SQL authentication, with no user or password
            // written into the string.
            _stringConexao = string.Format("Data Source={0},{1};Initial Catalog={2};Integrated Security={3}",
                ipServidor, portaBancoDados, nomeDatabase, conexaoConfiavel ? "SSPI" : "False");
        }

        public BancoDadosSQL(string connString)
        {
            // The string is kept exactly as given, with no checks.
            _stringConexao = connString;
        }

        public string StringConexao
        {
            get { return _stringConexao; }
        }

        public bool InTransaction
        {
            // True from BeginTransaction until Commit or Rollback clears the field.
            get { return _transacao != null; }
        }

        private SqlConnection AbrirConexao()
        {
            // Created once and reused; after FechaConexao it is reopened below, because a closed
            // SqlConnection can be opened again.
            if (_conexao == null)
                _conexao = new SqlConnection(_stringConexao);

            if (_conexao.State != ConnectionState.Open)
                _conexao.Open();

            return _conexao;
        }

        private SqlCommand CriarComando(string sql, bool usarTransacao)
        {
            // Com transação aberta o comando entra nela: o SqlClient não aceita outro na mesma conexão
            var cmd = new SqlCommand(sql, AbrirConexao());
            cmd.Transaction = _transacao;

            // Parameters attach here, so AddParam calls must come before the Execute or Select
            // they belong to; the next command then starts with an empty list.
            cmd.Parameters.AddRange(_parametros.ToArray());
            _parametros.Clear();

            return cmd;
        }

        // Fora de transação a conexão é fechada ao fim de cada comando
        private void FinalizarComando(SqlCommand cmd)
        {
            // A SqlParameter can belong to only one command's collection, so clearing the
            // collection releases the parameters before the command is disposed.
            cmd.Parameters.Clear();
            cmd.Dispose();
            if (_transacao == null)
                FechaConexao();
        }

        public object ExecuteScalar(string sql, bool usarTransacao)
        {
            var cmd = CriarComando(sql, usarTransacao);
            try
            {
                return cmd.ExecuteScalar();
            }
            finally
            {
                FinalizarComando(cmd);
            }
        }

        public int ExecuteNonQuery(string sql, bool usarTransacao)
        {
            var cmd = CriarComando(sql, usarTransacao);
            try
            {
                return cmd.ExecuteNonQuery();
            }
            finally
            {
                FinalizarComando(cmd);
            }
        }

        public void ExecuteScript(string sql, bool usarTransacao)
        {
            // Splits on lines that hold only GO, in any case, with optional spaces around it; GO
            // inside a line, or followed by a count as in "GO 5", is not a separator.
            var lotes = Regex.Split(sql, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
            foreach (var lote in lotes)
            {
                // Blank batches, such as the one after a trailing GO, are skipped. Each batch is a
                // separate ExecuteNonQuery, so parameters queued before the call go only to the
                // first batch. An error stops the loop, and the earlier batches have already run.
                if (lote.Trim().Length > 0)
                    ExecuteNonQuery(lote, usarTransacao);
            }
        }

        public DataTable Select(string sql, bool usarTransacao)
        {
            var cmd = CriarComando(sql, usarTransacao);
            try
            {
                var tabela = new DataTable();
                // Fill leaves the connection as it found it; here the connection is already open,
                // so FinalizarComando still decides whether it closes.
                new SqlDataAdapter(cmd).Fill(tabela);
                return tabela;
            }
            finally
            {
                FinalizarComando(cmd);
            }
        }

        public void BeginTransaction(IsolationLevel nivelIsolamento)
        {
            // Opens the connection if needed and keeps it open, since FinalizarComando skips
            // closing while _transacao is set.
            _transacao = AbrirConexao().BeginTransaction(nivelIsolamento);
        }

        public void Commit()
        {
            // With no transaction open, Commit only drops queued parameters and closes the
            // connection.
            if (_transacao != null)
                _transacao.Commit();

            FecharTransacao();
        }

        public void Rollback()
        {
            // A transaction whose Connection is null is no longer usable, having been committed,
            // rolled back or ended by the server, and Rollback on it would throw.
            if (_transacao != null && _transacao.Connection != null)
                _transacao.Rollback();

            FecharTransacao();
        }

        private void FecharTransacao()
        {
            if (_transacao != null)
                _transacao.Dispose();

            _transacao = null;
            // Parameters that were queued but never used are dropped here, so none reach the next
            // command.
            _parametros.Clear();
            FechaConexao();
        }

        public void FechaConexao()
        {
            // Repeated calls do nothing once the connection is closed; the object is kept so that
            // AbrirConexao can reopen it.
            if (_conexao != null && _conexao.State != ConnectionState.Closed)
                _conexao.Close();
        }

        public void AddParam(string nome, DbType tipo, object valor)
        {
            // A missing @ is added, so "id" becomes "@id"; null becomes DBNull.Value, which
            // SqlClient needs in order to send SQL NULL.
            var parametro = new SqlParameter(nome.StartsWith("@") ? nome : "@" + nome, valor ?? DBNull.Value);
            // Setting DbType after construction replaces the type inferred from the value.
            parametro.DbType = tipo;
            _parametros.Add(parametro);
        }
    }
}
