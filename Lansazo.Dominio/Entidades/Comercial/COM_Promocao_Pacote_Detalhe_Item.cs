using Lansazo.Dominio.Entidades.Logistica;
using FluentNHibernate.Mapping;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Comercial
{
    /// <summary>
    /// Classe de mapeamento da entidade COM_Promocao_Pacote_Detalhe_Item com o banco de dados
    /// </summary>
    public class COM_Promocao_Pacote_Detalhe_Item : IEntidade
    {
        #region PROPRIEDADES
        public virtual int Id_Promocao_Pacote_Detalhe_Item { get; set; }
        /// <summary>
        /// Each row ties one product to one package detail.
        /// </summary>
        public virtual COM_Promocao_Pacote_Detalhe Promocao_Pacote_Detalhe { get; set; }
        public virtual LGT_Produto Produto { get; set; }
        #endregion
    }
}
