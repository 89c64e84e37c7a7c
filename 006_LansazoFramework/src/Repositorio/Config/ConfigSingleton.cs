using System;
using NHibernate;
using Lansazo.Framework.Util;
using FileLog = LorbeDex.FileLogPelvotia;

namespace Lansazo.Framework.Repositorio.Config
{
    public class ConfigSingleton
    {
        private static ConfigSingleton instancia = null;
        public ISessionFactory SessionFactory;
        public ISession Session;

        private ConfigSingleton()
        {

        }

        private static void CriarInstancia()
        {
            if (instancia == null || instancia.SessionFactory == null)
            {
                try
                {
                    instancia = null;
                    instancia = new ConfigSingleton();
                    instancia.SessionFactory = FluentNHConfigurationSettings.CreateSessionFactory();
                }
                catch (Exception ex)
                {
                    FileLog.GravarLog(ex, "ConfigSingleton - CriarInstancia ");
                    throw ex;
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
