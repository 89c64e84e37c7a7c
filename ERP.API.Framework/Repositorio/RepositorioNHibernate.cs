/*
 * Implements the repository operations on NHibernate. Writes run inside a transaction on the
 * thread's current session, and reads return NHibernate LINQ queries or entities loaded by Get.
 * DataHoraServidorHelper reads the clock of the database server. Most methods work on the session
 * from the base class's RepositorioSession, so on one thread they share its first-level cache;
 * Inserir is the exception and uses a separate stateless session. NovaSessao, SalvaSemCache and
 * LimparCache close the session but leave it bound, and the next RepositorioSession access
 * replaces it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ERP.API.Dominio;
using ERP.API.Framework.Erros;
using ERP.API.Framework.Repositorio.Config;
using ERP.API.Framework.Util;
using NHibernate;
using NHibernate.Linq;
using FileLog = LorbeDex.FileLogPelvotia;

namespace ERP.API.Framework.Repositorio
{
    public class RepositorioNHibernate<T> : Repositorio<T> where T : class, IEntidade
    {
        /// <summary>
        /// Flushes pending changes and then closes the thread's session; the next access through
        /// RepositorioSession opens a new one.
        /// </summary>
        public override void NovaSessao()
        {
            var session = RepositorioSession;
            session.Flush();
            session.Close();
        }

        public override void Flush()
        {
            RepositorioSession.Flush();
        }

        /// <summary>
        /// SaveOrUpdate inserts or updates depending on whether NHibernate sees the entity as new,
        /// and the explicit Flush sends the SQL before Commit. Any failure rolls back, is logged
        /// and rethrown. The session stays open afterwards and still tracks the entity.
        /// </summary>
        public override T Salva(T entity)
        {
            var session = RepositorioSession;
            using (var transaction = session.BeginTransaction())
            {
                try
                {
                    session.SaveOrUpdate(entity);
                    session.Flush();
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    FileLog.GravarLog(ex, "Salva");
                    throw;
                }
            }

            return entity;
        }

        /// <summary>
        /// Same sequence as Salva, for an entity of any mapped type.
        /// </summary>
        public override T0 Salva<T0>(T0 entity)
        {
            var session = RepositorioSession;
            using (var transaction = session.BeginTransaction())
            {
                try
                {
                    session.SaveOrUpdate(entity);
                    session.Flush();
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    FileLog.GravarLog(ex, "Salva");
                    throw;
                }
            }

            return entity;
        }

        /// <summary>
        /// Disposes the thread's current session after saving, and the finally block clears and
        /// closes it even on failure, so the entity is no longer tracked. The closed session stays
        /// bound until RepositorioSession next replaces it.
        /// </summary>
        public override T SalvaSemCache(T entity)
        {
            using (var session = RepositorioSession)
            {
                using (var transaction = session.BeginTransaction())
                {
                    try
                    {
                        session.SaveOrUpdate(entity);
                        session.Flush();
                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        FileLog.GravarLog(ex, "SalvaSemCache");
                        throw;
                    }
                    finally
                    {
                        session.Clear();
                        session.Close();
                    }
                }
            }

            return entity;
        }

        /// <summary>
        /// Uses a stateless session outside the thread's current session and its cache: Insert
        /// issues an INSERT, nothing is cascaded, and the entity is not tracked afterwards.
        /// </summary>
        public override T Inserir(T entity)
        {
            using (var session = SessionFactory.OpenStatelessSession())
            {
                using (var transaction = session.BeginTransaction())
                {
                    try
                    {
                        session.Insert(entity);
                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        FileLog.GravarLog(ex, "Inserir");
                        throw;
                    }
                    finally
                    {
                        session.Close();
                    }
                }
            }

            return entity;
        }

        /// <summary>
        /// There is no explicit Flush; under NHibernate's default flush mode, Commit sends the
        /// pending DELETE.
        /// </summary>
        public override void Exclui(T entity)
        {
            var session = RepositorioSession;
            using (var transaction = session.BeginTransaction())
            {
                try
                {
                    session.Delete(entity);
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    FileLog.GravarLog(ex, "Excluir");
                    throw;
                }
            }
        }

        public override void Exclui<T0>(T0 entity)
        {
            var session = RepositorioSession;
            using (var transaction = session.BeginTransaction())
            {
                try
                {
                    session.Delete(entity);
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    FileLog.GravarLog(ex, "Excluir");
                    throw;
                }
            }
        }

        /// <summary>
        /// Refresh re-reads the entity's state from the database and overwrites changes made to it
        /// in memory; nothing is written.
        /// </summary>
        public override void Atualizar(T entity)
        {
            RepositorioSession.Refresh(entity);
        }

        public override void Atualizar<T0>(T0 entity)
        {
            RepositorioSession.Refresh(entity);
        }

        /// <summary>
        /// Get returns null when no row has this id. The overloads differ only in the CLR type of
        /// the identifier, which has to match the entity's mapped id type.
        /// </summary>
        public override T Retorna(string id)
        {
            return (T)RepositorioSession.Get<T>(id);
        }

        public override T0 Retorna<T0>(string id)
        {
            return (T0)RepositorioSession.Get<T0>(id);
        }

        public override T Retorna(int id)
        {
            return (T)RepositorioSession.Get<T>(id);
        }

        public override T0 Retorna<T0>(int id)
        {
            return (T0)RepositorioSession.Get<T0>(id);
        }

        public override T Retorna(short id)
        {
            return (T)RepositorioSession.Get<T>(id);
        }

        public override T0 Retorna<T0>(short id)
        {
            return (T0)RepositorioSession.Get<T0>(id);
        }

        public override T Retorna(Decimal id)
        {
            return (T)RepositorioSession.Get<T>(id);
        }

        public override T0 Retorna<T0>(Decimal id)
        {
            return (T0)RepositorioSession.Get<T0>(id);
        }

        public override T Retorna(DateTime id)
        {
            return (T)RepositorioSession.Get<T>(id);
        }

        public override T0 Retorna<T0>(DateTime id)
        {
            return (T0)RepositorioSession.Get<T0>(id);
        }

        public override T Retorna(Guid id)
        {
            return (T)RepositorioSession.Get<T>(id);
        }

        public override T0 Retorna<T0>(Guid id)
        {
            return (T0)RepositorioSession.Get<T0>(id);
        }

        /// <summary>
        /// Returns a query that has not run yet; it runs when enumerated and needs the session that
        /// created it to still be open at that point.
        /// </summary>
        public override IQueryable<T> RetornaTodos()
        {
            return RepositorioSession.Query<T>().Select(t => t);
        }

        public override IQueryable<T0> RetornaTodos<T0>()
        {
            return RepositorioSession.Query<T0>().Select(t => t);
        }

        /// <summary>
        /// A null ordering falls back to the unordered query.
        /// </summary>
        public override IQueryable<T> RetornaTodos(Expression<Func<T, object>> ordenarPor)
        {
            if (ordenarPor == null)
            {
                return RetornaTodos();
            }

            return RepositorioSession.Query<T>().OrderBy(ordenarPor);
        }

        public override IQueryable<T0> RetornaTodos<T0>(Expression<Func<T0, object>> ordenarPor)
        {
            if (ordenarPor == null)
            {
                return RetornaTodos<T0>();
            }

            return RepositorioSession.Query<T0>().OrderBy(ordenarPor);
        }

        /// <summary>
        /// Clears the session's first-level cache, discarding changes that were not flushed, and
        /// closes the session; the next RepositorioSession access opens a fresh one.
        /// </summary>
        public override void LimparCache()
        {
            var session = RepositorioSession;
            session.Clear();
            session.Close();
        }

        public override IQueryable<T> Consulta(Expression<Func<T, bool>> where)
        {
            return RepositorioSession.Query<T>().Where(@where);
        }

        public override IQueryable<T0> Consulta<T0>(Expression<Func<T0, bool>> where)
        {
            return RepositorioSession.Query<T0>().Where(where);
        }

        public override IQueryOver<T> ConsultaQueryOver()
        {
            return RepositorioSession.QueryOver<T>();
        }

        public override IQueryable<T> Consulta()
        {
            return RepositorioSession.Query<T>();
        }

        public override IQueryable<T0> Consulta<T0>()
        {
            return RepositorioSession.Query<T0>();
        }

        public override IQueryable<T> Consulta(Expression<Func<T, bool>> where, Expression<Func<T, string>> ordenarPor)
        {
            if (ordenarPor == null)
            {
                return Consulta(where);
            }
            // Unlike the other Consulta overloads, this one runs the criteria query at once,
            // loading every row of the entity's table, and then applies the filter and the
            // ordering in memory through LINQ to Objects.
            return RepositorioSession.CreateCriteria(typeof(T)).List<T>().AsQueryable().Where(where).OrderBy(ordenarPor);
        }

        public override IQueryable<T0> Consulta<T0>(Expression<Func<T0, bool>> where, Expression<Func<T0, string>> ordenarPor)
        {
            if (ordenarPor == null)
            {
                return Consulta<T0>(where);
            }
            return RepositorioSession.CreateCriteria(typeof(T0)).List<T0>().AsQueryable().Where(where).OrderBy(ordenarPor);
        }

        /// <summary>
        /// Pages with page numbers starting at 1, defaulting to page 1 and 25 rows. When a page
        /// past the end comes back empty, it steps back one page at a time and writes the page
        /// actually returned into pagina. With 25 rows per page and 60 rows in all, pagina 5 (skip
        /// 100) and pagina 4 (skip 75) are empty and page 3 (skip 50) returns 10 rows, so pagina
        /// becomes 3.
        /// </summary>
        public IList<T> Consulta(IQueryOver<T> query, int numRegistros, ref int pagina)
        {
            pagina = pagina > 0 ? pagina : 1;
            numRegistros = numRegistros > 0 ? numRegistros : 25;
            // Skip and Take set the offset and limit on the query object itself, so each retry
            // reuses the same query with new values.
            query.Skip(((int)pagina - 1) * numRegistros);

            query.Take(numRegistros);

            var lista = query.List<T>();

            if (lista.Count == 0 && pagina > 1)
            {
                pagina--;
                return Consulta(query, numRegistros, ref pagina);
            }

            return lista;
        }

        /// <summary>
        /// Generic twin of the paging overload above, with the same defaults and the same step-back
        /// behaviour.
        /// </summary>
        public IList<T0> Consulta<T0>(IQueryOver<T0> query, int numRegistros, ref int pagina)
        {
            pagina = pagina > 0 ? pagina : 1;
            numRegistros = numRegistros > 0 ? numRegistros : 25;
            query.Skip(((int)pagina - 1) * numRegistros);

            query.Take(numRegistros);

            var lista = query.List<T0>();

            if (lista.Count == 0 && pagina > 1)
            {
                pagina--;
                return Consulta<T0>(query, numRegistros, ref pagina);
            }

            return lista;
        }

        /// <summary>
        /// ExecuteUpdate runs the SQL text as given and returns the affected row count reported by
        /// the database.
        /// </summary>
        public override int ExecuteNoQuery(string sql)
        {
            return RepositorioSession.CreateSQLQuery(sql).ExecuteUpdate();
        }

        /// <summary>
        /// Returns the query without running it, so the caller can add parameters or choose List,
        /// UniqueResult or ExecuteUpdate.
        /// </summary>
        public override ISQLQuery ExecutarSql(string sql)
        {
            return RepositorioSession.CreateSQLQuery(sql);
        }
    }
    /// <summary>
    /// Reads the database server's clock with a query when the active connection is SQL Server
    /// (type 1). With no active connection or an unknown type, it returns the application machine's
    /// clock.
    /// </summary>
    public class DataHoraServidorHelper
    {
        public static DateTime ConsultarDataHoraServidor_SemHoras()
        {
            DateTime dataHora = DateTime.MinValue;
            var conexaoModel = Conexao.ConexaoHelper.RetornaConexaoAtiva();

            if (conexaoModel == null)
            {
                return DateTime.Now;
            }

            switch (conexaoModel.TipoDeBanco)
            {
                case 1:
                    dataHora = DataHora_SqlServer();
                    break;
                case 2:
                    dataHora = DataHora_Oracle();
                    break;
                case 3:
                    dataHora = DataHora_MySql();
                    break;
                case 4:
                    dataHora = DataHora_Postgres();
                    break;
                case 5:
                    dataHora = DataHora_Firebird();
                    break;
                default:
                    dataHora = DateTime.Now;
                    break;
            }

            // Drops the time of day: 14:35:10 becomes 00:00:00 of the same day, with DateTimeKind
            // Unspecified.
            return new DateTime(dataHora.Year, dataHora.Month, dataHora.Day, 0, 0, 0);
        }
        public static DateTime ConsultarDataHoraServidor()
        {
            var conexaoModel = Conexao.ConexaoHelper.RetornaConexaoAtiva();
            if (conexaoModel == null)
            {
                return DateTime.Now;
            }

            switch (conexaoModel.TipoDeBanco)
            {
                case 1:
                    return DataHora_SqlServer();
                case 2:
                    return DataHora_Oracle();
                case 3:
                    return DataHora_MySql();
                case 4:
                    return DataHora_Postgres();
                case 5:
                    return DataHora_Firebird();
                default:
                    return DateTime.Now;
            }
        }

        private static DateTime DataHora_SqlServer()
        {
            // Opens its own short-lived session from the singleton factory instead of using the
            // thread's current session, and disposes it after the query.
            var sf = ConfigSingleton.GetInstancia().SessionFactory;
            string sql = "SELECT getdate()";
            using (var session = sf.OpenSession())
                return session.CreateSQLQuery(sql).UniqueResult<DateTime>();
        }

        private static DateTime DataHora_Oracle()
        {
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
