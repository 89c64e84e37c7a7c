/*
 * Maps promocao_hierarquia rows, which hold Varejo and Atacado percentages for one Promocao on one
 * Hierarquia_Produto, keyed by that pair.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Comercial;

namespace Lansazo.Dominio.Mapeamento.Comercial
{
    public class COM_Promocao_HierarquiaMap : ClassMap<COM_Promocao_Hierarquia>
    {
        public COM_Promocao_HierarquiaMap()
        {
            base.Table("promocao_hierarquia");
            base.CompositeId()
                .KeyReference(x => x.Promocao, "id_promocao")
                .KeyReference(x => x.Hierarquia_Produto, "id_hierarquia_produto");
            // Precision 5 with scale 2 allows values up to 999.99, e.g. 12.5 is stored as 12.50;
            // both percentages are required.
            base.Map(x => x.Percentual_Promocional_Varejo, "percentual_promocional_varejo").Precision(5).Scale(2).Not.Nullable();
            base.Map(x => x.Percentual_Promocional_Atacado, "percentual_promocional_atacado").Precision(5).Scale(2).Not.Nullable();
        }
    }
}
