/*
 * Maps classification items in item_classificacao_produto, each with a native key, a required
 * description up to 255 characters, a nullable inactive flag and a required classification.
 */
using ERP.API.Dominio.Entidades.Logistica;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Logistica
{
    public class LGT_Item_Classificacao_ProdutoMap : ClassMap<LGT_Item_Classificacao_Produto>
    {
        public LGT_Item_Classificacao_ProdutoMap()
        {
            this.Table("item_classificacao_produto");
            this.Id(x => x.Id_Item, "id_item").GeneratedBy.Native();

			this.Map(x => x.Descricao, "descricao").Not.Nullable().Length(255);
			this.Map(x => x.Inativo, "inativo");

			this.References(x => x.Classificacao, "id_classificacao").Not.Nullable();
        }
    }
}
