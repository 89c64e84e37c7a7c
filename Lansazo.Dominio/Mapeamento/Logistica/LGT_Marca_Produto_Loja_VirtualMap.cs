/*
 * Maps which brands are published to which virtual store, one row per store and brand in the
 * marca_loja_virtual table. Each row keeps the brand's status in that store and an optional code
 * the store uses for it.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Comercial;
using Lansazo.Dominio.Entidades.Logistica;

namespace Lansazo.Dominio.Mapeamento.Logistica
{
    public class LGT_Marca_Produto_Loja_VirtualMap: ClassMap<LGT_Marca_Produto_Loja_Virtual>
    {
        public LGT_Marca_Produto_Loja_VirtualMap()
        {
            Table("marca_loja_virtual");
            Id(x => x.Id_Loja_Virtual_Marca, "id_loja_virtual_marca").GeneratedBy.Native();
            // Both references are required, so a row cannot be saved without a store and a brand.
            References(x => x.Loja_Virtual , "id_loja_virtual").Not.Nullable();
            References(x => x.Marca, "id_marca").Not.Nullable();
            Map(x => x.Situacao_Loja_Virtual, "situacao_loja_virtual").Not.Nullable();
            Map(x => x.Codigo_Loja_Virtual, "codigo_loja_virtual");
        }
    }
}
