/*
 * Links a promotion to a product hierarchy node and stores separate retail and wholesale
 * percentages. It has no id property of its own. The hash code is built from the two linked ids,
 * while equality stays the inherited reference comparison.
 */
using System;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Logistica;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Comercial
{
    /// <summary>
    /// Classe de mapeamento da entidade COM_Promocao_Hierarquia com o banco de dados
    /// </summary>
    public class COM_Promocao_Hierarquia : IEntidade
    {
        #region PROPRIEDADES
        public virtual COM_Promocao Promocao { get; set; }
        public virtual LGT_Hierarquia_Produto Hierarquia_Produto { get; set; }
        public virtual decimal Percentual_Promocional_Varejo { get; set; }
        public virtual decimal Percentual_Promocional_Atacado { get; set; }
        #endregion
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }
        public override int GetHashCode()
        {
            // Both Promocao and Hierarquia_Produto must be set before the object is hashed, for
            // example before adding it to a HashSet, or this throws NullReferenceException.
            return this.Promocao.Id_Promocao.GetHashCode() ^ this.Hierarquia_Produto.Id_Hierarquia_Produto.GetHashCode();
        }
    }
}
