/*
 * Maps purchase order items to the item_ordem_compra table with FluentNHibernate. It sets the
 * precision and scale of each amount and links each item to its order, product and product
 * variation.
 */
using FluentNHibernate.Mapping;
#region Using Entidades
using Lansazo.Dominio.Entidades.Logistica;
#endregion
namespace Lansazo.Dominio.Mapeamento.Logistica
{
    public class LGT_Item_Ordem_CompraMap : ClassMap<LGT_Item_Ordem_Compra>
    {
        public LGT_Item_Ordem_CompraMap()
        {
            Table("item_ordem_compra");
            Id(x => x.Id_Item_Ordem_Compra, "id_item_ordem_compra").GeneratedBy.Native();
            // Unit values keep three decimal places, while Valor_Total keeps two.
            Map(x => x.Valor_Unitario, "valor_unitario").Precision(12).Scale(3);
            Map(x => x.Quantidade, "quantidade").Precision(12).Scale(2);
            Map(x => x.Valor_Unitario_Com_Desconto, "valor_unitario_com_desconto").Precision(12).Scale(3);
            Map(x => x.Valor_Total, "valor_total").Precision(12).Scale(2);
            Map(x => x.Id_Variacao, "id_variacao");
            Map(x => x.Codigo_Barras, "codigo_barras").Length(50);
            Map(x => x.Recebido, "recebido");

            Map(x => x.Sigla_Unidade_Logistica, "sigla_unidade_logistica").Length(10);
            Map(x => x.Valor_Total_Custos, "valor_total_custos").Precision(15).Scale(2);
            Map(x => x.Observacao, "observacao");
            Map(x => x.Sequencia_Item, "sequencia_item");
            Map(x => x.Quantidade_Recebida, "quantidade_recebida").Precision(12).Scale(3);
            // This reference reuses id_produto and id_variacao, which the Produto reference and
            // Id_Variacao already write. It is read-only and left out of inserts and updates, so
            // each of those columns is written by only one mapping.
            References(x => x.Variacao).Columns("id_produto", "id_variacao").Cascade.None().Not.Update().Not.Insert().ReadOnly();

            // The order's item collection is inverse, so this reference is what fills
            // id_ordem_compra.
            References(x => x.Ordem_Compra, "id_ordem_compra");
            References(x => x.Produto, "id_produto");
        }
    }
}
