using FluentNHibernate.Mapping;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Comercial
{
    /// <summary>
    /// Classe de mapeamento da entidade COM_Promocao_Pacote_Detalhe com o banco de dados
    /// </summary>
    public class COM_Promocao_Pacote_Detalhe : IEntidade
    {
        #region PROPRIEDADES
        public virtual int Id_Promocao_Pacote_Detalhe { get; set; }
        public virtual COM_Promocao_Pacote Promocao_Pacote { get; set; }
        /// <summary>
        /// This is a plain short, not an enum, so its values are not checked here.
        /// </summary>
        public virtual short Tipo { get; set; }
        public virtual decimal Quantidade { get; set; }
        #endregion
    }

}
