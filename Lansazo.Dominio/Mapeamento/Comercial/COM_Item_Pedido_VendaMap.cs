/*
 * Maps sale-order items to item_pedido_venda. An item has no key of its own: it is identified by
 * its order plus a sequence number. The child grade collection also uses those two columns as its
 * foreign key. Prices, texts and the nullable tax and cost fields are plain columns, and the
 * product, operation and promotion are many-to-one references.
 */
using Lansazo.Dominio.Entidades.Comercial;
using FluentNHibernate.Mapping;

namespace Lansazo.Dominio.Mapeamento.Comercial
{
    public class COM_Item_Pedido_VendaMap : ClassMap<COM_Item_Pedido_Venda>
    {
        public COM_Item_Pedido_VendaMap()
        {
            Table("item_pedido_venda");
            CompositeId()
                .KeyReference(x => x.Pedido_Venda, "id_pedido_venda")
                .KeyProperty(x => x.Sequencia_Item, "sequencia_item");
            // Unit values use precision 17, scale 6, which keeps six decimal places for prices.
            Map(x => x.Valor_Unitario).Column("valor_unitario").Precision(17).Scale(6).Not.Nullable();
            Map(x => x.Observacao).Column("observacao").Length(512).Not.Nullable();
            Map(x => x.Valor_Unitario_Com_Desconto).Column("valor_unitario_com_desconto").Precision(17).Scale(6).Not.Nullable();
            Map(x => x.Valor_Unitario_Liquido_Tributavel).Column("valor_unitario_liquido_tributavel").Precision(17).Scale(6).Not.Nullable();
            Map(x => x.Cancelado).Column("cancelado").Not.Nullable();
            // Length 32 matches an MD5 digest written as hexadecimal.
            Map(x => x.Hash_Md5).Column("hash_md5").Length(32).Not.Nullable();
            Map(x => x.Codigo_Pedido_Cliente).Column("codigo_pedido_cliente");
            Map(x => x.Codigo_Item_Pedido_Cliente).Column("codigo_item_pedido_cliente");
            Map(x => x.Valor_Total_Custos).Column("valor_total_custos").Precision(15).Scale(2);
            Map(x => x.Valor_Icms_Desonerado).Column("valor_icms_desonerado").Precision(15).Scale(2);
            Map(x => x.Percentual_Desconto).Column("percentual_desconto").Precision(11).Scale(6);
            Map(x => x.Numero_Lote_Validade).Column("numero_lote_validade").Length(100);
            Map(x => x.Descricao_Item).Column("descricao_item").Length(200);
            Map(x => x.Custo_Total_Venda).Column("custo_total_venda").Precision(15).Scale(2);
            References(x => x.Produto).Column("id_produto").Not.Nullable();
            References(x => x.Nop).Column("id_nop");
            References(x => x.Promocao).Column("id_promocao");
            
            // The key columns follow the order of the composite id. Inverse leaves the link to the
            // child side. AllDeleteOrphan saves and deletes grade rows together with the item, and
            // deletes any row removed from the collection.
            HasMany(x => x.GradePedidoVenda).KeyColumns.Add("id_pedido_venda", "sequencia_item").Cascade.AllDeleteOrphan().Inverse();
        }
    }
}
