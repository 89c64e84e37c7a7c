/*
 * An Exception subclass that carries only a message, with no inner exception.
 */
using System;

namespace Lansazo.Framework.Conexao
{
    public class ConexaoHelperException : Exception
    {
        public ConexaoHelperException(string mensagem) : base(mensagem)
        {
        }
    }
}
