/*
 * Defines the NHibernate repository base, which gets the shared session factory through
 * ConfigSingleton and keeps one current session per thread, plus a factory that hands out the
 * concrete NHibernate repository. Derived repositories reach the database through
 * RepositorioSession. That property opens and binds a session on first use and replaces it once it
 * has been closed, so a derived method that closes the session only makes the next access start a
 * fresh one.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using ERP.API.Dominio;
using ERP.API.Framework.Repositorio.Config;
using ERP.API.Framework.Util;
using NHibernate;
using NHibernate.Context;
using FileLog = LorbeDex.FileLogPelvotia;

namespace ERP.API.Framework.Repositorio
{
    public abstract class Repositorio<T> : IRepositorio<T> where T : IEntidade
    {
        private NHibernate.ISessionFactory _sessionFactory;
        private NHibernate.ISession _session;
        /// <summary>
        /// Read from the singleton once per repository object and then cached, so repositories
        /// created earlier do not see a factory the singleton rebuilds later.
        /// </summary>
        public NHibernate.ISessionFactory SessionFactory
        {
            get
            {
                if (_sessionFactory == null)
                {
                    _sessionFactory = ConfigSingleton.GetInstancia().SessionFactory;
                }

                return _sessionFactory;
            }
        }

        public NHibernate.ISession RepositorioSession
        {
            get
            {
                try
                {
                    // CurrentSessionContext keys the bound session by factory, so all repositories
                    // that share this factory on the same thread share one session.
                    if (!CurrentSessionContext.HasBind(SessionFactory))
                    {
                        CurrentSessionContext.Bind(SessionFactory.OpenSession());
                    }

                    // A session closed elsewhere, for example by LimparCache or SalvaSemCache,
                    // stays bound, so it is unbound here and a new one is opened in its place.
                    if (!SessionFactory.GetCurrentSession().IsOpen)
                    {
                        CurrentSessionContext.Unbind(SessionFactory);
                        CurrentSessionContext.Bind(SessionFactory.OpenSession());
                    }
                }
                catch (Exception ex)
                {
                    FileLog.GravarLog(ex, "RepositorioSession.get");
                    // Errors are logged and not rethrown; callers receive null instead of a
                    // session.
                    return null;
                }

                return SessionFactory.GetCurrentSession();
            }
        }

        public void DisposeCurrentSession()
        {
            try
            {
                if (SessionFactory != null)
                {
                    // Unbind returns the session that was bound, or null when none was, so a
                    // second call finds nothing to close.
                    NHibernate.ISession session = CurrentSessionContext.Unbind(SessionFactory);
                    if (session != null)
                    {
                        session.Close();
                        session.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                FileLog.GravarLog(ex, "DisposeCurrentSession()");
            }
        }

        /// <summary>
        /// Each member below is implemented by RepositorioNHibernate, the only type
        /// RepositorioFactory creates.
        /// </summary>
        public abstract void NovaSessao();

        public abstract void Flush();

        public abstract T Salva(T entity);

        public abstract T0 Salva<T0>(T0 entity);

        public abstract T SalvaSemCache(T entity);

        public abstract T Inserir(T entity);

        public abstract void Exclui(T entity);

        public abstract void Exclui<T0>(T0 entity);

        public abstract void Atualizar(T entity);

        public abstract void Atualizar<T0>(T0 entity);

        public abstract T Retorna(string id);

        public abstract T0 Retorna<T0>(string id);

        public abstract T Retorna(int id);

        public abstract T0 Retorna<T0>(int id);

        public abstract T Retorna(short id);

        public abstract T0 Retorna<T0>(short id);

        public abstract T Retorna(decimal id);

        public abstract T0 Retorna<T0>(decimal id);

        public abstract T Retorna(DateTime id);

        public abstract T0 Retorna<T0>(DateTime id);

        public abstract T Retorna(Guid id);

        public abstract T0 Retorna<T0>(Guid id);

        public abstract IQueryable<T> RetornaTodos();

        public abstract IQueryable<T0> RetornaTodos<T0>();

        public abstract IQueryable<T> RetornaTodos(Expression<Func<T, object>> ordenarPor);

        public abstract IQueryable<T0> RetornaTodos<T0>(Expression<Func<T0, object>> ordenarPor);

        public abstract void LimparCache();

        public abstract IQueryOver<T> ConsultaQueryOver();

        public abstract IQueryable<T> Consulta(Expression<Func<T, bool>> where);

        public abstract IQueryable<T0> Consulta<T0>(Expression<Func<T0, bool>> where);

        public abstract IQueryable<T> Consulta();

        public abstract IQueryable<T0> Consulta<T0>();

        public abstract IQueryable<T> Consulta(Expression<Func<T, bool>> where, Expression<Func<T, string>> ordenarPor);

        public abstract IQueryable<T0> Consulta<T0>(Expression<Func<T0, bool>> where, Expression<Func<T0, string>> ordenarPor);

        public abstract int ExecuteNoQuery(string sql);

        public abstract ISQLQuery ExecutarSql(string sql);
    }

    public static class RepositorioFactory<T> where T : class, IEntidade
    {
        /// <summary>
        /// Returns the concrete NHibernate repository typed as the interface;
        /// CriarRepositorioNHibernate returns the same type but exposes its extra paging overloads.
        /// </summary>
        public static IRepositorio<T> CriarRepositorio()
        {
            return new RepositorioNHibernate<T>();
        }

        public static RepositorioNHibernate<T> CriarRepositorioNHibernate()
        {
            return new RepositorioNHibernate<T>();
        }
    }
}
