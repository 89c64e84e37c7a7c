/*
 * Maps the invoice item entity to the item_nota_fiscal table with FluentNHibernate, so NHibernate
 * can load and save items as part of their parent invoice. The key is the parent invoice plus a
 * sequence number, and the three child collections at the end are joined back to an item by that
 * same column pair. Most columns are scalar values with a fixed length or decimal precision. The
 * product variation reference is read-only because it reuses columns that other mappings already
 * write.
 */
using System;
using FluentNHibernate;
using FluentNHibernate.Mapping;
using static Lansazo.Dominio.Entidades.Enumerados;
using Lansazo.Dominio.Entidades.Fiscal;

namespace Lansazo.Dominio.Mapeamento.Fiscal
{
	/// <summary>
	/// Mapping class that NHibernate picks up when it builds the session factory, so there is no
	/// code that creates it directly.
	/// </summary>
	public class FIS_Item_Nota_FiscalMap : ClassMap<FIS_Item_Nota_Fiscal>
	{
		/// <summary>
		/// All the mapping is declared in the constructor. The order of Map calls affects only the
		/// generated mapping, not the key or the column positions in the table.
		/// </summary>
		public FIS_Item_Nota_FiscalMap()
		{
			base.Table("item_nota_fiscal");
			// The key is the pair (id_nota_fiscal, sequencia_item_nota_fiscal), so a sequence
			// number only has to be unique within one invoice. Nota_Fiscal is a many-to-one inside
			// the key, so an item cannot be saved until its invoice has an id.
			base.CompositeId()
				.KeyReference(x => x.Nota_Fiscal, "id_nota_fiscal")
				.KeyProperty(x => x.Sequencia_Item_Nota_Fiscal, "sequencia_item_nota_fiscal");

			// Also the second column of the read-only Variacao reference, so this property is what
			// actually writes id_variacao.
			base.Map(x => x.Id_Variacao, "id_variacao").Not.Nullable();
			base.Map(x => x.Codigo_Barras, "codigo_barras").Length(50).Not.Nullable();
			// Precision 12 with scale 5 leaves 7 integer digits, so the largest value is
			// 9999999.99999.
			base.Map(x => x.Quantidade_Secundaria, "quantidade_secundaria").Precision(12).Scale(5).Not.Nullable();
			base.Map(x => x.Sigla_Unidade_Logistica_Secundaria, "sigla_unidade_logistica_secundaria").Length(20).Not.Nullable();
			base.Map(x => x.Quantidade_Primaria, "quantidade_primaria").Precision(12).Scale(5).Not.Nullable();
			base.Map(x => x.Sigla_Unidade_Logistica_Primaria, "sigla_unidade_logistica_primaria").Length(20).Not.Nullable();
			// Unit prices keep 6 decimals (17,6 leaves 11 integer digits), while the totals below
			// keep only 2 decimals.
			base.Map(x => x.Valor_Unitario, "valor_unitario").Precision(17).Scale(6).Not.Nullable();
			base.Map(x => x.Valor_Unitario_Tributavel, "valor_unitario_tributavel").Precision(17).Scale(6).Not.Nullable();
			base.Map(x => x.Valor_Total, "valor_total").Precision(15).Scale(2).Not.Nullable();
			base.Map(x => x.Valor_Total_Liquido, "valor_total_liquido").Precision(15).Scale(2).Not.Nullable();
			base.Map(x => x.Valor_Total_Desconto, "valor_total_desconto").Precision(15).Scale(2).Not.Nullable();
			base.Map(x => x.Indicador_Movimentacao, "indicador_movimentacao").Not.Nullable();
			base.Map(x => x.Valor_Base_Calculo_Icms, "valor_base_calculo_icms").Precision(12).Scale(2).Not.Nullable();
			// Rate columns use precision 5 with scale 2, so they range up to 999.99, for example
			// 18.00 for an 18% rate.
			base.Map(x => x.Aliquota_Icms, "aliquota_icms").Precision(5).Scale(2).Not.Nullable();
			base.Map(x => x.Valor_Icms, "valor_icms").Precision(12).Scale(2).Not.Nullable();
			base.Map(x => x.Valor_Base_Calculo_Icms_St, "valor_base_calculo_icms_st").Precision(12).Scale(2).Not.Nullable();
			base.Map(x => x.Aliquota_Icms_St, "aliquota_icms_st").Precision(5).Scale(2).Not.Nullable();
			base.Map(x => x.Valor_Icms_St, "valor_icms_st").Precision(12).Scale(2).Not.Nullable();
			base.Map(x => x.Valor_Base_Calculo_Ipi, "valor_base_calculo_ipi").Precision(12).Scale(2).Not.Nullable();
			base.Map(x => x.Aliquota_Ipi, "aliquota_ipi").Precision(5).Scale(2).Not.Nullable();
			base.Map(x => x.Valor_Ipi, "valor_ipi").Precision(12).Scale(2).Not.Nullable();
			// Mapped without Not.Nullable, so an item may have no stock address.
			base.Map(x => x.Id_Endereco_Estoque, "id_endereco_estoque");
			base.Map(x => x.Codigo_Enquadramento_Ipi, "codigo_enquadramento_ipi").Length(3).Not.Nullable();
			base.Map(x => x.Valor_Ipi_Devolvido, "valor_ipi_devolvido").Precision(12).Scale(2);
			base.Map(x => x.Valor_Base_Calculo_Pis, "valor_base_calculo_pis").Precision(12).Scale(2).Not.Nullable();
			base.Map(x => x.Aliquota_Pis_Percentual, "aliquota_pis_percentual").Precision(5).Scale(2).Not.Nullable();
			// The quantity bases here and at 50 keep 3 decimals, unlike the 2-decimal value bases
			// beside them.
			base.Map(x => x.Quantidade_Base_Calculo_Pis, "quantidade_base_calculo_pis").Precision(12).Scale(3).Not.Nullable();
			base.Map(x => x.Aliquota_Pis_Valor, "aliquota_pis_valor").Precision(12).Scale(2).Not.Nullable();
			base.Map(x => x.Valor_Pis, "valor_pis").Precision(12).Scale(2).Not.Nullable();
			base.Map(x => x.Valor_Base_Calculo_Cofins, "valor_base_calculo_cofins").Precision(12).Scale(2).Not.Nullable();
			base.Map(x => x.Aliquota_Cofins_Percentual, "aliquota_cofins_percentual").Precision(5).Scale(2).Not.Nullable();
			base.Map(x => x.Quantidade_Base_Calculo_Cofins, "quantidade_base_calculo_cofins").Precision(12).Scale(3).Not.Nullable();
			base.Map(x => x.Aliquota_Cofins_Valor, "aliquota_cofins_valor").Precision(12).Scale(2).Not.Nullable();
			base.Map(x => x.Valor_Cofins, "valor_cofins").Precision(12).Scale(2).Not.Nullable();
			base.Map(x => x.Aliquota_Icms_Simples_Nacional, "aliquota_icms_simples_nacional").Precision(5).Scale(2).Not.Nullable();
			base.Map(x => x.Valor_Icms_Simples_Nacional, "valor_icms_simples_nacional").Precision(12).Scale(2).Not.Nullable();
			base.Map(x => x.Valor_Frete, "valor_frete").Precision(12).Scale(2).Not.Nullable();
			base.Map(x => x.Valor_Seguro, "valor_seguro").Precision(12).Scale(2).Not.Nullable();
			base.Map(x => x.Valor_Outras_Despesas_Acessorias, "valor_outras_despesas_acessorias").Precision(12).Scale(2).Not.Nullable();
			base.Map(x => x.Mva, "mva").Precision(5).Scale(2).Not.Nullable();
			base.Map(x => x.Numero_Serie, "numero_serie").Length(30).Not.Nullable();
			base.Map(x => x.Informacoes_Adicionais, "informacoes_adicionais").Length(500).Not.Nullable();
			// Length 7 only sizes the string column in the generated schema.
			base.Map(x => x.CEST, "cest").Length(7);
			base.Map(x => x.Percentual_Red_BC_Icms, "percentual_red_bc_icms").Precision(12).Scale(4);
			base.Map(x => x.Pedido_Codigo, "pedido_codigo");
			base.Map(x => x.Pedido_Sequencia_Item, "pedido_sequencia_item");
			// No precision or scale is given, so the column follows the defaults for the
			// property's type.
			base.Map(x => x.Aliquota_Interestadual_Icms_St, "aliquota_interestadual_icms_st");
			base.Map(x => x.Valor_Base_Calculo_Ii, "valor_base_calculo_ii").Precision(13).Scale(2);
			base.Map(x => x.Valor_Despesas_Aduaneiras_Ii, "valor_despesas_aduaneiras_ii").Precision(13).Scale(2);
			base.Map(x => x.Valor_Ii, "valor_ii").Precision(13).Scale(2);
			base.Map(x => x.Valor_Iof, "valor_iof").Precision(13).Scale(2);
			// The IndicadorEscala custom type converts the stored value to and from that type.
			// Nullable lets items without the indicator be saved.
			base.Map(x => x.Indicador_Escala, "indicador_escala").CustomType<IndicadorEscala>().Nullable();
			base.Map(x => x.Cnpj_Fabricante, "cnpj_fabricante");
			base.Map(x => x.Codigo_Beneficio_Fiscal, "codigo_beneficio_fiscal");
			base.Map(x => x.Hash_Md5, "hash_md5");
			//Fundo de Pobreza
			base.Map(x => x.Percentual_Fundo_Pobreza, "percentual_fundo_pobreza");
			base.Map(x => x.Valor_Fundo_Pobreza, "valor_fundo_pobreza");
			base.Map(x => x.Valor_Bc_Fundo_Pobreza, "valor_bc_fundo_pobreza");
			//Fundo de Pobreza - Retorno de ICMS ST
			base.Map(x => x.Percentual_Fundo_Pobreza_St, "percentual_fundo_pobreza_st");
			base.Map(x => x.Valor_Fundo_Pobreza_St, "valor_fundo_pobreza_st");
			base.Map(x => x.Valor_Bc_Fundo_Pobreza_St, "valor_bc_fundo_pobreza_st");
			//Fundo de Pobreza - Antecipado
			base.Map(x => x.Percentual_Fundo_Pobreza_Ret, "percentual_fundo_pobreza_ret");
			base.Map(x => x.Valor_Fundo_Pobreza_Ret, "valor_fundo_pobreza_ret");
			base.Map(x => x.Valor_Bc_Fundo_Pobreza_Ret, "valor_bc_fundo_pobreza_ret");
			//ICMS ST - Retido anteriormente por ST
			base.Map(x => x.Valor_Bc_Icms_St_Retido, "valor_bc_icms_st_retido").Precision(15).Scale(2);
			base.Map(x => x.Valor_Icms_St_Retido, "valor_icms_st_retido").Precision(15).Scale(2);
			base.Map(x => x.Valor_Icms_Substituto, "valor_icms_substituto").Precision(15).Scale(2);
			//ICMS Efetivo
			base.Map(x => x.Perc_Red_Bc_Icms_Efetivo, "perc_red_bc_icms_efetivo").Precision(7).Scale(4);
			base.Map(x => x.Valor_Bc_Icms_Efetivo, "valor_bc_icms_efetivo").Precision(15).Scale(2);
			base.Map(x => x.Perc_Icms_Efetivo, "perc_icms_efetivo").Precision(15).Scale(2);
			base.Map(x => x.Valor_Icms_Efetivo, "valor_icms_efetivo").Precision(15).Scale(2);

			base.Map(x => x.Calcular_Valor_Unitario, "calcular_valor_unitario");

			base.Map(x => x.Valor_Unitario_Liquido, "valor_unitario_liquido").Precision(17).Scale(6);
			base.Map(x => x.Percentual_Desconto, "percentual_desconto").Precision(11).Scale(6);
			base.Map(x => x.Valor_Total_Tributavel, "valor_total_tributavel").Precision(15).Scale(2);
			base.Map(x => x.Valor_Icms_Operacao, "valor_icms_operacao").Precision(15).Scale(2);
			// The property name and the column name differ here (perc_ rather than percentual_),
			// so searching by property name will not find the column.
			base.Map(x => x.Percentual_Deferimento_Icms, "perc_deferimento_icms").Precision(7).Scale(4);
			base.Map(x => x.Valor_Icms_Deferido, "valor_icms_deferido").Precision(15).Scale(2);
			base.Map(x => x.Valor_Acrescimo, "valor_acrescimo").Precision(15).Scale(2);
			base.Map(x => x.Descricao_Item, "descricao_item").Length(200);

			base.Map(x => x.Percentual_Credito_Icms_Simples_Nacional, "percentual_credito_icms_simples_nacional").Precision(7).Scale(4);
			base.Map(x => x.Valor_Credito_Icms_Simples_Nacional, "valor_credito_icms_simples_nacional").Precision(15).Scale(2);
			base.Map(x => x.Valor_Icms_Desonerado, "valor_icms_desonerado").Precision(15).Scale(2);

			base.Map(x => x.Percentual_Mercadoria_Devolvida, "percentual_mercadoria_devolvida").Precision(15).Scale(2);

			base.Map(x => x.Food_Valor_Taxa_Servico, "food_valor_taxa_servico").Precision(15).Scale(2);
			base.Map(x => x.Food_Numero_Comanda, "food_numero_comanda").Length(100);
			base.Map(x => x.Food_Numero_Mesa, "food_numero_mesa").Length(100);
			base.Map(x => x.Calcular_Impostos_Manualmente, "calcular_impostos_manualmente");

			// A quantity base with 3 decimals and a per-unit rate with 4 decimals (7,4) feed the
			// 2-decimal value column that follows.
			base.Map(x => x.Qtd_Base_Calculo_Icms_Ret_Mono, "qtd_base_calculo_icms_ret_mono").Precision(12).Scale(3);		
			base.Map(x => x.Aliquota_Ad_Rem_Icms_Ret, "aliquota_ad_rem_icms_ret").Precision(7).Scale(4);				
			base.Map(x => x.Valor_Icms_Ret_Mono, "valor_icms_ret_mono").Precision(15).Scale(2);

			//Combustivel
			base.Map(x => x.Uf_Origem_Comb, "uf_origem_comb");
			base.Map(x => x.Indicador_Importacao_Comb, "indicador_importacao_comb");
			// Percentages in this fuel group keep 4 decimals, for example 12.3456.
			base.Map(x => x.Percentual_Origem_Uf_Comb, "percentual_origem_uf_comb").Precision(7).Scale(4);
			base.Map(x => x.Percentual_Biodiesel, "percentual_biodiesel").Precision(7).Scale(4);

			base.Map(x => x.Preco_Custo, "preco_custo").Precision(12).Scale(2);
			base.Map(x => x.Preco_Aquisicao, "preco_aquisicao").Precision(12).Scale(2);
			base.Map(x => x.Preco_Custo_Medio, "preco_custo_medio").Precision(12).Scale(2);
			base.Map(x => x.Preco_Aquisicao_Medio, "preco_aquisicao_medio").Precision(12).Scale(2);

			// Variacao shares id_produto with Produto (140) and id_variacao with Id_Variacao (19).
			// NHibernate does not allow one column to be written by two mappings, so this
			// reference is excluded from inserts and updates. Assigning a different Variacao is
			// never persisted; change Produto and Id_Variacao instead.
			base.References(x => x.Variacao)
				.Columns("id_produto", "id_variacao")
				.Cascade.None()
				.Not.Update()
				.Not.Insert()
				.ReadOnly();

			// This is the only mapping that writes id_produto, which also serves as the first
			// column of the Variacao reference above.
			base.References(x => x.Produto, "id_produto").Not.Nullable();
			base.References(x => x.Nop, "id_nop").Not.Nullable();
			base.References(x => x.Situacao_Tributaria_Icms, "id_situacao_tributaria_icms").Not.Nullable();
			base.References(x => x.Situacao_Tributaria_Pis, "id_situacao_tributaria_pis").Not.Nullable();
			base.References(x => x.Situacao_Tributaria_Ipi, "id_situacao_tributaria_ipi").Not.Nullable();
			base.References(x => x.Situacao_Tributaria_Cofins, "id_situacao_tributaria_cofins").Not.Nullable();
			// The Simples Nacional tax situation, food customer and promotion references below
			// have no Not.Nullable, so each can be left empty.
			base.References(x => x.Situacao_Tributaria_Simples_Nacional, "id_situacao_tributaria_simples_nacional");
			base.References(x => x.Food_Cliente, "food_id_cliente");
			base.References(x => x.Promocao, "id_promocao");

			// The key columns are listed in the same order as the composite id. Inverse means the
			// child rows set these columns through their own mapping, so each child must point to
			// its item. AllDeleteOrphan saves and deletes children together with the item, and
			// deletes any child that is removed from the collection.
			this.HasMany(x => x.ItensNotaFiscalDeclaracaoImportacao).KeyColumns.Add("id_nota_fiscal", "sequencia_item_nota_fiscal").Cascade.AllDeleteOrphan().Inverse();
			// Uses the same key pair and cascade rules as the import declaration collection.
			this.HasMany(x => x.ItensNotaFiscalRastro).KeyColumns.Add("id_nota_fiscal", "sequencia_item_nota_fiscal").Cascade.AllDeleteOrphan().Inverse();
			// Uses the same key pair and cascade rules as the import declaration collection.
			this.HasMany(x => x.ItensNotaFiscalExportacao).KeyColumns.Add("id_nota_fiscal", "sequencia_item_nota_fiscal").Cascade.AllDeleteOrphan().Inverse();
		}
	}
}
