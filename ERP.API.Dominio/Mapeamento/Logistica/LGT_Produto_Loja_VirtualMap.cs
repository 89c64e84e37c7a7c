/*
 * Maps produto_loja_virtual rows, each linking one product to one Loja_Virtual, both required.
 * Each row also stores the required code the product has in that store, and the id is
 * database-generated.
 */
using ERP.API.Dominio.Entidades.Comercial;
using ERP.API.Dominio.Entidades.Logistica;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Logistica
{
    public class LGT_Produto_Loja_VirtualMap : ClassMap<LGT_Produto_Loja_Virtual>
    {
        public LGT_Produto_Loja_VirtualMap()
        {
            Table("produto_loja_virtual");

            Id(x => x.Id_Produto_Loja_Virtual).Column("id_produto_loja_virtual").GeneratedBy.Native();

            References(x => x.Loja_Virtual).Column("id_loja_virtual").Not.Nullable();
            References(x => x.Produto).Column("id_produto").Not.Nullable();

            Map(x => x.Codigo_Loja_Virtual).Column("codigo_loja_virtual").Not.Nullable();
        }
    }
}
