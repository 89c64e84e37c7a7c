/*
 * Maps COM_Promocao_Produto to promocao_produto, one row per promotion and product. Each row holds
 * a discount type and required retail and wholesale prices and percentages.
 */
using ERP.API.Dominio.Entidades.Comercial;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Comercial
{
    public class COM_Promocao_ProdutoMap : ClassMap<COM_Promocao_Produto>
    {
        public COM_Promocao_ProdutoMap()
        {
            Table("promocao_produto");
            CompositeId()
               .KeyReference(x => x.Promocao, "id_promocao")
               .KeyReference(x => x.Produto, "id_produto");

            Map(x => x.Tipo_Desconto, "tipo_desconto").Not.Nullable();
            // Precision 12 with scale 2 allows ten integer digits, up to 9999999999.99. The
            // percentage columns below allow only 999.99.
            Map(x => x.Preco_Promocional_Varejo, "preco_promocional_varejo").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Preco_Promocional_Atacado, "preco_promocional_atacado").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Percentual_Promocional_Varejo, "percentual_promocional_varejo").Precision(5).Scale(2).Not.Nullable();
            Map(x => x.Percentual_Promocional_Atacado, "percentual_promocional_atacado").Precision(5).Scale(2).Not.Nullable();

        }
    }
}
