/*
 * Maps grade_pedido_venda, where each row holds quantities, delivery, picking and value data for
 * one product variation within a sales order item. A four-column composite key identifies each
 * row. A read-only reference reuses two of those key columns to reach the order item.
 */
using Lansazo.Dominio.Entidades.Comercial;
using FluentNHibernate.Mapping;

namespace Lansazo.Dominio.Mapeamento.Comercial {
    public class COM_Grade_Pedido_VendaMap : ClassMap<COM_Grade_Pedido_Venda> {
        public COM_Grade_Pedido_VendaMap() {
            Table("grade_pedido_venda");
            // The key spans id_pedido_venda, id_produto, id_variacao and sequencia_item. The same
            // order and variation can therefore appear once for each item sequence.
            CompositeId().KeyReference(x => x.Pedido_Venda, new string[] { "id_pedido_venda" })
                         .KeyReference(x => x.ProdutoVariacao,  new string[] { "id_produto", "id_variacao" })
                         .KeyProperty(x => x.Sequencia_Item, "sequencia_item");

            // Scale 3 keeps three decimals, for example 1.250. Quantidade_Separada further down
            // keeps only two.
            Map(x => x.Quantidade, "quantidade").Precision(12).Scale(3).Not.Nullable();
            Map(x => x.Quantidade_Original, "quantidade_original").Precision(12).Scale(3);
            Map(x => x.Sigla_Unidade_Logistica, "sigla_unidade_logistica").Length(10);
            Map(x => x.Quantidade_Tributavel, "quantidade_tributavel").Precision(12).Scale(3);
            Map(x => x.Sigla_Unidade_Logistica_Tributavel, "sigla_unidade_logistica_tributavel").Length(10);
            Map(x => x.Situacao_Entrega, "situacao_entrega").Nullable();
            Map(x => x.Data_Entrega, "data_entrega");
            Map(x => x.Sequencia_Agrupamento, "sequencia_agrupamento");
            Map(x => x.Quantidade_Separada, "quantidade_separada").Precision(12).Scale(2);
            Map(x => x.Data_Separacao, "data_separacao");
            Map(x => x.Valor_Total_Bruto, "valor_total_bruto").Precision(15).Scale(2);
            Map(x => x.Valor_Total_Liquido, "valor_total_liquido").Precision(15).Scale(2);
            Map(x => x.Valor_Total_Tributavel, "valor_total_tributavel").Precision(15).Scale(2);
            Map(x => x.Valor_Total_Descontos, "valor_total_descontos").Precision(15).Scale(2);
            Map(x => x.Quantidade_Entrega, "quantidade_entrega").Precision(12).Scale(3);
            Map(x => x.Valor_Acrescimo, "valor_acrescimo").Precision(15).Scale(2);
            Map(x => x.Codigo_Barras, "codigo_barras");
            Map(x => x.Numero_Serie, "numero_serie").Length(30);
            

            References(x => x.Endereco_Estoque, "id_endereco_estoque");
            // id_pedido_venda and sequencia_item are already written by the composite id.
            // Not.Insert, Not.Update and ReadOnly keep NHibernate from writing those columns a
            // second time, so this reference is only loaded. Cascade.None means saving this row
            // never saves the order item, which must be persisted on its own.
            References(x => x.Item_Pedido_Venda).Columns(new string[] { "id_pedido_venda", "sequencia_item" }).Cascade.None().Not.Update().Not.Insert().ReadOnly();

        }
    }
}
