/*
 * Maps data_pagamento_pedido_venda, which has no surrogate id, so each row is identified by its
 * date together with its sales order id.
 */
using Lansazo.Dominio.Entidades.Comercial;
using FluentNHibernate.Mapping;

namespace Lansazo.Dominio.Mapeamento.Comercial {
    public class COM_Data_Pagamento_Pedido_VendaMap : ClassMap<COM_Data_Pagamento_Pedido_Venda> {
        public COM_Data_Pagamento_Pedido_VendaMap() {
            Table("data_pagamento_pedido_venda");

            CompositeId().KeyProperty(x => x.Data, "data")
                         .KeyReference(x => x.Pedido_Venda, new string[] { "id_pedido_venda" });
        }
    }
}
