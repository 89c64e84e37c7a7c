/*
 * An Exception subclass that carries only a message, with no inner exception, raised for settings
 * errors.
 */
using System;

namespace Lansazo.Framework.Repositorio.Config
{
    public class ConfigNHibernateSettingsException : Exception
    {
        public ConfigNHibernateSettingsException(string mensagem) : base(mensagem)
        {
        }
    }
}
