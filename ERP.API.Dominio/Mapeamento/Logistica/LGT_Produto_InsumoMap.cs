/*
 * Maps product inputs onto produto_insumo. A row is identified only by the product, the input
 * product and the input variation, and it carries a required quantity of up to three decimals.
 */
using ERP.API.Dominio.Entidades.Logistica;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Logistica
{
    public class LGT_Produto_InsumoMap : ClassMap<LGT_Produto_Insumo>
    {
        public LGT_Produto_InsumoMap()
        {
            Table("produto_insumo");

            // A composite id has no generator, so all three values must be set before saving.
            CompositeId()
                .KeyProperty(x => x.Id_Produto, "id_produto")
                .KeyProperty(x => x.Id_Produto_Insumo, "id_produto_insumo")
                .KeyProperty(x => x.Id_Variacao_Insumo, "id_variacao_insumo");

            Map(x => x.Quantidade).Column("quantidade").Precision(12).Scale(3).Not.Nullable();
            Map(x => x.TipoInsumo).Column("tipo_insumo");
            Map(x => x.PermiteMultiplo).Column("permite_multiplo");
        }
    }
}
