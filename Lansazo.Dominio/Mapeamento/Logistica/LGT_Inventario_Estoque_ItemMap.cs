/*
 * Maps each counted line of an inventory session to the inventario_estoque_item table. A line
 * holds the barcode read, the balance on hand, the quantity typed in and the quantity moved. It
 * also links to the product variation, the storage address and the user behind the entry.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Logistica;

namespace Lansazo.Dominio.Mapeamento.Logistica
{
    public class LGT_Inventario_Estoque_ItemMap : ClassMap<LGT_Inventario_Estoque_Item>
    {
        public LGT_Inventario_Estoque_ItemMap()
        {
            Table("inventario_estoque_item");
            Id(x => x.Id_Inventario_Estoque_Item, "id_inventario_estoque_item").GeneratedBy.Native();

            Map(x => x.Codigo_Barras,               "codigo_barras").Length(50);
            // The three quantities share precision 12 with scale 3, so each holds at most
            // 999999999.999 units.
            Map(x => x.Saldo_Atual,                 "saldo_atual").Precision(12).Scale(3);
            Map(x => x.Quantidade_Informada,        "quantidade_informada").Precision(12).Scale(3);
            Map(x => x.Quantidade_Movimentada,      "quantidade_movimentada").Precision(12).Scale(3);
            Map(x => x.Tipo_Operacao,               "tipo_operacao");
            Map(x => x.Data_Hora_Lancamento,        "data_hora_lancamento");

            References(x => x.Inventario_Estoque,	"id_inventario_estoque");
            // The variation is identified by product id and variation id together, and it is the
            // only reference here declared Not.Nullable.
            References(x => x.Variacao).Columns("id_produto", "id_variacao").Not.Nullable();
            References(x => x.Endereco_Estoque,     "id_endereco_estoque");
            References(x => x.Usuario_Lancamento,   "id_usuario_lancamento");
        }
    }
}
