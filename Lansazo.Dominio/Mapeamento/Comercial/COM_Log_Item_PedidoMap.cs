/*
 * Maps order item change log entries to log_item_pedido with a database-generated key. The order,
 * item sequence and product are stored as plain values, so loading a log row loads no order or
 * product.
 */
using Lansazo.Dominio.Entidades.Comercial;
using FluentNHibernate.Mapping;

namespace Lansazo.Dominio.Mapeamento.Comercial
{
    public class COM_Log_Item_PedidoMap : ClassMap<COM_Log_Item_Pedido>
    {
        public COM_Log_Item_PedidoMap()
        {
            Table("log_item_pedido");
            Id(x => x.Id_Log_Item_Pedido).Column("id_log_item_pedido").GeneratedBy.Native();
            Map(x => x.Sequencia_Item).Column("sequencia_item").Not.Nullable();
            Map(x => x.Data_Hora_Alteracao_Inclusao).Column("data_hora_alteracao_inclusao").Not.Nullable();
            // The change type is optional and holds at most 10 characters.
            Map(x => x.Tipo_Alteracao).Column("tipo_alteracao").Length(10);
            Map(x => x.Id_Pedido).Column("id_pedido").Not.Nullable();
            Map(x => x.Id_Produto).Column("id_produto").Not.Nullable();
        }
    }
}
