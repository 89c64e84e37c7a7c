/*
 * Maps rows of produto_classificacao, each tying one product to a classification and a
 * classification item through three required foreign keys. The id comes from the database's native
 * generator.
 */
using ERP.API.Dominio.Entidades.Logistica;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Logistica
{
    public class LGT_Produto_ClassificacaoMap : ClassMap<LGT_Produto_Classificacao>
    {
        public LGT_Produto_ClassificacaoMap()
        {
            Table("produto_classificacao");

            Id(x => x.Id_Produto_Classificacao).Column("id_produto_classificacao").GeneratedBy.Native();
            References(x => x.Classificacao).Column("id_classificacao").Not.Nullable();
            References(x => x.Item_Classificacao).Column("id_item_classificacao").Not.Nullable();
            References(x => x.Produto).Column("id_produto").Not.Nullable();
        }
    }
}
