/*
 * Holds one process-wide NHibernate session factory, built on first use for the active connection
 * and shared by the repositories. GetInstancia checks for a null instance without locking and
 * hands the build to CriarInstancia, which checks again under the lock so that concurrent first
 * calls build only one factory.
 */
using System;
using ERP.API.Framework.Util;
using NHibernate;
using FileLog = LorbeDex.FileLogPelvotia;

namespace ERP.API.Framework.Repositorio.Config
{
    public class ConfigSingleton
    {
        /// <summary>
        /// Volatile so that a thread reading outside the lock sees the fully built instance that
        /// CriarInstancia publishes.
        /// </summary>
        private static volatile ConfigSingleton instancia;
        private static readonly object bloqueio = new object();
        public NHibernate.ISessionFactory SessionFactory;
        public NHibernate.ISession Session;

        private ConfigSingleton()
        {
        }

        private static void CriarInstancia()
        {
            lock (bloqueio)
            {
                if (instancia == null || instancia.SessionFactory == null)
                {
                    try
                    {
                        // The instance is assigned only after its factory is built, so a failed
                        // build leaves the previous value in place.
                        ConfigSingleton novaInstancia = new ConfigSingleton();
                        novaInstancia.SessionFactory = FluentNHConfigurationSettings.CreateSessionFactory();
                        instancia = novaInstancia;
                    }
                    catch (Exception e)
                    {
                        FileLog.GravarLog(e, "ConfigSingleton - CriarInstancia "); 
                        throw e;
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
            catch (Exception e)
            {
                FileLog.GravarLog(e, "ConfigSingleton GetInstancia ");
                throw e;
            }
        }
    }
}
