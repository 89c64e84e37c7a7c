/*
 * Holds a branch's mail account settings: the account type, sender name, server host and port,
 * login and password, an SSL flag, and a default subject and message.
 */
using Lansazo.Framework.Util;
using static Lansazo.Dominio.Entidades.Enumerados;

namespace Lansazo.Dominio.Entidades.Pessoas
{
    public class PES_Conta_Email : IEntidade
    {
        public virtual int Id_Conta_Email { get; set; }
        public virtual TipoContaEmail Tipo_Conta { get; set; }
        public virtual string Nome_Remetente { get; set; }
        public virtual string Host_Servidor { get; set; }
        /// <summary>
        /// The port is a non-nullable int, so an account whose port was never set reads as 0.
        /// </summary>
        public virtual int Porta_Servidor { get; set; }
        public virtual string Conta_Autenticacao { get; set; }
        public virtual string Senha_Autenticacao { get; set; }
        public virtual bool Autenticacao_Ssl { get; set; }
        public virtual string Mensagem_Padrao_Email { get; set; }
        public virtual string Assunto_Padrao_Email { get; set; }
        public virtual PES_Filial Filial { get; set; }
    }
}
