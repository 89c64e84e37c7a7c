/*
 * Maps one line item of an operation to table operacao_item, holding quantities, unit prices,
 * totals and the tax bases, rates and amounts for ICMS, ICMS ST, IPI, PIS, COFINS and the poverty
 * fund. Each item belongs to exactly one operation and may point to a product variation, NOP, tax
 * situation codes and a promotion. The numeric columns follow a small set of sizes: monetary
 * values use 2 decimals, rates and percentages 4, quantities 4 and unit prices 6. Changing a
 * precision or scale here changes what NHibernate expects of the column, so the database schema
 * must agree.
 */
using ERP.API.Dominio.Entidades.Operacao;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Operacao
{
    public class OPR_Operacao_ItemMap : ClassMap<OPR_Operacao_Item>
    {
        public OPR_Operacao_ItemMap()
        {
            Table("operacao_item");
            // Native generation leaves the key to the database, so the id is only known after the
            // insert is flushed.
            Id(x => x.Id_Operacao_Item, "id_operacao_item").GeneratedBy.Native();
            // Required link to the owning operation; an item without an operation cannot be saved
            // under this mapping.
            References(x => x.Operacao, "id_operacao").Not.Nullable();
            // Composite foreign key: the column order must match the order of the key properties
            // in the mapping of the product variation entity, first product id, then variation id.
            References(x => x.Produto_Variacao).Columns(new string[2] { "id_produto", "id_variacao" });
            References(x => x.Nop, "id_nop");
            References(x => x.Cst_Icms, "id_cst_icms");
            References(x => x.Cst_Ipi, "id_cst_ipi");
            References(x => x.Cst_Pis, "id_cst_pis");
            References(x => x.Cst_Cofins, "id_cst_cofins");
            References(x => x.Promocao, "id_promocao");
            // Position of the item inside its operation, stored as given.
            Map(x => x.Sequencia, "sequencia");
            // Precision 15 with scale 4 allows 11 integer digits, e.g. 12345678901.1234.
            Map(x => x.Quantidade_Comercial, "quantidade_comercial").Precision(15).Scale(4);
            // The commercial and taxable units each have their own quantity and price columns, so
            // the same item can be counted in two units.
            Map(x => x.Sigla_Unidade_Comercial, "sigla_unidade_comercial").Length(20);
            Map(x => x.Quantidade_Tributavel, "quantidade_tributavel").Precision(15).Scale(4);
            Map(x => x.Sigla_Unidade_Tributavel, "sigla_unidade_tributavel").Length(20);
            // Monetary amounts use precision 15 and scale 2, up to 9999999999999.99.
            Map(x => x.Valor_Bc_Icms, "valor_bc_icms").Precision(15).Scale(2);
            // Rates use precision 7 and scale 4, so the largest value is 999.9999, e.g. 18.0000
            // for an 18 rate.
            Map(x => x.Aliquota_Icms, "aliquota_icms").Precision(7).Scale(4);
            Map(x => x.Percentual_Reducao_Base_Calculo_Icms, "percentual_reducao_base_calculo_icms").Precision(7).Scale(4);
            Map(x => x.Valor_Icms, "valor_icms").Precision(15).Scale(2);
            Map(x => x.Valor_Bc_Icms_St, "valor_bc_icms_st").Precision(15).Scale(2);
            Map(x => x.Aliquota_Icms_St, "aliquota_icms_st").Precision(7).Scale(4);
            Map(x => x.Aliquota_Interestadual_Icms_St, "aliquota_interestadual_icms_st").Precision(7).Scale(4);
            Map(x => x.Valor_Icms_St, "valor_icms_st").Precision(15).Scale(2);
            Map(x => x.Mva, "mva").Precision(7).Scale(4);
            Map(x => x.Valor_Bc_Ipi, "valor_bc_ipi").Precision(15).Scale(2);
            Map(x => x.Aliquota_Ipi, "aliquota_ipi").Precision(7).Scale(4);
            Map(x => x.Valor_Ipi, "valor_ipi").Precision(15).Scale(2);
            // Limited to 3 characters.
            Map(x => x.Codigo_Enquadramento_Ipi, "codigo_enquadramento_ipi").Length(3);
            Map(x => x.Valor_Bc_Pis, "valor_bc_pis").Precision(15).Scale(2);
            Map(x => x.Aliquota_Pis, "aliquota_pis").Precision(7).Scale(4);
            Map(x => x.Valor_Pis, "valor_pis").Precision(15).Scale(2);
            Map(x => x.Valor_Bc_Cofins, "valor_bc_cofins").Precision(15).Scale(2);
            Map(x => x.Aliquota_Cofins, "aliquota_cofins").Precision(7).Scale(4);
            Map(x => x.Valor_Cofins, "valor_cofins").Precision(15).Scale(2);
            Map(x => x.Valor_Frete, "valor_frete").Precision(15).Scale(2);
            Map(x => x.Valor_Seguro, "valor_seguro").Precision(15).Scale(2);
            Map(x => x.Valor_Outros, "valor_outros").Precision(15).Scale(2);
            Map(x => x.Informacoes_Adicionais, "informacoes_adicionais").Length(500);
            // Unit prices keep 6 decimals, e.g. 12.345678, so totals rounded to 2 decimals can be
            // derived from them without losing cents.
            Map(x => x.Valor_Unitario_Bruto_Comercial, "valor_unitario_bruto_comercial").Precision(17).Scale(6);
            Map(x => x.Valor_Unitario_Bruto_Tributavel, "valor_unitario_bruto_tributavel").Precision(17).Scale(6);
            Map(x => x.Valor_Unitario_Liquido_Comercial, "valor_unitario_liquido_comercial").Precision(17).Scale(6);
            Map(x => x.Valor_Unitario_Liquido_Tributavel, "valor_unitario_liquido_tributavel").Precision(17).Scale(6);
            // Totals are stored separately from the unit prices and quantities rather than
            // computed by the mapping.
            Map(x => x.Valor_Total_Bruto_Comercial, "valor_total_bruto_comercial").Precision(15).Scale(2);
            Map(x => x.Valor_Total_Bruto_Tributavel, "valor_total_bruto_tributavel").Precision(15).Scale(2);
            Map(x => x.Valor_Total_Liquido_Comercial, "valor_total_liquido_comercial").Precision(15).Scale(2);
            Map(x => x.Valor_Total_Liquido_Tributavel, "valor_total_liquido_tributavel").Precision(15).Scale(2);
            Map(x => x.Valor_Total_Desconto, "valor_total_desconto").Precision(15).Scale(2);
            // Poverty fund values come in three groups, plain, ST and retained, each with
            // percentage, base and value.
            Map(x => x.Percentual_Fundo_Pobreza, "percentual_fundo_pobreza").Precision(7).Scale(4);
            Map(x => x.Valor_Fundo_Pobreza, "valor_fundo_pobreza").Precision(15).Scale(2);
            Map(x => x.Valor_Bc_Fundo_Pobreza, "valor_bc_fundo_pobreza").Precision(15).Scale(2);
            Map(x => x.Percentual_Fundo_Pobreza_St, "percentual_fundo_pobreza_st").Precision(7).Scale(4);
            Map(x => x.Valor_Fundo_Pobreza_St, "valor_fundo_pobreza_st").Precision(15).Scale(2);
            Map(x => x.Valor_Bc_Fundo_Pobreza_St, "valor_bc_fundo_pobreza_st").Precision(15).Scale(2);
            Map(x => x.Percentual_Fundo_Pobreza_Ret, "percentual_fundo_pobreza_ret").Precision(7).Scale(4);
            Map(x => x.Valor_Fundo_Pobreza_Ret, "valor_fundo_pobreza_ret").Precision(15).Scale(2);
            Map(x => x.Valor_Bc_Fundo_Pobreza_Ret, "valor_bc_fundo_pobreza_ret").Precision(15).Scale(2);
            // Explicitly nullable, so existing rows may have no cancellation flag at all.
            Map(x => x.Cancelado, "cancelado").Nullable();
        }
    }
}
