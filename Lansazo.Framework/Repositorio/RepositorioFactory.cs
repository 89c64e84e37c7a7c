/*
 * Each call returns a new RepositorioNHibernate for T; the two methods differ only in exposing it
 * as the interface or as the concrete class.
 */
#region [Using]

using Lansazo.Framework.Util;

#endregion

namespace Lansazo.Framework.Repositorio
{
    public static class RepositorioFactory<T> where T : class, IEntidade
    {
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
