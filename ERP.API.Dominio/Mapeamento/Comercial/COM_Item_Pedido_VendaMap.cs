/*
 * Maps sales order items to item_pedido_venda, keyed by the order and an item sequence number.
 * Each item must have a product, unit prices, an observation, a cancel flag and a hash. It may
 * also carry an Nop link, customer order codes, lot data and cost totals. Its variation rows in
 * grade_pedido_venda form a one-to-many collection joined on the same two key columns.
 */
using FluentNHibernate.Mapping;
using ERP.API.Dominio.Entidades.Comercial;

namespace ERP.API.Dominio.Mapeamento.Comercial
{
    public class COM_Item_Pedido_VendaMap : ClassMap<COM_Item_Pedido_Venda>
    {
        public COM_Item_Pedido_VendaMap()
        {
            Table("item_pedido_venda");

            // The sequence is unique only within one order; two different orders can each have
            // item 1.
            CompositeId()
            .KeyReference(x => x.Pedido_Venda, new[] { "id_pedido_venda" })
            .KeyProperty(x => x.Sequencia_Item, "sequencia_item");

            Map(x => x.Valor_Unitario, "valor_unitario").Precision(13).Scale(3).Not.Nullable();
            Map(x => x.Observacao, "observacao").Length(512).Not.Nullable();
            Map(x => x.Valor_Unitario_Com_Desconto, "valor_unitario_com_desconto").Precision(13).Scale(3).Not.Nullable();
            // The net taxable unit value keeps six decimals, finer than the three of the other
            // unit prices, so a value such as 1.234567 fits.
            Map(x => x.Valor_Unitario_Liquido_Tributavel, "valor_unitario_liquido_tributavel").Precision(14).Scale(6).Not.Nullable();
            Map(x => x.Cancelado, "cancelado").Not.Nullable();

            // Length 32 matches the hexadecimal form of an MD5 digest.
            Map(x => x.Hash_Md5, "hash_md5").Length(32).Not.Nullable();

            Map(x => x.Codigo_Pedido_Cliente, "codigo_pedido_cliente");
            Map(x => x.Codigo_Item_Pedido_Cliente, "codigo_item_pedido_cliente");
            Map(x => x.Valor_Total_Custos, "valor_total_custos").Precision(14).Scale(6);

            Map(x => x.Numero_Lote_Validade, "numero_lote_validade").Length(100);
            Map(x => x.Percentual_Desconto, "percentual_desconto").Precision(11).Scale(6);
            Map(x => x.Custo_Total_Venda, "custo_total_venda").Precision(15).Scale(2);

            References(x => x.Produto, "id_produto").Not.Nullable();
            References(x => x.Nop, "id_nop");

            // Inverse leaves writing the key columns to the grade rows, while
            // Cascade.AllDeleteOrphan saves and deletes them with the item and deletes any row
            // removed from the collection.
            HasMany(x => x.GradePedidoVenda).KeyColumns.Add("id_pedido_venda", "sequencia_item").Inverse().Cascade.AllDeleteOrphan();
        }
    }
}
