/*
 * Maps LGT_Produto_Variacao_Loja_Virtual to produto_variacao_loja_virtual under a generated id.
 * Each row links one produto variação to one Loja_Virtual, with a required code and an optional
 * situação.
 */
using ERP.API.Dominio.Entidades.Logistica;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Logistica
{
    public class LGT_Produto_Variacao_Loja_VirtualMap : ClassMap<LGT_Produto_Variacao_Loja_Virtual>
    {
        public LGT_Produto_Variacao_Loja_VirtualMap()
        {
            Table("produto_variacao_loja_virtual");

            Id(x => x.Id_Produto_Variacao_Loja_Virtual).Column("id_produto_variacao_loja_virtual")
                .GeneratedBy.Native();

            References(x => x.Loja_Virtual, "id_loja_virtual").Not.Nullable();

            // This two-column foreign key matches the composite key of LGT_Produto_VariacaoMap.
            References(x => x.Produto_Variacao).Columns("id_produto", "id_variacao").Not.Nullable();

            Map(x => x.Situacao_Loja_Virtual).Column("situacao_loja_virtual");

            Map(x => x.Codigo_Loja_Virtual).Column("codigo_loja_virtual").Not.Nullable();
        }
    }
}
