/*
 * Maps FIS_Item_Nota_Fiscal_Edicao onto the item_nota_fiscal_edicao table for NHibernate through a
 * Fluent NHibernate ClassMap. All of the work happens in the constructor, which declares each
 * mapped property with its column, size and nullability. Rows are identified by the invoice key
 * and the item sequence together, not by a generated id. Scalar columns hold quantities, prices,
 * tax bases, rates and amounts. Many-to-one references tie each row to its product, variation,
 * NOP, tax situations and promotion.
 */
using System;
using Lansazo.Dominio.Entidades.Comercial;
using static Lansazo.Dominio.Entidades.Enumerados;
using Lansazo.Dominio.Entidades.Fiscal;
using Lansazo.Dominio.Entidades.Logistica;
using Lansazo.Util;
using NHibernate.Type;
using NHibernate.UserTypes;

namespace Lansazo.Dominio.Mapeamento.Fiscal{
    public class FIS_Item_Nota_Fiscal_EdicaoMap: FluentNHibernate.Mapping.ClassMap<FIS_Item_Nota_Fiscal_Edicao>{
        public FIS_Item_Nota_Fiscal_EdicaoMap(){
            Table("item_nota_fiscal_edicao");
            // The composite key has no separate key class, so loading an item needs both values.
            // Items of one invoice differ only by sequence, for example (key, 1) and (key, 2).
            CompositeId()
				.KeyProperty(x => x.Chave_Nota_Fiscal, "chave_nota_fiscal")
				.KeyProperty(x => x.Sequencia_Item_Nota_Fiscal, "sequencia_item_nota_fiscal");
			// Not.Nullable makes the column NOT NULL, so a null value here cannot be stored.
			Map(x => x.Codigo_Barras, "codigo_barras").Length(50).Not.Nullable();
			// Precision 12 with scale 5 leaves 7 integer digits, so quantities go up to
			// 9999999.99999.
			Map(x => x.Quantidade_Secundaria, "quantidade_secundaria").Precision(12).Scale(5).Not.Nullable();
			Map(x => x.Sigla_Unidade_Logistica_Secundaria, "sigla_unidade_logistica_secundaria").Length(20).Not.Nullable();
			Map(x => x.Quantidade_Primaria, "quantidade_primaria").Precision(12).Scale(5).Not.Nullable();
			Map(x => x.Sigla_Unidade_Logistica_Primaria, "sigla_unidade_logistica_primaria").Length(20).Not.Nullable();
			// Unit values keep six decimals (precision 17, scale 6), while the totals below keep
			// two (precision 15, scale 2), so 0.123456 fits here but a total holds at most values
			// like 1.23.
			Map(x => x.Valor_Unitario, "valor_unitario").Precision(17).Scale(6).Not.Nullable();
			Map(x => x.Valor_Unitario_Tributavel, "valor_unitario_tributavel").Precision(17).Scale(6).Not.Nullable();
			Map(x => x.Valor_Total, "valor_total").Precision(15).Scale(2).Not.Nullable();
			Map(x => x.Valor_Total_Liquido, "valor_total_liquido").Precision(15).Scale(2).Not.Nullable();
			Map(x => x.Valor_Total_Desconto, "valor_total_desconto").Precision(15).Scale(2).Not.Nullable();
			Map(x => x.Indicador_Movimentacao, "indicador_movimentacao").Not.Nullable();
			// Bases and amounts allow 10 integer digits with 2 decimals; rates with precision 5
			// and scale 2 top out at 999.99, so a rate written as 18.00 fits.
			Map(x => x.Valor_Base_Calculo_Icms, "valor_base_calculo_icms").Precision(12).Scale(2).Not.Nullable();
			Map(x => x.Aliquota_Icms, "aliquota_icms").Precision(5).Scale(2).Not.Nullable();
			Map(x => x.Valor_Icms, "valor_icms").Precision(12).Scale(2).Not.Nullable();
			Map(x => x.Valor_Base_Calculo_Icms_St, "valor_base_calculo_icms_st").Precision(12).Scale(2).Not.Nullable();
			Map(x => x.Aliquota_Icms_St, "aliquota_icms_st").Precision(5).Scale(2).Not.Nullable();
			Map(x => x.Valor_Icms_St, "valor_icms_st").Precision(12).Scale(2).Not.Nullable();
			Map(x => x.Valor_Base_Calculo_Ipi, "valor_base_calculo_ipi").Precision(12).Scale(2).Not.Nullable();
			Map(x => x.Aliquota_Ipi, "aliquota_ipi").Precision(5).Scale(2).Not.Nullable();
			Map(x => x.Valor_Ipi, "valor_ipi").Precision(12).Scale(2).Not.Nullable();
			// Unlike most columns around it, id_endereco_estoque has no Not.Nullable, so an item
			// may be saved without it.
			Map(x => x.Id_Endereco_Estoque, "id_endereco_estoque");

			Map(x => x.Codigo_Enquadramento_Ipi, "codigo_enquadramento_ipi").Length(3).Not.Nullable();
			Map(x => x.Valor_Ipi_Devolvido, "valor_ipi_devolvido").Precision(12).Scale(2);
			Map(x => x.Valor_Base_Calculo_Pis, "valor_base_calculo_pis").Precision(12).Scale(2).Not.Nullable();
			Map(x => x.Aliquota_Pis_Percentual, "aliquota_pis_percentual").Precision(5).Scale(2).Not.Nullable();
			Map(x => x.Quantidade_Base_Calculo_Pis, "quantidade_base_calculo_pis").Precision(12).Scale(3).Not.Nullable();
			Map(x => x.Aliquota_Pis_Valor, "aliquota_pis_valor").Precision(12).Scale(2).Not.Nullable();
			Map(x => x.Valor_Pis, "valor_pis").Precision(12).Scale(2).Not.Nullable();
			Map(x => x.Valor_Base_Calculo_Cofins, "valor_base_calculo_cofins").Precision(12).Scale(2).Not.Nullable();
			Map(x => x.Aliquota_Cofins_Percentual, "aliquota_cofins_percentual").Precision(5).Scale(2).Not.Nullable();
			Map(x => x.Quantidade_Base_Calculo_Cofins, "quantidade_base_calculo_cofins").Precision(12).Scale(3).Not.Nullable();
			Map(x => x.Aliquota_Cofins_Valor, "aliquota_cofins_valor").Precision(12).Scale(2).Not.Nullable();
			Map(x => x.Valor_Cofins, "valor_cofins").Precision(12).Scale(2).Not.Nullable();
			Map(x => x.Mva, "mva").Precision(5).Scale(2).Not.Nullable();
			Map(x => x.Numero_Serie, "numero_serie").Length(30).Not.Nullable();
			Map(x => x.Informacoes_Adicionais, "informacoes_adicionais").Length(500).Not.Nullable();
			// id_variacao is written through this property, so the Variacao reference below, which
			// reads the same column, has to stay non-writable.
			Map(x => x.Id_Variacao, "id_variacao").Not.Nullable();
			Map(x => x.CEST, "cest").Length(7);
			// The "0" default only shapes the column when NHibernate generates the schema; inserts
			// still send the property's own value.
			Map(x => x.FundoPobreza, "fundo_pobreza").Not.Nullable().Default("0").Precision(7).Scale(4);
			Map(x => x.Percentual_Red_BC_Icms, "percentual_red_bc_icms").Precision(12).Scale(4);
			// Order code and item sequence are plain columns rather than references, so no order
			// entity is loaded with the item.
			Map(x => x.Pedido_Codigo, "pedido_codigo");
			Map(x => x.Pedido_Sequencia_Item, "pedido_sequencia_item");
			Map(x => x.Aliquota_Interestadual_Icms_St, "aliquota_interestadual_icms_st");
			Map(x => x.Valor_Base_Calculo_Ii, "valor_base_calculo_ii").Precision(13).Scale(2);
			Map(x => x.Valor_Despesas_Aduaneiras_Ii, "valor_despesas_aduaneiras_ii").Precision(13).Scale(2);
			Map(x => x.Valor_Ii, "valor_ii").Precision(13).Scale(2);
			Map(x => x.Valor_Iof, "valor_iof").Precision(13).Scale(2);
			Map(x => x.Indicador_Escala, "indicador_escala").CustomType<IndicadorEscala>().Nullable();
			Map(x => x.Cnpj_Fabricante, "cnpj_fabricante");
			Map(x => x.Codigo_Beneficio_Fiscal, "codigo_beneficio_fiscal");
			Map(x => x.Calcular_Valor_Unitario, "calcular_valor_unitario");
            // From here to the last scalar mapping none is marked Not.Nullable, so these columns
            // may be null in the database.
            Map(x => x.Valor_Unitario_Liquido, "valor_unitario_liquido").Precision(17).Scale(6);
		    Map(x => x.Percentual_Desconto, "percentual_desconto").Precision(11).Scale(6);
            Map(x => x.Valor_Total_Tributavel, "valor_total_tributavel").Precision(15).Scale(2);
            Map(x => x.Valor_Icms_Operacao, "valor_icms_operacao").Precision(15).Scale(2);
        	Map(x => x.Percentual_Deferimento_Icms, "perc_deferimento_icms").Precision(7).Scale(4);
        	Map(x => x.Valor_Icms_Deferido, "valor_icms_deferido").Precision(15).Scale(2);
            Map(x => x.Valor_Acrescimo, "valor_acrescimo").Precision(15).Scale(2);
            Map(x => x.Descricao_Item, "descricao_item").Length(200);
			Map(x => x.Valor_Icms_Desonerado, "valor_icms_desonerado").Precision(15).Scale(2);
            Map(x =>x.Percentual_Mercadoria_Devolvida,"percentual_mercadoria_devolvida").Precision(12).Scale(2);
			Map(x => x.Calcular_Impostos_Manualmente, "calcular_impostos_manualmente");
			// Quantities here keep three decimals, and rates and percentages keep four, so
			// precision 7 with scale 4 allows at most 999.9999.
			Map(x => x.Qtd_Base_Calculo_Icms_Ret_Mono, "qtd_base_calculo_icms_ret_mono").Precision(12).Scale(3);
			Map(x => x.Aliquota_Ad_Rem_Icms_Ret, "aliquota_ad_rem_icms_ret").Precision(7).Scale(4);
			Map(x => x.Valor_Icms_Ret_Mono, "valor_icms_ret_mono").Precision(15).Scale(2);
			Map(x => x.Uf_Origem_Comb, "uf_origem_comb");
			Map(x => x.Indicador_Importacao_Comb, "indicador_importacao_comb");
			Map(x => x.Percentual_Origem_Uf_Comb, "percentual_origem_uf_comb").Precision(7).Scale(4);
			Map(x => x.Percentual_Biodiesel, "percentual_biodiesel").Precision(7).Scale(4);

			References(x => x.Produto).Column("id_produto").Not.Nullable();
			// Variacao shares id_produto with Produto and id_variacao with Id_Variacao, so it is
			// kept out of insert and update; if it also wrote them, the same columns would appear
			// twice in the SQL. Cascade.None keeps saves of the item from reaching the variation.
			References(x => x.Variacao).Columns("id_produto","id_variacao").Cascade.None().Not.Update().Not.Insert().ReadOnly();
			// Each item must carry a NOP and a situation for each of ICMS, IPI, PIS and COFINS.
			References(x => x.Nop, "id_nop").Not.Nullable();
			References(x => x.Situacao_Tributaria_Icms, "id_situacao_tributaria_icms").Not.Nullable();
			References(x => x.Situacao_Tributaria_Ipi, "id_situacao_tributaria_ipi").Not.Nullable();
			References(x => x.Situacao_Tributaria_Pis, "id_situacao_tributaria_pis").Not.Nullable();
			References(x => x.Situacao_Tributaria_Cofins, "id_situacao_tributaria_cofins").Not.Nullable();
			// The Simples Nacional situation and the promotion are optional, so these foreign keys
			// may be null.
			References(x => x.Situacao_Tributaria_Simples_Nacional, "id_situacao_tributaria_simples_nacional");
			References(x => x.Promocao, "id_promocao");
        }
    }
}
