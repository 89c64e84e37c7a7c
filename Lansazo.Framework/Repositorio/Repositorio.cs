using System;
using System.Linq;
using System.Linq.Expressions;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Linq;
using NHibernate.Transform;
using Lansazo.Framework.Repositorio.Config;
using Lansazo.Framework.Util;
using FileLog = LorbeDex.FileLogPelvotia;

namespace Lansazo.Framework.Repositorio
{
    /// <summary>
    /// Base repository. It caches the shared session factory and hands out one session per thread
    /// through NHibernate's current session context. Data operations are left to subclasses.
    /// </summary>
    public abstract class Repositorio<T> : IRepositorio<T> where T : IEntidade
    {
        private ISessionFactory _sessionFactory;
        private ISession _session;

        public abstract void NovaSessao();

        public abstract void Flush();

        /// <summary>
        /// Persiste uma entidade. 
        /// </summary>
        public abstract T Salva(T entity);

        public abstract T2 Salva<T2>(T2 entity);

        public abstract T SalvaSemCache(T entity);

        /// <summary>
        /// Persiste uma entidade. 
        /// </summary>
        public abstract T Inserir(T entity);

        /// <summary>
        /// Exclui uma entidade.
        /// </summary>
        public abstract void Exclui(T entity);

        public abstract void Exclui<T2>(T2 entity);

        /// <summary>
        /// Atualiza o objeto.
        /// </summary>
        public abstract void Atualizar(T entity);

        public abstract void Atualizar<T2>(T2 entity);

        /// <summary>
        /// Retorna objeto de acordo com o id.
        /// </summary>
        /// <param name="id">Id do registro.</param>
        public abstract T Retorna(string id);

        /// <summary>
        /// Retorna objeto de acordo com o id.
        /// </summary>
        /// <param name="id">Id do registro desejado.</param>
        public abstract T2 Retorna<T2>(string id);

        /// <summary>
        /// Retorna objeto de acordo com o id.
        /// </summary>
        /// <param name="id">Id do registro.</param>
        public abstract T Retorna(int id);

        /// <summary>
        /// Retorna objeto de acordo com o id.
        /// </summary>
        /// <param name="id">Id do registro desejado.</param>
        public abstract T2 Retorna<T2>(int id);
        
        /// <summary>
        /// Retorna objeto de acordo com o id.
        /// </summary>
        /// <param name="id">Id do registro.</param>
        public abstract T Retorna(short id);

        /// <summary>
        /// Retorna objeto de acordo com o id.
        /// </summary>
        /// <param name="id">Id do registro desejado.</param>
        public abstract T2 Retorna<T2>(short id);

        /// <summary>
        /// Retorna objeto de acordo com o id.
        /// </summary>
        /// <param name="id">Id do registro.</param>
        public abstract T Retorna(decimal id);

        /// <summary>
        /// Retorna objeto de acordo com o id.
        /// </summary>
        /// <param name="id">Id do registro desejado.</param>
        public abstract T2 Retorna<T2>(decimal id);
        
        /// <summary>
        /// Retorna objeto de acordo com o id.
        /// </summary>
        /// <param name="id">Id do registro.</param>
        public abstract T Retorna(DateTime id);

        /// <summary>
        /// Retorna objeto de acordo com o id.
        /// </summary>
        /// <param name="id">Id do registro desejado.</param>
        public abstract T2 Retorna<T2>(DateTime id);

        /// <summary>
        /// Retorna objeto de acordo com o id.
        /// </summary>
        /// <param name="id">Id do registro.</param>
        public abstract T Retorna(Guid id);

       /// <summary>
       /// Retorna objeto de acordo com o id.
       /// </summary>
       /// <param name="id">Id do registro desejado.</param>
        public abstract T2 Retorna<T2>(Guid id);

        /// <summary>
        /// Retorna todos os objetos do tipo.
        /// </summary>
        public abstract IQueryable<T> RetornaTodos();

        public abstract IQueryable<T2> RetornaTodos<T2>();

        /// <summary>
        /// Retornas todos os objetos do tipo, realizando uma ordenação. 
        /// </summary>
        public abstract IQueryable<T> RetornaTodos(Expression<Func<T, object>> ordenarPor);

        public abstract IQueryable<T2> RetornaTodos<T2>(Expression<Func<T2, object>> ordenarPor);      

        public abstract void LimparCache();

        public abstract IQueryOver<T> ConsultaQueryOver();

        public abstract IQueryable<T> Consulta(Expression<Func<T, bool>> where);

        public abstract IQueryable<T2> Consulta<T2>(Expression<Func<T2, bool>> where);

        public abstract IQueryable<T> Consulta();

        public abstract IQueryable<T2> Consulta<T2>();

        public abstract IQueryable<T> Consulta(Expression<Func<T, bool>> where, Expression<Func<T, string>> ordenarPor);

        public abstract IQueryable<T2> Consulta<T2>(Expression<Func<T2, bool>> where, Expression<Func<T2, string>> ordenarPor);

        public abstract int ExecuteNoQuery(string sql);

        /// <summary>
        /// This method is not in IRepositorio, so only callers typed as Repositorio can reach it.
        /// </summary>
        public abstract ISQLQuery ExecutarSql(string sql);

        public ISessionFactory SessionFactory
        {
            get
            {
                // Cached per repository instance on first use. If the singleton later builds a new
                // factory, this instance keeps the one it already has.
                if (_sessionFactory == null)
                {   
                    _sessionFactory = ConfigSingleton.GetInstancia().SessionFactory;
                }
                return _sessionFactory;
            }
        }

        /// <summary>
        /// Returns the session bound to the current thread. A new one is opened and bound when none
        /// is bound or the bound one is closed. Repositories on the same thread share this session,
        /// and closing it anywhere is repaired on the next access.
        /// </summary>
        public ISession RepositorioSession
        {
            get
            {
                // A session must be bound before GetCurrentSession is called, because that call
                // throws when nothing is bound.
                if (!NHibernate.Context.CurrentSessionContext.HasBind(this.SessionFactory))
                {
                    NHibernate.Context.CurrentSessionContext.Bind(this.SessionFactory.OpenSession());
                }

                if (!this.SessionFactory.GetCurrentSession().IsOpen)
                {
                    // The closed session is unbound first so that the context holds the new one in
                    // its place.
                    NHibernate.Context.CurrentSessionContext.Unbind(this.SessionFactory);
                    NHibernate.Context.CurrentSessionContext.Bind(this.SessionFactory.OpenSession());
                }

                return this.SessionFactory.GetCurrentSession();
            }
        }

        /// <summary>
        /// Total - Fecha e Desliga a sessão atual, disponível no SessionFactory
        /// Poderá surgir erros do tipo "Disposed Object" na próxima vez em que uma sessão for solicitada.
        /// </summary>
        public void DisposeCurrentSession()
        {
            try
            {
                if (SessionFactory != null)
                {
                    // Unbind returns null when nothing is bound, so a second call does nothing.
                    ISession session = NHibernate.Context.CurrentSessionContext.Unbind(SessionFactory);
                    if (session != null)
                    {
                        session.Close();
                        session.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged here. The caller is not told that closing failed.
                FileLog.GravarLog(ex, "DisposeCurrentSession()");
            }
        }

    }
}
