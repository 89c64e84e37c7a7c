/*
 * Maps daily stock balances to table saldo_estoque_diario, one row per product, variation id,
 * stock address and date, with a required balance at three decimal places.
 */
using System;
using Lansazo.Dominio.Entidades.Logistica;
using FluentNHibernate.Mapping;

namespace Lansazo.Dominio.Mapeamento.Logistica
{
    public class LGT_Saldo_Estoque_DiarioMap : ClassMap<LGT_Saldo_Estoque_Diario>
    {
        public LGT_Saldo_Estoque_DiarioMap()
        {
            Table("saldo_estoque_diario");
            CompositeId()
                .KeyReference(x => x.Produto, "id_produto")
                .KeyProperty(x => x.Id_Variacao, "id_variacao")
                .KeyReference(x => x.Endereco_Estoque, "id_endereco_estoque")
                .KeyProperty(x => x.Data, "data");
            Map(x => x.Saldo_Data, "saldo_data").Precision(12).Scale(3).Not.Nullable();
            // Variacao is loaded through the key columns id_produto and id_variacao; being
            // read-only, it never writes them, so the key parts remain their only writer.
            References(x => x.Variacao).Columns("id_produto", "id_variacao").Cascade.None().Not.Update().Not.Insert().ReadOnly();
        }
    }
}
