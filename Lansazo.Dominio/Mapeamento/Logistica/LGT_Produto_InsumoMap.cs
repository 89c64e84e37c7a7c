/*
 * Maps the inputs that make up a product to table produto_insumo, with a required quantity at
 * three decimal places.
 */
using System;
using Lansazo.Dominio.Entidades.Logistica;
using FluentNHibernate.Mapping;


namespace Lansazo.Dominio.Mapeamento.Logistica
{
    public class LGT_Produto_InsumoMap : ClassMap<LGT_Produto_Insumo>
    {
        public LGT_Produto_InsumoMap()
        {
            Table("produto_insumo");
            // The composite key allows one row per product, input product and input variation;
            // NHibernate requires the entity to override Equals and GetHashCode for it.
            CompositeId().KeyProperty(x => x.Id_Produto, "id_produto").KeyProperty(x => x.Id_Produto_Insumo, "id_produto_insumo").KeyProperty(x => x.Id_Variacao_Insumo, "id_variacao_insumo");
            Map(x => x.Quantidade, "quantidade").Precision(12).Scale(3).Not.Nullable();
            Map(x => x.TipoInsumo, "tipo_insumo");
            Map(x => x.PermiteMultiplo, "permite_multiplo");
        }
    }
}
