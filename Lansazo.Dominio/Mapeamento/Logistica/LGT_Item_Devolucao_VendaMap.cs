/*
 * Maps the lines of a sale return onto table item_devolucao_venda. Each line belongs to one return
 * and one product and keeps quantities in two units, cost and acquisition prices, a unit value and
 * a total. Every column except the two prices is required.
 */
using System;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Logistica;

namespace Lansazo.Dominio.Mapeamento.Logistica
{
    public class LGT_Item_Devolucao_VendaMap : ClassMap<LGT_Item_Devolucao_Venda>
    {
        public LGT_Item_Devolucao_VendaMap()
        {
            Table("item_devolucao_venda");

            // The id is generated by the database on insert.
            Id(x => x.Id_Item_Devolucao_Venda, "id_item_devolucao_venda").GeneratedBy.Native();
                    
            References(x => x.Devolucao_Venda, "id_devolucao_venda").Not.Nullable();
            References(x => x.Produto, "id_produto").Not.Nullable();
            Map(x => x.Codigo_Sinonimo, "codigo_sinonimo").Not.Nullable().Length(50);
            // Quantities keep three decimals, so a value such as 1.250 in the secondary unit is
            // stored exactly.
            Map(x => x.Quantidade_Secundaria, "quantidade_secundaria").Precision(12).Scale(3).Not.Nullable();
            Map(x => x.Quantidade_Primaria, "quantidade_primaria").Precision(12).Scale(3).Not.Nullable();
            Map(x => x.Preco_Custo, "preco_custo").Precision(12).Scale(2);
            Map(x => x.Preco_Aquisicao, "preco_aquisicao").Precision(12).Scale(2);
            // The unit value has three decimals and the total only two, so a product such as 3 ×
            // 1.235 = 3.705 has one more decimal than the total column holds.
            Map(x => x.Valor_Unitario, "valor_unitario").Precision(12).Scale(3).Not.Nullable();
            Map(x => x.Valor_Total, "valor_total").Precision(12).Scale(2).Not.Nullable();
            // Numero_Serie is required, so a line without a serial number needs a non-null value,
            // such as an empty string.
            Map(x => x.Numero_Serie, "numero_serie").Not.Nullable().Length(30);
            Map(x => x.Id_Variacao, "id_variacao").Not.Nullable();
            Map(x => x.Sigla_Unidade_Logistica_Secundaria, "sigla_unidade_logistica_secundaria").Not.Nullable();
            Map(x => x.Sigla_Unidade_Logistica, "sigla_unidade_logistica").Not.Nullable();
        }
    }
}
