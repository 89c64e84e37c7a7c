/*
 * Maps a kit component to table produto_kit, linking a parent product to a product variation with
 * a quantity of scale 3.
 */
using System;
using Lansazo.Dominio.Entidades.Logistica;

namespace Lansazo.Dominio.Mapeamento.Logistica
{
    public class LGT_Produto_KitMap : FluentNHibernate.Mapping.ClassMap<LGT_Produto_Kit>
    {
        public LGT_Produto_KitMap()
        {
            Table("produto_kit");
            Id(x => x.Id_Produto_Kit, "id_produto_kit").GeneratedBy.Native();

            Map(x => x.Quantidade, "quantidade").Precision(12).Scale(3);

            References(x => x.ProdutoPai, "id_produto");
            // Two columns because the target variation is identified by product plus variation.
            // The order given must match the order of that entity's key.
            References(x => x.Produto_Variacao_Item_Kit)
                .Columns("id_produto_item_kit", "id_variacao_item_kit")
                .Not.Nullable();
        }
    }
}
