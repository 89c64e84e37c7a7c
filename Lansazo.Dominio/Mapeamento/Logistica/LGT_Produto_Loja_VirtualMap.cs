/*
 * Maps the link between a product and a virtual store to table produto_loja_virtual, with both
 * references and the store's product and SKU codes required.
 */
using System;
using Lansazo.Dominio.Entidades.Comercial;
using Lansazo.Dominio.Entidades.Logistica;

namespace Lansazo.Dominio.Mapeamento.Logistica
{
    public class LGT_Produto_Loja_VirtualMap : FluentNHibernate.Mapping.ClassMap<LGT_Produto_Loja_Virtual>
    {
        public LGT_Produto_Loja_VirtualMap()
        {
            Table("produto_loja_virtual");
            Id(x => x.Id_Produto_Loja_Virtual, "id_produto_loja_virtual").GeneratedBy.Native();

            References(x => x.Loja_Virtual, "id_loja_virtual").Not.Nullable();
            References(x => x.Produto, "id_produto").Not.Nullable();

            // Both codes are required, so a link cannot be saved without the store-side
            // identifiers.
            Map(x => x.Codigo_Loja_Virtual, "codigo_loja_virtual").Not.Nullable();
            Map(x => x.Sku_Codigo_Loja_Virtual, "sku_codigo_loja_virtual").Not.Nullable();
        }
    }
}
