/*
 * Ties a package detail row to a point-of-sale finalizer and a card operator. It stores the
 * payment form and means as short codes, together with a Bins string and a description field kept
 * outside the main property region.
 */
using Lansazo.Dominio.Entidades.PDV;
using FluentNHibernate.Mapping;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Comercial
{
    /// <summary>
    /// Classe de mapeamento da entidade COM_Promocao_Pacote_Detalhe_Finalizador com o banco de dados
    /// </summary>
    public class COM_Promocao_Pacote_Detalhe_Finalizador : IEntidade
    {
        #region PROPRIEDADES
        public virtual int Id_Promocao_Pacote_Detalhe_Finalizador { get; set; }
        public virtual COM_Promocao_Pacote_Detalhe Promocao_Pacote_Detalhe { get; set; }
        public virtual PDV_Finalizador_Pdv Finalizador { get; set; }
        public virtual PDV_Operadora_Cartao Operadora { get; set; }
        /// <summary>
        /// These are plain short codes, unlike the enum-typed payment form and means on the order
        /// payment entity.
        /// </summary>
        public virtual short Forma_Pagamento { get; set; }
        public virtual short Meio_Pagamento { get; set; }
        /// <summary>
        /// Kept as one raw string; this class does no parsing or checking of its content.
        /// </summary>
        public virtual string Bins { get; set; }
        #endregion
        #region PROPRIEDADES_NAO_MAPEADAS
        public virtual string Descricao_Integracao { get; set; }
        #endregion
    }
}
