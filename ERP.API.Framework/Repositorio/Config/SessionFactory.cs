/*
 * Pairs a connection name with the NHibernate factory built for it.
 */
namespace ERP.API.Framework.Repositorio.Config
{
    public class SessionFactory
    {
        public string NomeConexao { get; set; }
        public NHibernate.ISessionFactory ISessionFactory { get; set; }
    }
}
