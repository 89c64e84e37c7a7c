/*
 * Maps one percentage per pair of commission group and product hierarchy to
 * grupo_comissao_hierarquia, with the pair itself as the key.
 */
using Lansazo.Dominio.Entidades.Comercial;
using FluentNHibernate.Mapping;

namespace Lansazo.Dominio.Mapeamento.Comercial
{
    public class COM_Grupo_Comissao_HierarquiaMap : ClassMap<COM_Grupo_Comissao_Hierarquia>
    {
        public COM_Grupo_Comissao_HierarquiaMap()
        {
            Table("grupo_comissao_hierarquia");
            // Both key parts are foreign-key references, and NHibernate compares such composite
            // keys through the entity's Equals and GetHashCode.
            CompositeId()
                .KeyReference(x => x.Grupo_Comissao, "id_grupo_comissao")
                .KeyReference(x => x.Hierarquia_Produto, "id_hierarquia_produto");
            Map(x => x.Percentual).Column("percentual").Precision(5).Scale(2).Not.Nullable();
        }
    }
}
