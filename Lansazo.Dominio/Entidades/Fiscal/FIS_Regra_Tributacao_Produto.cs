/*
 * Links a tax rule to a product. The record has no id of its own, and its hash combines the two
 * referenced ids.
 */
using Lansazo.Dominio.Entidades.Logistica;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Fiscal
{
    public class FIS_Regra_Tributacao_Produto : IEntidade
    {
        public virtual LGT_Produto Produto { get; set; }

        public virtual FIS_Regra_Tributacao Regra_Tributacao { get; set; }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        /// <summary>
        /// XORs the rule id hash with the product id hash. Both Regra_Tributacao and Produto must
        /// be non-null, or hashing throws.
        /// </summary>
        public override int GetHashCode()
        {
            return Regra_Tributacao.Id_Regra_Tributacao.GetHashCode() ^ Produto.Id_Produto.GetHashCode();
        }
    }
}
