/*
 * Maps the invoice item entity onto the dravator_item_nota_fiscal table through FluentNHibernate,
 * which runs this constructor when mappings are built and turns each call into column metadata
 * used for loading, saving and schema generation. Each row holds product identity, quantities in
 * two units, prices, and per-tax bases, rates and amounts, and points to its parent invoice
 * through id_nota_fiscal. The column names given here are the ones NHibernate uses in SQL, so they
 * must match the database exactly.
 */
#region

using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.PDV;

#endregion

namespace Lansazo.Dominio.Mapeamento.PDV
{
    public class PDV_Dravator_Item_Nota_FiscalMap : ClassMap<PDV_Dravator_Item_Nota_Fiscal>
    {
        public PDV_Dravator_Item_Nota_FiscalMap() 
        {
            Table("dravator_item_nota_fiscal");
            // Native lets NHibernate pick the key generator that suits the configured dialect,
            // such as an identity column or a sequence, so the key comes from the database on
            // insert rather than from the entity.
            Id(x => x.Id_Item_Nota_Fiscal, "id_item_nota_fiscal").GeneratedBy.Native();
            // Not.Nullable marks the column NOT NULL in generated schema and makes NHibernate
            // check the property for null before writing.
            Map(x => x.Sequencia_Item_Nota_Fiscal, "sequencia_item_nota_fiscal").Not.Nullable();
            Map(x => x.Id_Produto, "id_produto").Not.Nullable();
            Map(x => x.Id_Variacao, "id_variacao").Not.Nullable();
            Map(x => x.Codigo_Barras, "codigo_barras").Length(50).Not.Nullable();
            // Precision is the total digit count and Scale the digits after the point, so 12,3
            // holds values up to 999999999.999; quantities keep three decimals while the money
            // columns below use 12,2.
            Map(x => x.Quantidade_Secundaria, "quantidade_secundaria").Precision(12).Scale(3).Not.Nullable();
            Map(x => x.Sigla_Unidade_Logistica_Secundaria, "sigla_unidade_logistica_secundaria").Length(20).Not.Nullable();
            Map(x => x.Quantidade_Primaria, "quantidade_primaria").Precision(12).Scale(3).Not.Nullable();
            Map(x => x.Sigla_Unidade_Logistica_Primaria, "sigla_unidade_logistica_primaria").Length(20).Not.Nullable();
            // The unit value keeps six decimals, and 14,6 leaves eight integer digits, up to
            // 99999999.999999, so fractional unit prices are stored without the two-decimal
            // rounding of the total in the next column.
            Map(x => x.Valor_Unitario, "valor_unitario").Precision(14).Scale(6).Not.Nullable();
            Map(x => x.Valor_Total, "valor_total").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Valor_Total_Desconto, "valor_total_desconto").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Indicador_Movimentacao, "indicador_movimentacao").Not.Nullable();
            Map(x => x.Id_Situacao_Tributaria_Icms, "id_situacao_tributaria_icms").Not.Nullable();
            Map(x => x.Id_Nop, "id_nop").Not.Nullable();
            Map(x => x.Valor_Base_Calculo_Icms, "valor_base_calculo_icms").Precision(12).Scale(2).Not.Nullable();
            // Rates use 5,2, so the largest storable rate is 999.99; a value with more integer
            // digits does not fit the column.
            Map(x => x.Aliquota_Icms, "aliquota_icms").Precision(5).Scale(2).Not.Nullable();
            Map(x => x.Valor_Icms, "valor_icms").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Valor_Base_Calculo_Icms_St, "valor_base_calculo_icms_st").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Aliquota_Icms_St, "aliquota_icms_st").Precision(5).Scale(2).Not.Nullable();
            Map(x => x.Valor_Icms_St, "valor_icms_st").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Valor_Base_Calculo_Ipi, "valor_base_calculo_ipi").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Aliquota_Ipi, "aliquota_ipi").Precision(5).Scale(2).Not.Nullable();
            Map(x => x.Valor_Ipi, "valor_ipi").Precision(12).Scale(2).Not.Nullable();
            // Without Not.Nullable this column, like id_situacao_tributaria_simples_nacional
            // below, may hold NULL, so a null read back from it needs a property type that can
            // hold it.
            Map(x => x.Id_Endereco_Estoque, "id_endereco_estoque");
            Map(x => x.Id_Situacao_Tributaria_Ipi, "id_situacao_tributaria_ipi").Not.Nullable();
            // Length sets the string column size used in generated schema, here three characters.
            Map(x => x.Codigo_Enquadramento_Ipi, "codigo_enquadramento_ipi").Length(3).Not.Nullable();
            Map(x => x.Id_Situacao_Tributaria_Pis, "id_situacao_tributaria_pis").Not.Nullable();
            Map(x => x.Valor_Base_Calculo_Pis, "valor_base_calculo_pis").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Aliquota_Pis_Percentual, "aliquota_pis_percentual").Precision(5).Scale(2).Not.Nullable();
            // Both a percentage rate and a per-quantity rate with its quantity base are stored, so
            // either form of the PIS calculation can be recorded; the COFINS columns below repeat
            // the same four-column pattern.
            Map(x => x.Quantidade_Base_Calculo_Pis, "quantidade_base_calculo_pis").Precision(12).Scale(3).Not.Nullable();
            Map(x => x.Aliquota_Pis_Valor, "aliquota_pis_valor").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Valor_Pis, "valor_pis").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Id_Situacao_Tributaria_Cofins, "id_situacao_tributaria_cofins").Not.Nullable();
            Map(x => x.Valor_Base_Calculo_Cofins, "valor_base_calculo_cofins").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Aliquota_Cofins_Percentual, "aliquota_cofins_percentual").Precision(5).Scale(2).Not.Nullable();
            Map(x => x.Quantidade_Base_Calculo_Cofins, "quantidade_base_calculo_cofins").Precision(12).Scale(3).Not.Nullable();
            Map(x => x.Aliquota_Cofins_Valor, "aliquota_cofins_valor").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Valor_Cofins, "valor_cofins").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Id_Situacao_Tributaria_Simples_Nacional, "id_situacao_tributaria_simples_nacional");
            Map(x => x.Aliquota_Icms_Simples_Nacional, "aliquota_icms_simples_nacional").Precision(5).Scale(2).Not.Nullable();
            Map(x => x.Valor_Icms_Simples_Nacional, "valor_icms_simples_nacional").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Valor_Frete, "valor_frete").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Valor_Seguro, "valor_seguro").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Valor_Outras_Despesas_Acessorias, "valor_outras_despesas_acessorias").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Mva, "mva").Precision(5).Scale(2).Not.Nullable();
            Map(x => x.Numero_Serie, "numero_serie").Length(30).Not.Nullable();
            Map(x => x.Informacoes_Adicionais, "informacoes_adicionais").Length(500).Not.Nullable();
            // Many-to-one link to the parent invoice through the id_nota_fiscal foreign key;
            // because of Not.Nullable, an item cannot be saved unless its invoice is set.
            References(x => x.Nota_Fiscal, "id_nota_fiscal").Not.Nullable();
        }       
    }
}
