/*
 * Gives a product a price or percentage override within a promotion, for both retail and
 * wholesale, with Tipo_Desconto as a short code. Like the hierarchy link, it has no id of its own
 * and hashes on the pair of linked ids.
 */
using System;
using Lansazo.Dominio.Entidades.Logistica;
using FluentNHibernate.Mapping;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Comercial
{
    /// <summary>
    /// Classe de mapeamento da entidade COM_Promocao_Produto com o banco de dados
    /// </summary>
    public class COM_Promocao_Produto : IEntidade
    {
        #region PROPRIEDADES
        public virtual COM_Promocao Promocao { get; set; }
        public virtual LGT_Produto Produto { get; set; }
        public virtual short Tipo_Desconto { get; set; }
        public virtual decimal Preco_Promocional_Varejo { get; set; }
        public virtual decimal Preco_Promocional_Atacado { get; set; }
        public virtual decimal Percentual_Promocional_Varejo { get; set; }
        public virtual decimal Percentual_Promocional_Atacado { get; set; }
        #endregion
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }
        public override int GetHashCode()
        {
            // XOR of the promotion and product id hashes, so both references must be non-null. XOR
            // is symmetric, so swapping the two ids between sides gives the same hash, and two
            // equal component hashes cancel to zero.
            return this.Promocao.Id_Promocao.GetHashCode() ^ this.Produto.Id_Produto.GetHashCode();
        }
    }
}
