/*
 * Maps the invoice item entity to the item_nota_fiscal table through Fluent NHibernate, giving
 * each property its column and, where set, its length, decimal precision and scale, and
 * nullability. Each item is keyed by its sequence number together with the owning invoice, so the
 * invoice id is part of the item's identity. Product, Nop and the four tax-situation records load
 * as many-to-one references, while a second reference to the variation only reads columns that
 * other mappings write. Import declarations hang off the item as a cascaded collection whose
 * foreign key is written by the child mapping in FIS_Item_Nota_Fiscal_Declar_ImportMap.
 */
using ERP.API.Dominio.Entidades.Fiscal;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Fiscal
{
    public class FIS_Item_Nota_FiscalMap : ClassMap<FIS_Item_Nota_Fiscal>
    {
        public FIS_Item_Nota_FiscalMap()
        {
            this.Table("item_nota_fiscal");

            // The key is the pair (sequencia_item_nota_fiscal, id_nota_fiscal) in that order, and
            // the child collection below and the child's reference list the same columns in the
            // same order, so reordering one means reordering all. Being a KeyReference, the
            // invoice half loads as a Nota_Fiscal entity rather than a raw id.
            this.CompositeId()
                .KeyProperty(x => x.Sequencia_Item_Nota_Fiscal, "sequencia_item_nota_fiscal")
                .KeyReference(x => x.Nota_Fiscal, "id_nota_fiscal");

            // Foreign Keys

            this.Map(x => x.Id_Variacao, "id_variacao").Not.Nullable();

            // Not.Nullable makes NHibernate's not-null check reject saving an item whose property
            // is null; Length(50) sizes the column for schema generation and does not shorten
            // longer strings.
            this.Map(x => x.Codigo_Barras, "codigo_barras").Length(50).Not.Nullable();
            // Precision 12 with scale 3 leaves nine digits before the point, so the largest
            // quantity stored is 999999999.999.
            this.Map(x => x.Quantidade_Secundaria, "quantidade_secundaria").Precision(12).Scale(3).Not.Nullable();
            this.Map(x => x.Sigla_Unidade_Logistica_Secundaria, "sigla_unidade_logistica_secundaria").Length(20).Not.Nullable();
            this.Map(x => x.Quantidade_Primaria, "quantidade_primaria").Precision(12).Scale(3).Not.Nullable();
            this.Map(x => x.Sigla_Unidade_Logistica_Primaria, "sigla_unidade_logistica_primaria").Length(20).Not.Nullable();
            // Unit values keep six decimals (at most 99999999.999999) while the totals below keep
            // two, so a unit price of 0.123456 is stored unrounded.
            this.Map(x => x.Valor_Unitario, "valor_unitario").Precision(14).Scale(6).Not.Nullable();
            this.Map(x => x.Valor_Unitario_Tributavel, "valor_unitario_tributavel").Precision(14).Scale(6).Not.Nullable();
            // Totals use precision 12 and scale 2, at most 9999999999.99, and most tax base and
            // tax value columns below share that shape.
            this.Map(x => x.Valor_Total, "valor_total").Precision(12).Scale(2).Not.Nullable();
            this.Map(x => x.Valor_Total_Liquido, "valor_total_liquido").Precision(12).Scale(2).Not.Nullable();
            this.Map(x => x.Valor_Total_Desconto, "valor_total_desconto").Precision(12).Scale(2).Not.Nullable();
            this.Map(x => x.Indicador_Movimentacao, "indicador_movimentacao").Not.Nullable();
            this.Map(x => x.Valor_Base_Calculo_Icms, "valor_base_calculo_icms").Precision(12).Scale(2).Not.Nullable();
            // Rates use precision 5 and scale 2, up to 999.99; a 17.5 percent rate is stored as
            // 17.50.
            this.Map(x => x.Aliquota_Icms, "aliquota_icms").Precision(5).Scale(2).Not.Nullable();
            this.Map(x => x.Valor_Icms, "valor_icms").Precision(12).Scale(2).Not.Nullable();
            this.Map(x => x.Valor_Base_Calculo_Icms_St, "valor_base_calculo_icms_st").Precision(12).Scale(2).Not.Nullable();
            this.Map(x => x.Aliquota_Icms_St, "aliquota_icms_st").Precision(5).Scale(2).Not.Nullable();
            this.Map(x => x.Valor_Icms_St, "valor_icms_st").Precision(12).Scale(2).Not.Nullable();
            this.Map(x => x.Valor_Base_Calculo_Ipi, "valor_base_calculo_ipi").Precision(12).Scale(2).Not.Nullable();
            this.Map(x => x.Aliquota_Ipi, "aliquota_ipi").Precision(5).Scale(2).Not.Nullable();
            this.Map(x => x.Valor_Ipi, "valor_ipi").Precision(12).Scale(2).Not.Nullable();
            this.Map(x => x.Id_Endereco_Estoque, "id_endereco_estoque");
            this.Map(x => x.Codigo_Enquadramento_Ipi, "codigo_enquadramento_ipi").Length(3).Not.Nullable();
            this.Map(x => x.Valor_Base_Calculo_Pis, "valor_base_calculo_pis").Precision(12).Scale(2).Not.Nullable();
            this.Map(x => x.Aliquota_Pis_Percentual, "aliquota_pis_percentual").Precision(5).Scale(2).Not.Nullable();
            // Besides the percentage rate, PIS has a three-decimal quantity base and a per-unit
            // rate amount on the next line; COFINS repeats the same pattern below.
            this.Map(x => x.Quantidade_Base_Calculo_Pis, "quantidade_base_calculo_pis").Precision(12).Scale(3).Not.Nullable();
            this.Map(x => x.Aliquota_Pis_Valor, "aliquota_pis_valor").Precision(12).Scale(2).Not.Nullable();
            this.Map(x => x.Valor_Pis, "valor_pis").Precision(12).Scale(2).Not.Nullable();
            this.Map(x => x.Valor_Base_Calculo_Cofins, "valor_base_calculo_cofins").Precision(12).Scale(2).Not.Nullable();
            this.Map(x => x.Aliquota_Cofins_Percentual, "aliquota_cofins_percentual").Precision(5).Scale(2).Not.Nullable();
            this.Map(x => x.Quantidade_Base_Calculo_Cofins, "quantidade_base_calculo_cofins").Precision(12).Scale(3).Not.Nullable();
            this.Map(x => x.Aliquota_Cofins_Valor, "aliquota_cofins_valor").Precision(12).Scale(2).Not.Nullable();
            this.Map(x => x.Valor_Cofins, "valor_cofins").Precision(12).Scale(2).Not.Nullable();
            this.Map(x => x.Id_Situacao_Tributaria_Simples_Nacional, "id_situacao_tributaria_simples_nacional");
            this.Map(x => x.Aliquota_Icms_Simples_Nacional, "aliquota_icms_simples_nacional").Precision(5).Scale(2).Not.Nullable();
            this.Map(x => x.Valor_Icms_Simples_Nacional, "valor_icms_simples_nacional").Precision(12).Scale(2).Not.Nullable();
            this.Map(x => x.Valor_Frete, "valor_frete").Precision(12).Scale(2).Not.Nullable();
            this.Map(x => x.Valor_Seguro, "valor_seguro").Precision(12).Scale(2).Not.Nullable();
            this.Map(x => x.Valor_Outras_Despesas_Acessorias, "valor_outras_despesas_acessorias").Precision(12).Scale(2).Not.Nullable();
            this.Map(x => x.Mva, "mva").Precision(5).Scale(2).Not.Nullable();
            this.Map(x => x.Numero_Serie, "numero_serie").Length(30).Not.Nullable();
            this.Map(x => x.Informacoes_Adicionais, "informacoes_adicionais").Length(500).Not.Nullable();
            this.Map(x => x.CEST, "cest").Length(7);
            this.Map(x => x.Percentual_Red_BC_Icms, "percentual_red_bc_icms").Precision(12).Scale(3);
            this.Map(x => x.Pedido_Codigo, "pedido_codigo");
            this.Map(x => x.Pedido_Sequencia_Item, "pedido_sequencia_item");
            // Mappings with no length, precision or scale, like this one, take NHibernate's
            // default column type for the property's .NET type, and without Not.Nullable they
            // accept null.
            this.Map(x => x.Aliquota_Interestadual_Icms_St, "aliquota_interestadual_icms_st");

            this.Map(x => x.Valor_Base_Calculo_Ii, "valor_base_calculo_ii").Precision(13).Scale(2);
            this.Map(x => x.Valor_Despesas_Aduaneiras_Ii, "valor_despesas_aduaneiras_ii").Precision(13).Scale(2);
            this.Map(x => x.Valor_Ii, "valor_ii").Precision(13).Scale(2);
            this.Map(x => x.Valor_Iof, "valor_iof").Precision(13).Scale(2);
            // CustomType with the enum type stores the enum's numeric value instead of its name,
            // and Nullable lets an item have no scale indicator.
            this.Map(x => x.Indicador_Escala, "indicador_escala").CustomType<Enumerados.IndicadorEscala>().Nullable();
            this.Map(x => x.Cnpj_Fabricante, "cnpj_fabricante");
            this.Map(x => x.Codigo_Beneficio_Fiscal, "codigo_beneficio_fiscal");
            this.Map(x => x.Hash_Md5, "hash_md5");
            this.Map(x => x.Percentual_Fundo_Pobreza, "percentual_fundo_pobreza");
            this.Map(x => x.Valor_Fundo_Pobreza, "valor_fundo_pobreza");
            this.Map(x => x.Valor_Bc_Fundo_Pobreza, "valor_bc_fundo_pobreza");
            this.Map(x => x.Percentual_Fundo_Pobreza_St, "percentual_fundo_pobreza_st");
            this.Map(x => x.Valor_Fundo_Pobreza_St, "valor_fundo_pobreza_st");
            this.Map(x => x.Valor_Bc_Fundo_Pobreza_St, "valor_bc_fundo_pobreza_st");
            this.Map(x => x.Percentual_Fundo_Pobreza_Ret, "percentual_fundo_pobreza_ret");
            this.Map(x => x.Valor_Fundo_Pobreza_Ret, "valor_fundo_pobreza_ret");
            this.Map(x => x.Valor_Bc_Fundo_Pobreza_Ret, "valor_bc_fundo_pobreza_ret");
            this.Map(x => x.Valor_Bc_Icms_St_Retido, "valor_bc_icms_st_retido").Precision(15).Scale(2);
            this.Map(x => x.Valor_Icms_St_Retido, "valor_icms_st_retido").Precision(15).Scale(2);
            this.Map(x => x.Valor_Icms_Substituto, "valor_icms_substituto").Precision(15).Scale(2);
            // The effective base-reduction percentage keeps four decimals (precision 7, scale 4,
            // at most 999.9999), while the effective ICMS rate two lines down keeps two.
            this.Map(x => x.Perc_Red_Bc_Icms_Efetivo, "perc_red_bc_icms_efetivo").Precision(7).Scale(4);
            this.Map(x => x.Valor_Bc_Icms_Efetivo, "valor_bc_icms_efetivo").Precision(15).Scale(2);
            this.Map(x => x.Perc_Icms_Efetivo, "perc_icms_efetivo").Precision(15).Scale(2);
            this.Map(x => x.Valor_Icms_Efetivo, "valor_icms_efetivo").Precision(15).Scale(2);
            this.Map(x => x.Calcular_Valor_Unitario, "calcular_valor_unitario");

            this.Map(x => x.Valor_Unitario_Liquido, "valor_unitario_liquido").Precision(17).Scale(6);
            this.Map(x => x.Percentual_Desconto, "percentual_desconto").Precision(11).Scale(6);
            this.Map(x => x.Valor_Total_Tributavel, "valor_total_tributavel").Precision(15).Scale(2);
            this.Map(x => x.Valor_Icms_Operacao, "valor_icms_operacao").Precision(15).Scale(2);
            this.Map(x => x.Percentual_Deferimento_Icms, "perc_deferimento_icms").Precision(7).Scale(4);
            this.Map(x => x.Valor_Icms_Deferido, "valor_icms_deferido").Precision(15).Scale(2);
            this.Map(x => x.Valor_Acrescimo, "valor_acrescimo").Precision(15).Scale(2);


            // Variacao is loaded from (id_produto, id_variacao), but those columns are already
            // written by the Produto reference and the Id_Variacao property; Not.Insert,
            // Not.Update and ReadOnly stop NHibernate writing them twice, which it rejects as a
            // repeated column. To change the variation, set Id_Variacao and Produto, since
            // assigning Variacao alone is never persisted.
            this.References(x => x.Variacao)
                .Columns("id_produto", "id_variacao")
                .Cascade.None()
                .Not.Update()
                .Not.Insert()
                .ReadOnly();

            // Produto owns the id_produto column that the read-only Variacao reference also reads.
            this.References(x => x.Produto, "id_produto").Not.Nullable();
            this.References(x => x.Nop, "id_nop").Not.Nullable();
            this.References(x => x.Situacao_Tributaria_Icms, "id_situacao_tributaria_icms").Not.Nullable();
            this.References(x => x.Situacao_Tributaria_Pis, "id_situacao_tributaria_pis").Not.Nullable();
            this.References(x => x.Situacao_Tributaria_Ipi, "id_situacao_tributaria_ipi").Not.Nullable();
            this.References(x => x.Situacao_Tributaria_Cofins, "id_situacao_tributaria_cofins").Not.Nullable();

            // Inverse hands the foreign key to the child's Item_Nota_Fiscal reference, so each
            // declaration needs that reference set before saving or the child's not-null check
            // fails. AllDeleteOrphan saves and deletes declarations along with the item and
            // deletes any declaration removed from the collection.
            this.HasMany(x => x.ItensNotaFiscalDeclaracaoImportacao)
                .KeyColumns.Add("sequencia_item_nota_fiscal", "id_nota_fiscal")
                .Cascade.AllDeleteOrphan()
                .Inverse();
        }
    }
}
