/*
 * Represents a package deal under a promotion, with a description, item price, discount and
 * quantity to pay. It also holds two in-memory lists of detail rows, one for conditions and one
 * for benefits.
 */
using System.Collections.Generic;
using FluentNHibernate.Mapping;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Comercial
{
    /// <summary>
    /// Classe de mapeamento da entidade COM_Promocao_Pacote com o banco de dados
    /// </summary>
    public class COM_Promocao_Pacote : IEntidade
    {
        #region PROPRIEDADES
        public virtual int Id_Promocao_Pacote { get; set; }
        public virtual COM_Promocao Promocao { get; set; }
        public virtual string Descricao { get; set; }
        public virtual decimal Preco_Item { get; set; }
        public virtual decimal Desconto { get; set; }
        public virtual decimal Quantidade_Pagar { get; set; }
        #endregion
        #region PROPRIEDADES_NAO_MAPEADAS
        /// <summary>
        /// Both lists hold the same detail type, and this class neither fills nor initialises them,
        /// so each stays null until assigned.
        /// </summary>
        public virtual List<COM_Promocao_Pacote_Detalhe> Condicoes { get; set; }
        public virtual List<COM_Promocao_Pacote_Detalhe> Beneficios { get; set; }
        #endregion
    }
}
