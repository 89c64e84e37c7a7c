using FluentNHibernate.Mapping;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Comercial
{
    /// <summary>
    /// Classe de mapeamento da entidade COM_Tag_Loja_Virtual com o banco de dados
    /// </summary>
    public class COM_Tag_Loja_Virtual : IEntidade
    {
        #region PROPRIEDADES
        public virtual int Id_Tag_Loja_Virtual { get; set; }
        public virtual COM_Loja_Virtual Loja_Virtual { get; set; }
        public virtual string Nome { get; set; }
        /// <summary>
        /// This int is held separately from Id_Tag_Loja_Virtual.
        /// </summary>
        public virtual int Codigo_Loja_Virtual { get; set; }
        #endregion
    }
}
