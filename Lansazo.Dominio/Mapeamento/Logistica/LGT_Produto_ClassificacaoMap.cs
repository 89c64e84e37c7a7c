/*
 * Maps product classifications to the produto_classificacao table. Each row ties one product to a
 * classification and to a classification item, and all three references are required.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Logistica;

namespace Lansazo.Dominio.Mapeamento.Logistica
{
    public class LGT_Produto_ClassificacaoMap : ClassMap<LGT_Produto_Classificacao>
    {
        public LGT_Produto_ClassificacaoMap()
        {
            Table("produto_classificacao");
            Id(x => x.Id_Produto_Classificacao, "id_produto_classificacao").GeneratedBy.Native();

            References(x => x.Classificacao, "id_classificacao").Not.Nullable();
            References(x => x.Item_Classificacao, "id_item_classificacao").Not.Nullable();
            References(x => x.Produto, "id_produto").Not.Nullable();

        }
    }
}
