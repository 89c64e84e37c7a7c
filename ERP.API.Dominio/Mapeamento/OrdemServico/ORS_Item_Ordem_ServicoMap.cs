/*
 * Maps each line item of a service order to item_ordem_servico. Quantities and amounts are stored
 * as fixed-precision decimals, and each item must link to its order and its product.
 */
using ERP.API.Dominio.Entidades.OrdemServico;
using FluentNHibernate.Mapping;
using static ERP.API.Dominio.Enumerados;

namespace ERP.API.Dominio.Mapeamento.OrdemServico
{
    public class ORS_Item_Ordem_ServicoMap : ClassMap<ORS_Item_Ordem_Servico>
    {
        public ORS_Item_Ordem_ServicoMap()
        {
            Table("item_ordem_servico");

            Id(x => x.Id_Item_Ordem_Servico).GeneratedBy.Native().Column("id_item_ordem_servico");

            Map(x => x.Codigo_Barras).Column("codigo_barras").Length(50).Not.Nullable();
            // Precision 12 with scale 3 leaves 9 digits before the decimal point, so 1.5 units is
            // stored as 1.500.
            Map(x => x.Quantidade).Column("quantidade").Precision(12).Scale(3).Not.Nullable();
            // The money columns allow 10 integer digits and 2 decimals, up to 9999999999.99.
            Map(x => x.Valor_Unitario).Column("valor_unitario").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Valor_Total).Column("valor_total").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Valor_Desconto_Total).Column("valor_desconto_total").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Valor_Acrescimo_Total).Column("valor_acrescimo_total").Precision(12).Scale(2).Not.Nullable();
            // The variation is kept as a plain id in id_variacao, not as a reference, so no joined
            // entity is loaded for it.
            Map(x => x.Id_Produto_Variacao).Column("id_variacao").Not.Nullable();
            Map(x => x.Id_Endereco_Estoque).Column("id_endereco_estoque");
            Map(x => x.ObservacaoItem).Column("observacao").Length(500);

            References(x => x.Ordem_Servico).Column("id_ordem_servico").Not.Nullable();
            References(x => x.Produto).Column("id_produto").Not.Nullable();
        }
    }
}
