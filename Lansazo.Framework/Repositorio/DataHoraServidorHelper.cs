/*
 * Reads the current date and time for the active connection's database type, found through
 * ConexaoHelper.RetornaConexaoAtiva. Only SQL Server is actually queried, with SELECT getdate() on
 * a short-lived session from the ConfigSingleton factory. Every other type, Sqlite, unknown values
 * and a null connection fall back to this machine's local clock.
 */
using System;
using NHibernate;
using Lansazo.Framework.Repositorio.Config;
using Lansazo.Framework.Conexao;

namespace Lansazo.Framework.Repositorio
{
    public class DataHoraServidorHelper
    {
        /// <summary>
        /// Retorna dia, mês e ano do Servidor de Banco de dados, sem hora
        /// </summary>
        public static DateTime ConsultarDataHoraServidor_SemHoras()
        {
            DateTime dtHoraServidor = DateTime.MinValue;
            Xml_Conexao cnx = ConexaoHelper.RetornaConexaoAtiva();
            // With no active connection this returns DateTime.Now before the truncation below, so
            // in this case the result keeps its time of day.
            if (cnx == null) 
                return DateTime.Now;

            switch (cnx.TipoDeBanco)
            {
                case Domain.Enumeracoes.Enumeradores.TipoDeBanco.SqlServer:
                    dtHoraServidor = DataHora_SqlServer();
                    break;
                case Domain.Enumeracoes.Enumeradores.TipoDeBanco.Oracle:
                    dtHoraServidor = DataHora_Oracle();
                    break;
                case Domain.Enumeracoes.Enumeradores.TipoDeBanco.Mysql:
                    dtHoraServidor = DataHora_MySql();
                    break;
                case Domain.Enumeracoes.Enumeradores.TipoDeBanco.Postgres:
                    dtHoraServidor = DataHora_Postgres();
                    break;
                case Domain.Enumeracoes.Enumeradores.TipoDeBanco.Firebird:
                    dtHoraServidor = DataHora_Firebird();
                    break;
                case Domain.Enumeracoes.Enumeradores.TipoDeBanco.Sqlite:
                default:
                    dtHoraServidor = DateTime.Now;
                    break;
            }

            // Drops the time part: a value of 14:35:10 becomes 00:00:00 on the same day, with Kind
            // left Unspecified.
            return new DateTime(dtHoraServidor.Year, dtHoraServidor.Month, dtHoraServidor.Day, 0, 0, 0);
        }

        /// <summary>
        /// Retorna dia, mês, ano e Hora do Servidor do Banco de dados
        /// </summary>
        public static DateTime ConsultarDataHoraServidor()
        {
            Xml_Conexao cnx = ConexaoHelper.RetornaConexaoAtiva();
            if (cnx == null)
                return DateTime.Now;
            
            // Same dispatch as above, but the value is returned with its time of day intact.
            switch (cnx.TipoDeBanco)
            {
                case Domain.Enumeracoes.Enumeradores.TipoDeBanco.SqlServer:
                    return DataHora_SqlServer();
                case Domain.Enumeracoes.Enumeradores.TipoDeBanco.Oracle:
                    return DataHora_Oracle();
                case Domain.Enumeracoes.Enumeradores.TipoDeBanco.Mysql:
                    return DataHora_MySql();
                case Domain.Enumeracoes.Enumeradores.TipoDeBanco.Postgres:
                    return DataHora_Postgres();
                case Domain.Enumeracoes.Enumeradores.TipoDeBanco.Firebird:
                    return DataHora_Firebird();
                case Domain.Enumeracoes.Enumeradores.TipoDeBanco.Sqlite:
                default:
                    return DateTime.Now;
            }
        }


        private static DateTime DataHora_SqlServer()
        {
            // Opens and disposes its own session instead of the thread-bound one used by
            // Repositorio, so the query leaves that session and its cache untouched. The first
            // call here can trigger building the session factory.
            ISessionFactory sessionFactory = ConfigSingleton.GetInstancia().SessionFactory;
            var sql = "SELECT getdate()";
            using (ISession session = sessionFactory.OpenSession())
                return session.CreateSQLQuery(sql).UniqueResult<DateTime>();
        }

        private static DateTime DataHora_Oracle()
        {
            // Returns the local clock, not the database server's, as do the MySQL, Postgres and
            // Firebird helpers below.
            return DateTime.Now;
        }
        private static DateTime DataHora_MySql()
        {
            return DateTime.Now;
        }

        private static DateTime DataHora_Postgres()
        {
            return DateTime.Now;
        }

        private static DateTime DataHora_Firebird()
        {
            return DateTime.Now;
        }
    }
}
