/*
 * Links a product to a loyalty rule; these rows make up the rule's ProdutosRegra collection of
 * products.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Logistica;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Pessoas
{
    public class PES_Fidelidade_Regra_Produto : IEntidade
    {
        public virtual int Id_Fidelidade_Regra_Produto { get; set; }
        public virtual PES_Fidelidade_Regra Regra_Fidelidade { get; set; }
        public virtual LGT_Produto Produto { get; set; }
    }
}
