using System;

namespace ERP.API.Framework.Erros
{
    /// <summary>
    /// Erro na configuração do NHibernate (tipo de banco da conexão não suportado)
    /// </summary>
    public class ConfigNHibernateSettingsException : Exception
    {
        /// <summary>
        /// Raised by CriarConexao for a TipoDeBanco other than 1 or 4.
        /// </summary>
        public ConfigNHibernateSettingsException(string mensagem) : base(mensagem)
        {
        }
    }
}
