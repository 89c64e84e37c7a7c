/*
 * Maps COM_Promocao_Hierarquia to table promocao_hierarquia, keyed by promotion plus product
 * hierarchy.
 */
using ERP.API.Dominio.Entidades.Comercial;
using FluentNHibernate.Mapping;
using System;

namespace ERP.API.Dominio.Mapeamento.Comercial
{
    public class COM_Promocao_HierarquiaMap : ClassMap<COM_Promocao_Hierarquia>
    {
        public COM_Promocao_HierarquiaMap()
        {
            Table("promocao_hierarquia");
            // A composite key built from two many-to-one references; NHibernate expects such
            // entities to override Equals and GetHashCode.
            CompositeId()
               .KeyReference(x => x.Promocao, "id_promocao")
               .KeyReference(x => x.Hierarquia_Produto, "id_hierarquia_produto");

            // Precision 5 with scale 2 stores values up to 999.99.
            Map(x => x.Percentual_Promocional_Varejo, "percentual_promocional_varejo").Precision(5).Scale(2).Not.Nullable();
            Map(x => x.Percentual_Promocional_Atacado, "percentual_promocional_atacado").Precision(5).Scale(2).Not.Nullable();
        }
    }
}
