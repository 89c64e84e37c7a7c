using System;

namespace ERP.API.Framework.Conexao
{
    /// <summary>
    /// Erro na manipulação do arquivo de conexões
    /// </summary>
    public class ConexaoHelperException : Exception
    {
        /// <summary>
        /// Thrown when the connection file cannot be loaded before an update.
        /// </summary>
        public ConexaoHelperException(string mensagem) : base(mensagem)
        {
        }
    }
}
