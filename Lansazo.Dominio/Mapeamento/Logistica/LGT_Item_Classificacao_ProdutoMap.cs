/*
 * Maps the values a product classification can take to the item_classificacao_produto table. Each
 * value has a required description of up to 255 characters and an inactive flag, and must belong
 * to one classification.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Logistica;

namespace Lansazo.Dominio.Mapeamento.Logistica
{
    public class LGT_Item_Classificacao_ProdutoMap : ClassMap<LGT_Item_Classificacao_Produto>
    {
        public LGT_Item_Classificacao_ProdutoMap()
        {
            Table("item_classificacao_produto");
            Id(x => x.Id_Item, "id_item").GeneratedBy.Native();

            Map(x => x.Descricao, "descricao").Length(255).Not.Nullable();
            Map(x => x.Inativo, "inativo");
            References(x => x.Classificacao, "id_classificacao").Not.Nullable();
        }
    }
}
