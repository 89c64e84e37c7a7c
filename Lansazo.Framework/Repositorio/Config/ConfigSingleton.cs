/*
 * Holds one process-wide NHibernate session factory, built lazily by
 * FluentNHConfigurationSettings.CreateSessionFactory. GetInstancia checks without locking and
 * calls CriarInstancia, which checks again under the shared lock, so concurrent first callers
 * build the factory only once. A failed build is logged and rethrown and leaves the field as it
 * was, so a later call retries.
 */
using System;
using NHibernate;
using Lansazo.Framework.Util;
using FileLog = LorbeDex.FileLogPelvotia;

namespace Lansazo.Framework.Repositorio.Config
{
    public class ConfigSingleton
    {
        private static volatile ConfigSingleton instancia = null;
        private static readonly object bloqueio = new object();
        public ISessionFactory SessionFactory;
        public ISession Session;

        private ConfigSingleton()
        {

        }

        private static void CriarInstancia()
        {
            lock (bloqueio)
            {
                // A thread that waited on the lock finds the instance another thread just built
                // and skips a second build.
                if (instancia == null || instancia.SessionFactory == null)
                {
                    try
                    {
                        ConfigSingleton nova = new ConfigSingleton();
                        nova.SessionFactory = FluentNHConfigurationSettings.CreateSessionFactory();
                        // The instance is published only after its factory exists, so lock-free
                        // readers of the volatile field never get an instance with a null factory
                        // from this path.
                        instancia = nova;
                    }
                    catch (Exception ex)
                    {
                        FileLog.GravarLog(ex, "ConfigSingleton - CriarInstancia ");
                        throw ex;
                    }
                }
            }
        }

        public static ConfigSingleton GetInstancia()
        {
            try
            {
                if (instancia == null)
                {   
                    CriarInstancia();
                }

                if (instancia != null && instancia.SessionFactory == null)
                {   
                    CriarInstancia();
                }

                return instancia;
            }
            catch (Exception ex)
            {
                FileLog.GravarLog(ex, "ConfigSingleton GetInstancia ");
                throw ex;
            }

        }
    }
}
