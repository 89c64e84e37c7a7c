/*
 * Maps a single item of a PDV operation to table item_operacao_pdv through FluentNHibernate. The
 * scalar Map calls fix each column's name, length or decimal size and whether it accepts null. The
 * References calls at the end link each item to its operation, product, service and promotion
 * through foreign-key columns. Each mapped property needs a matching member on
 * PDV_Item_Operacao_PdvMap's entity, and each column name here must match the database schema.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.PDV;
using Lansazo.Dominio.Entidades.Logistica;
using Lansazo.Dominio.Entidades.OrdemServico;
using Lansazo.Dominio.Entidades.Comercial;

namespace Lansazo.Dominio.Mapeamento.PDV
{
    public class PDV_Item_Operacao_PdvMap : ClassMap<PDV_Item_Operacao_Pdv>
    {
        public PDV_Item_Operacao_PdvMap()
        {
            Table("item_operacao_pdv");
            // Native leaves key generation to the strategy the configured database dialect
            // prefers, so the key is assigned when the row is inserted.
            Id(x => x.Id_Item_Operacao_Pdv, "id_item_operacao_pdv")
                .GeneratedBy.Native();
            Map(x => x.Id_Variacao, "id_variacao").Not.Nullable();
            Map(x => x.Codigo_Barras, "codigo_barras").Length(50).Not.Nullable();
            Map(x => x.Id_Situacao_Tributaria_Icms, "id_situacao_tributaria_icms").Not.Nullable();
            Map(x => x.Sigla_Unidade_Logistica_Secundaria, "sigla_unidade_logistica_secundaria").Length(20).Not.Nullable();
            // Precision 12 and scale 3 allow 9 digits before the decimal point and 3 after, so
            // quantities up to 999999999.999 fit.
            Map(x => x.Quantidade_Secundaria, "quantidade_secundaria").Precision(12).Scale(3).Not.Nullable();
            Map(x => x.Sigla_Unidade_Logistica_Primaria, "sigla_unidade_logistica_primaria").Length(20).Not.Nullable();
            Map(x => x.Quantidade_Primaria, "quantidade_primaria").Precision(12).Scale(3).Not.Nullable();
            // Money columns at precision 12 and scale 2 hold at most 9999999999.99; a larger value
            // will not fit the column.
            Map(x => x.Valor_Unitario_Bruto, "valor_unitario_bruto").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Valor_Unitario_Liquido, "valor_unitario_liquido").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Valor_Total_Liquido, "valor_total_liquido").Precision(12).Scale(2).Not.Nullable();
            // Without Not.Nullable the column accepts null, so this vendor id, and any other
            // mapping without that call, may be missing on a saved item.
            Map(x => x.Id_Usuario_Vendedor, "id_usuario_vendedor");
            Map(x => x.Cancelado, "cancelado").Not.Nullable();
            Map(x => x.String_Ecf, "string_ecf").Length(128).Not.Nullable();
            Map(x => x.Valor_Desconto, "valor_desconto").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Valor_Acrescimo, "valor_acrescimo").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Id_Usuario_Desconto, "id_usuario_desconto");
            Map(x => x.Id_Motivo_Desconto, "id_motivo_desconto");
            // Precision 5 and scale 2 cap the rate at 999.99.
            Map(x => x.Aliquota_Icms, "aliquota_icms").Precision(5).Scale(2).Not.Nullable();
            Map(x => x.Preco_Custo, "preco_custo").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Preco_Aquisicao, "preco_aquisicao").Precision(12).Scale(2);
            Map(x => x.Preco_Custo_Medio, "preco_custo_medio").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Preco_Aquisicao_Medio, "preco_aquisicao_medio").Precision(12).Scale(2);
            Map(x => x.Id_Produto_Original, "id_produto_original").Not.Nullable();
            Map(x => x.Id_Variacao_Original, "id_variacao_original").Not.Nullable();
            Map(x => x.Item, "item").Not.Nullable();
            Map(x => x.Valor_Ajuste, "valor_ajuste").Precision(12).Scale(2).Not.Nullable();
            // Length 7 limits the stored code to seven characters.
            Map(x => x.Codigo_Totalizador_Imposto_Ecf, "codigo_totalizador_imposto_ecf").Length(7).Not.Nullable();
            Map(x => x.Id_Item_Pre_Venda, "id_item_pre_venda");
            Map(x => x.Numero_Dav, "numero_dav");
            Map(x => x.Numero_Serie, "numero_serie").Length(30).Not.Nullable();
            Map(x => x.Id_Nop, "id_nop");
            Map(x => x.Numero_Lote_Validade, "numero_lote_validade").Length(100);
            Map(x => x.Observacao, "observacao").Length(512);
            Map(x => x.Calcular_Valor_Unitario, "calcular_valor_unitario");
            Map(x => x.Valor_Total_Bruto, "valor_total_bruto").Precision(15).Scale(2);
            // The unit taxable value keeps 6 decimals, more than the 2 of the totals beside it, so
            // up to 11 digits remain before the point.
            Map(x => x.Valor_Unitario_Tributavel, "valor_unitario_tributavel").Precision(17).Scale(6);
            Map(x => x.Valor_Total_Tributavel, "valor_total_tributavel").Precision(15).Scale(2);
            Map(x => x.Percentual_Desconto, "percentual_desconto").Precision(11).Scale(6);
            Map(x => x.Id_Endereco_Estoque, "id_endereco_estoque");
            Map(x => x.Is_Servico, "is_servico");
            Map(x => x.Valor_Icms_Desonerado, "valor_icms_desonerado").Precision(15).Scale(2);
            Map(x => x.Tipo_Preco_Venda, "tipo_preco_venda");
            Map(x => x.Valor_Desconto_Scanntech, "valor_desconto_scanntech").Precision(12).Scale(2);
            Map(x => x.Percentual_Desconto_Scanntech, "percentual_desconto_scanntech").Precision(11).Scale(6);

            // Many-to-one link through id_operacao; an item cannot be saved without its operation.
            References<PDV_Operacao_Pdv>(x => x.Operacao, "id_operacao")
                .Not.Nullable();
            // Every item must reference a product, while the service and promotion links below are
            // optional.
            References<LGT_Produto>(x => x.Produto, "id_produto").Not.Nullable();
            References<ORS_Servico>(x => x.Servico, "id_servico");
            References<COM_Promocao>(x => x.Promocao, "id_promocao");
        }
    }
}
