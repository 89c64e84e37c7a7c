/*
 * Maps kit components onto produto_kit, each row holding a parent product, a required component
 * variation and a quantity.
 */
using ERP.API.Dominio.Entidades.Logistica;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Logistica
{
    public class LGT_Produto_KitMap : ClassMap<LGT_Produto_Kit>
    {
        public LGT_Produto_KitMap()
        {
            Table("produto_kit");

            Id(x => x.Id_Produto_Kit).Column("id_produto_kit").GeneratedBy.Native();
            Map(x => x.Quantidade).Column("quantidade").Precision(12).Scale(3);
            References(x => x.ProdutoPai).Column("id_produto");
            // The two columns match, in order, the parts of the referenced entity's composite
            // identifier.
            References(x => x.Produto_Variacao_Item_Kit)
                .Columns("id_produto_item_kit", "id_variacao_item_kit")
                .Not.Nullable();
        }
    }
}
