/*
 * Declares a generic data-access contract over NHibernate for IEntidade types, plus enums for
 * filter conditions and ordering. The interface exposes the session factory and session, writes,
 * key lookups, LINQ and QueryOver queries, and raw SQL. Most reads and writes also have a T2
 * overload that targets another type through the same repository.
 */
using System.Linq;
using System.Linq.Expressions;
using ERP.API.Dominio;
using NHibernate;
using NHibernate.Linq;
using System;

namespace ERP.API.Framework.Repositorio
{
    public interface IRepositorio<T> where T : IEntidade
    {
        ISessionFactory SessionFactory { get; }
        ISession RepositorioSession { get; }
        void NovaSessao();
        void Flush();
        T Salva(T entity);
        T2 Salva<T2>(T2 entity);
        T SalvaSemCache(T entity);
        T Inserir(T entity);
        void LimparCache();
        void Exclui(T entity);
        void Exclui<T2>(T2 entity);
        void Atualizar(T entity);
        void Atualizar<T2>(T2 entity);
        /// <summary>
        /// Lookup by key is overloaded per key type: string, short, int, decimal, DateTime and
        /// Guid, each with a T2 form.
        /// </summary>
        T Retorna(string id);
        T2 Retorna<T2>(string id);
        T Retorna(short id);
        T2 Retorna<T2>(short id);
        T Retorna(int id);
        T2 Retorna<T2>(int id);
        T Retorna(decimal id);
        T2 Retorna<T2>(decimal id);
        T Retorna(DateTime id);
        T2 Retorna<T2>(DateTime id);
        T Retorna(Guid id);
        T2 Retorna<T2>(Guid id);
        IQueryable<T> RetornaTodos();
        IQueryable<T2> RetornaTodos<T2>();
        /// <summary>
        /// The sort key here is typed as object, while the Consulta overloads below take a string
        /// sort key.
        /// </summary>
        IQueryable<T> RetornaTodos(Expression<Func<T, object>> ordenarPor);
        IQueryable<T2> RetornaTodos<T2>(Expression<Func<T2, object>> ordenarPor);
        IQueryable<T> Consulta(Expression<Func<T, bool>> where);
        IQueryable<T2> Consulta<T2>(Expression<Func<T2, bool>> where);
        IQueryable<T> Consulta(Expression<Func<T, bool>> where, Expression<Func<T, string>> ordenarPor);
        IQueryable<T2> Consulta<T2>(Expression<Func<T2, bool>> where, Expression<Func<T2, string>> ordenarPor);
        IQueryable<T> Consulta();
        IQueryable<T2> Consulta<T2>();
        /// <summary>
        /// QueryOver has no T2 form, so it only covers T.
        /// </summary>
        IQueryOver<T> ConsultaQueryOver();

        /// <summary>
        /// Takes a raw SQL string and returns an int.
        /// </summary>
        int ExecuteNoQuery(string sql);
    }
    public enum TipoCondicao
    {
        E,
        Ou
    }

    public enum TipoDeOrdenacao
    {
        Crescente,
        Descrescente
    }

    public enum TipoDeConsulta
    {
        /// <summary>
        /// Each Description holds an operator symbol or a label; Entre, Nulo and Nao_Nulo carry
        /// none, so reading the attribute finds nothing for them.
        /// </summary>
        [System.ComponentModel.Description("=")]
        IgualA,
        [System.ComponentModel.Description("<>")]
        DiferentedeDe,
        [System.ComponentModel.Description(">")]
        MaiorQue,
        [System.ComponentModel.Description("<")]
        MenorQue,
        [System.ComponentModel.Description(">=")]
        MaiorOuIqualQue,
        [System.ComponentModel.Description("<=")]
        MenorOuIqualQue,
        [System.ComponentModel.Description("Começa com")]
        ComecaCom,
        [System.ComponentModel.Description("Termina com")]
        TerminaCom,
        [System.ComponentModel.Description("Contendo")]
        Contendo,
        Entre,
        Nulo,
        Nao_Nulo
    }
}
