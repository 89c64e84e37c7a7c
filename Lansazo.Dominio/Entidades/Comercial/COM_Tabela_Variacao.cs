using FluentNHibernate.Mapping;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Comercial
{
    /// <summary>
    /// Classe de mapeamento da entidade COM_Tabela_Variacao com o banco de dados
    /// </summary>
    public class COM_Tabela_Variacao : IEntidade
    {
        #region PROPRIEDADES
        /// <summary>
        /// The key is a short, so ids cannot exceed 32,767.
        /// </summary>
        public virtual short Id_Tabela_Variacao { get; set; }
        public virtual string Nome { get; set; }
        #endregion
    }
}
