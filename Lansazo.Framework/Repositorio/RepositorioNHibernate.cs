/*
 * Implements the repository for entity T over NHibernate, with T2 overloads that work on any
 * mapped type. Every member except Inserir goes through RepositorioSession, the thread-bound
 * session, which is rebound whenever it has been closed. NovaSessao, SalvaSemCache and LimparCache
 * close it, so the next call starts with a fresh, empty session. Writes run in a transaction that
 * is rolled back and rethrown on error. The IQueryable results are deferred and run only when
 * enumerated, so the session must still be open at that point.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Linq;
using NHibernate.Transform;
using Lansazo.Framework.Util;
using FileLog = LorbeDex.FileLogPelvotia;

namespace Lansazo.Framework.Repositorio
{
    public class RepositorioNHibernate<T> : Repositorio<T> where T : class, IEntidade
    {
        public override void NovaSessao()
        {
            // Flushes pending changes before closing so they reach the database. Closing leaves
            // the session bound but not open, so the next RepositorioSession access unbinds it and
            // binds a new one.
            ISession session = RepositorioSession;
            session.Flush();
            session.Close();
        }

        public override void Flush()
        {
             RepositorioSession.Flush();
        }

        public override T Salva(T entity)
        {

            // The thread-bound session stays open afterwards, so the saved entity remains in its
            // first-level cache for later Retorna calls.
            ISession session = this.RepositorioSession;
            using (var transaction = session.BeginTransaction())
            {
                try
                {
                    // SaveOrUpdate inserts when NHibernate judges the entity transient from its
                    // mapped identifier, and updates it otherwise.
                    session.SaveOrUpdate(entity);
                    session.Flush();
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    FileLog.GravarLog(ex, "Salva");
                    // throw; keeps the original stack trace after the rollback and logging, and no
                    // entity is returned.
                    throw;
                }
            }
            return entity;

        }

        public override T2 Salva<T2>(T2 entity)
        {

            ISession session = this.RepositorioSession;
            using (var transaction = session.BeginTransaction())
            {
                try
                {
                    // Same steps as Salva(T), for an entity of any mapped type T2.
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

        public override T SalvaSemCache(T entity)
        {
            // The finally block clears and closes the thread-bound session, and the using then
            // disposes it, so nothing saved here stays cached. The session is still bound but no
            // longer open, so the next RepositorioSession access binds a new one.
            using (var session = this.RepositorioSession)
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

        public override T Inserir(T entity)
        {
            // This stateless session is opened apart from the thread-bound one and keeps no
            // first-level cache. The inserted entity is therefore not attached to
            // RepositorioSession, and a later Get there loads it from the database.
            using (IStatelessSession session = this.SessionFactory.OpenStatelessSession())
            {
                using (var transaction = session.BeginTransaction())
                {
                    try
                    {
                        // Insert always issues an INSERT; unlike Salva, it never chooses an update
                        // for an existing row.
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

        public override void Exclui(T entity)
        {
            ISession session = this.RepositorioSession;
            using (var transaction = session.BeginTransaction())
            {
                try
                {
                    // There is no explicit Flush here; the DELETE is sent when Commit flushes the
                    // session.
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

        public override void Exclui<T2>(T2 entity)
        {
            ISession session = RepositorioSession;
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

        public override void Atualizar(T entity)
        {
            // Refresh reloads the entity's state from the database, overwriting any unsaved
            // changes made to it in memory.
            RepositorioSession.Refresh(entity);
        }

        public override void Atualizar<T2>(T2 entity)
        {
            RepositorioSession.Refresh(entity);
        }

        public override T Retorna(string id)
        {
            // Get checks the session cache first, then the database, and returns null when no row
            // has this id.
            return RepositorioSession.Get<T>(id);
        }

        public override T2 Retorna<T2>(string id)
        {
            return RepositorioSession.Get<T2>(id);
        }

        public override T Retorna(int id)
        {
            return RepositorioSession.Get<T>(id);
        }

        public override T2 Retorna<T2>(int id)
        {
            return RepositorioSession.Get<T2>(id);
        }

        public override T Retorna(short id)
        {
            return RepositorioSession.Get<T>(id);
        }

        public override T2 Retorna<T2>(short id)
        {
            return RepositorioSession.Get<T2>(id);
        }

        public override T Retorna(decimal id)
        {
            return RepositorioSession.Get<T>(id);
        }

        public override T2 Retorna<T2>(decimal id)
        {
            return RepositorioSession.Get<T2>(id);
        }

        public override T Retorna(DateTime id)
        {
            return RepositorioSession.Get<T>(id);
        }

        public override T2 Retorna<T2>(DateTime id)
        {
            return RepositorioSession.Get<T2>(id);
        }

        public override T Retorna(Guid id)
        {
            return RepositorioSession.Get<T>(id);
        }

        public override T2 Retorna<T2>(Guid id)
        {
            return RepositorioSession.Get<T2>(id);
        }

        public override IQueryable<T> RetornaTodos()
        {
            return RepositorioSession.Query<T>().Select(t => t);
        }

        public override IQueryable<T2> RetornaTodos<T2>()
        {
            return RepositorioSession.Query<T2>().Select(t => t);
        }

        public override IQueryable<T> RetornaTodos(Expression<Func<T, object>> ordenarPor)
        {
            // A null ordering falls back to the unordered query instead of passing null to
            // OrderBy.
            if (ordenarPor == null)
                return RetornaTodos();

            return RepositorioSession.Query<T>().OrderBy(ordenarPor);
        }

        public override IQueryable<T2> RetornaTodos<T2>(Expression<Func<T2, object>> ordenarPor)
        {
            if (ordenarPor == null)
                return RetornaTodos<T2>();

            return RepositorioSession.Query<T2>().OrderBy(ordenarPor);
        }

        public override void LimparCache()
        {
            // Each access to RepositorioSession returns the same bound, open session here. Clear
            // empties its cache, Close then ends it, and the next access rebinds a new session.
            RepositorioSession.Clear();
            RepositorioSession.Close();
        }

        public override IQueryable<T> Consulta(Expression<Func<T, bool>> where)
        {
            return RepositorioSession.Query<T>().Where(where);
        }

        public override IQueryable<T2> Consulta<T2>(Expression<Func<T2, bool>> where)
        {
            return RepositorioSession.Query<T2>().Where(where);
        }

        /// <summary>
        /// Query Unsafe
        /// </summary>
        public override IQueryOver<T> ConsultaQueryOver()
        {
            // The returned QueryOver can be passed to Consulta(query, numRegistros, ref pagina)
            // for paging.
            return RepositorioSession.QueryOver<T>();
        }

        public override IQueryable<T> Consulta()
        {
            return RepositorioSession.Query<T>();
        }

        public override IQueryable<T2> Consulta<T2>()
        {
            return RepositorioSession.Query<T2>();
        }

        public override IQueryable<T> Consulta(Expression<Func<T, bool>> where, Expression<Func<T, string>> ordenarPor)
        {
            if (ordenarPor == null)
                return Consulta(where);

            // Unlike the one-argument overload, this lists every row of T through Criteria first,
            // then filters and orders the loaded list with LINQ to Objects. The where clause and
            // the ordering are therefore not turned into SQL.
            return RepositorioSession.CreateCriteria(typeof(T)).List<T>().AsQueryable().Where(where).OrderBy(ordenarPor);
        }

        public override IQueryable<T2> Consulta<T2>(Expression<Func<T2, bool>> where, Expression<Func<T2, string>> ordenarPor)
        {
            if (ordenarPor == null)
                return Consulta<T2>(where);

            return RepositorioSession.CreateCriteria(typeof(T2)).List<T2>().AsQueryable().Where(where).OrderBy(ordenarPor);
        }

        public IList<T> Consulta(IQueryOver<T> query, int numRegistros, ref int pagina)
        {
            // A page below 1 becomes 1, and a page size of zero or less becomes 25.
            pagina = pagina > 0 ? pagina : 1;
            numRegistros = numRegistros > 0 ? numRegistros : 25;

            // Skip and Take set the first and maximum results on the passed query object itself;
            // for page 3 with size 25, this skips 50 rows and takes 25.
            query.Skip((pagina - 1) * numRegistros);

            query.Take(numRegistros);

            var lista = query.List();

            // Past the last page, this steps back one page and retries until rows come back or
            // page 1 is reached, reporting the page used through pagina. With 60 rows, size 25 and
            // page 5, pages 5 and 4 come back empty, and page 3 returns the last 10 rows.
            if (lista.Count == 0 && pagina > 1)
            {
                pagina = pagina - 1;
                return Consulta(query, numRegistros, ref pagina);
            }

            return lista;
        }

        public IList<T2> Consulta<T2>(IQueryOver<T2> query, int numRegistros, ref int pagina)
        {
            // Same paging and step-back rules as the overload above, for any mapped type T2.
            pagina = pagina > 0 ? pagina : 1;
            numRegistros = numRegistros > 0 ? numRegistros : 25;

            query.Skip((pagina - 1) * numRegistros);

            query.Take(numRegistros);

            var lista = query.List();

            if (lista.Count == 0 && pagina > 1)
            {
                pagina = pagina - 1;
                return Consulta<T2>(query, numRegistros, ref pagina);
            }

            return lista;
        }

        public override int ExecuteNoQuery(string sql)
        {
            // Runs the raw SQL on the thread-bound session and returns the affected row count; no
            // transaction is started here.
            return RepositorioSession.CreateSQLQuery(sql).ExecuteUpdate();
        }

        public override ISQLQuery ExecutarSql(string sql)
        {
            // Returns the query unexecuted, so the caller sets its parameters and runs it on the
            // thread-bound session.
            return RepositorioSession.CreateSQLQuery(sql);
        }   
    }
}
