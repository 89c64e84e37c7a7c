/*
 * Maps COM_Consignacao_Venda_Item to consignacao_venda_item, with quantities, prices and discount
 * values stored as fixed-precision decimals. Each item points to its consignment through
 * id_consignacao_venda, the same column the parent map uses as the key of its inverse
 * ItensConsignacao collection. This reference therefore decides the stored link.
 */
using Lansazo.Dominio.Entidades.Comercial;
using FluentNHibernate.Mapping;

namespace Lansazo.Dominio.Mapeamento.Comercial {
    public class COM_Consignacao_Venda_ItemMap : ClassMap<COM_Consignacao_Venda_Item> {
        public COM_Consignacao_Venda_ItemMap() {
            Table("consignacao_venda_item");
            Id(x => x.Id_Consignacao_Venda_Item, "id_consignacao_venda_item").GeneratedBy.Native();
            Map(x => x.Sequencia_Item, "sequencia_item");
            // Precision 17 with scale 6 allows 11 integer digits and 6 decimals, for example
            // 12.345678. The totals below use 15,2, for example 1234.56, and the quantities use
            // 12,2.
            Map(x => x.Valor_Unitario, "valor_unitario").Precision(17).Scale(6);
            Map(x => x.Valor_Unitario_Com_Desconto, "valor_unitario_com_desconto").Precision(17).Scale(6);
            Map(x => x.Valor_Total_Bruto, "valor_total_bruto").Precision(15).Scale(2);
            Map(x => x.Valor_Total_Liquido, "valor_total_liquido").Precision(15).Scale(2);
            Map(x => x.Quantidade_Original, "quantidade_original").Precision(12).Scale(2);
            Map(x => x.Quantidade_Devolvida, "quantidade_devolvida").Precision(12).Scale(2);
            Map(x => x.Quantidade_Venda, "quantidade_venda").Precision(12).Scale(2);
            Map(x => x.Quantidade_Devolucao_Faturada, "quantidade_devolucao_faturada").Precision(12).Scale(2);
            Map(x => x.Observacao, "observacao").CustomSqlType("text");
            Map(x => x.Incluido_No_Retorno, "incluido_no_retorno");
            Map(x => x.Situacao, "situacao");
            Map(x => x.Valor_Total_Desconto, "valor_total_desconto").Precision(15).Scale(2);
            Map(x => x.Percentual_Desconto, "percentual_desconto").Precision(11).Scale(6);
            Map(x => x.Valor_Unitario_Tributavel, "valor_unitario_tributavel").Precision(17).Scale(6);
            Map(x => x.Data_Hora_Devolucao_Item, "data_hora_devolucao_item");
            // No precision or scale is set here, so the column type follows the property's default
            // mapping, unlike the other quantities.
            Map(x => x.Quantidade_Final_Devolvida, "quantidade_final_devolvida");
            Map(x => x.Numero_Lote_Validade, "numero_lote_validade").Length(100);
            Map(x => x.Numero_Serie, "numero_serie").Length(30);

            // This is the owning side of the parent's inverse collection, and Not.Nullable
            // requires every item to have its consignment set before it is saved.
            References(x => x.Consignacao_Venda, "id_consignacao_venda").Not.Nullable();
            // The two columns must follow the order of the product variation's composite id,
            // id_produto before id_variacao.
            References(x => x.Produto_Variacao).Columns(new string[] { "id_produto", "id_variacao" }).Not.Nullable();
            References(x => x.Nop_Venda, "id_nop_venda");
            References(x => x.Promocao, "id_promocao");
        }
    }
}
