/*
 * Maps promocao_produto rows, giving the promotional price and percentage, for both Varejo and
 * Atacado, of one Produto in one Promocao; the pair of foreign keys is the identity.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Comercial;

namespace Lansazo.Dominio.Mapeamento.Comercial
{
    public class COM_Promocao_ProdutoMap : ClassMap<COM_Promocao_Produto>
    {
        public COM_Promocao_ProdutoMap()
        {
            base.Table("promocao_produto");
            base.CompositeId()
                .KeyReference(x => x.Promocao, "id_promocao")
                .KeyReference(x => x.Produto, "id_produto");
            // Tipo_Desconto is required, as are both prices and both percentages, so every row
            // stores all five values.
            base.Map(x => x.Tipo_Desconto, "tipo_desconto").Not.Nullable();
            // Prices use scale 3, e.g. 4.990, with up to 9 digits before the point; the
            // percentages below use scale 2, up to 999.99.
            base.Map(x => x.Preco_Promocional_Varejo, "preco_promocional_varejo").Precision(12).Scale(3).Not.Nullable();
            base.Map(x => x.Preco_Promocional_Atacado, "preco_promocional_atacado").Precision(12).Scale(3).Not.Nullable();
            base.Map(x => x.Percentual_Promocional_Varejo, "percentual_promocional_varejo").Precision(5).Scale(2).Not.Nullable();
            base.Map(x => x.Percentual_Promocional_Atacado, "percentual_promocional_atacado").Precision(5).Scale(2).Not.Nullable();
        }
    }
}
