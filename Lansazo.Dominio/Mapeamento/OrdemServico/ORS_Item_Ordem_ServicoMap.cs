/*
 * Maps ORS_Item_Ordem_Servico to table item_ordem_servico. Quantity, unit values and totals are
 * stored as fixed-scale decimals, and each row has many-to-one links to its order, product, Nop
 * and Promocao. The schema declares the required links and amounts NOT NULL.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.OrdemServico;

namespace Lansazo.Dominio.Mapeamento.OrdemServico
{
    public class ORS_Item_Ordem_ServicoMap : ClassMap<ORS_Item_Ordem_Servico>
    {
        public ORS_Item_Ordem_ServicoMap()
        {
            Table("item_ordem_servico");
            Id(x => x.Id_Item_Ordem_Servico, "id_item_ordem_servico").GeneratedBy.Native();

            Map(x => x.Codigo_Barras, "codigo_barras").Length(50).Not.Nullable();
            // Precision 12 with scale 3 leaves nine integer digits, so quantities up to
            // 999999999.999 fit.
            Map(x => x.Quantidade, "quantidade").Precision(12).Scale(3).Not.Nullable();
            // The unit price keeps six decimals (precision 17, scale 6, for example 12.345678),
            // while the totals below are rounded to two decimals.
            Map(x => x.Valor_Unitario, "valor_unitario").Precision(17).Scale(6).Not.Nullable();
            Map(x => x.Valor_Total, "valor_total").Precision(15).Scale(2).Not.Nullable();
            Map(x => x.Valor_Desconto_Total, "valor_desconto_total").Precision(15).Scale(2).Not.Nullable();
            Map(x => x.Valor_Acrescimo_Total, "valor_acrescimo_total").Precision(15).Scale(2).Not.Nullable();


            // The variation id is a plain integer column named id_variacao rather than an
            // association, so no variation entity is loaded with the item.
            Map(x => x.Id_Produto_Variacao, "id_variacao").Not.Nullable();
            Map(x => x.Id_Endereco_Estoque, "id_endereco_estoque");
            Map(x => x.ObservacaoItem, "observacao").Length(500);
            Map(x => x.Valor_Unitario_Liquido, "valor_unitario_liquido").Precision(15).Scale(2);
            Map(x => x.Valor_Total_Bruto, "valor_total_bruto").Precision(15).Scale(2);
            Map(x => x.Valor_Unitario_Tributavel, "valor_unitario_tributavel").Precision(15).Scale(2);
            Map(x => x.Percentual_Desconto, "percentual_desconto").Precision(11).Scale(6);
            Map(x => x.Valor_Total_Tributavel, "valor_total_tributavel").Precision(15).Scale(2);
            Map(x => x.Percentual_Acrescimo, "percentual_acrescimo").Precision(7).Scale(4);
            Map(x => x.Data_Garantia, "data_garantia");
            Map(x => x.Numero_Serie, "numero_serie");
            Map(x => x.Situacao_Garantia, "situacao_garantia");

            References(x => x.Ordem_Servico, "id_ordem_servico").Not.Nullable();
            References(x => x.Produto, "id_produto").Not.Nullable();
            // Nop is explicitly nullable and Promocao takes the default, so an item can have
            // neither.
            References(x => x.Nop, "id_nop").Nullable();
            References(x => x.Promocao, "id_promocao");
        }
    }
}
