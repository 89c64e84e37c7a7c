/*
 * Maps the fiscal rule entity to classificacao_fiscal_regra_fiscal, holding ICMS, FCP, IPI, PIS
 * and COFINS rates, reductions and codes for a combination of NCM, CFOP and UF. It also holds the
 * tax situations for each tax and a native-generated key. Rules own their product classifications
 * through Produtos_Regra, joined on id_regra_fiscal, the same column the product classification
 * map references.
 */
namespace Lansazo.Dominio.Mapeamento.Fiscal
{
    using FluentNHibernate.Mapping;
    using Lansazo.Dominio.Entidades.Fiscal;

    public class FIS_Classificacao_Fiscal_Regra_FiscalMap : ClassMap<FIS_Classificacao_Fiscal_Regra_Fiscal>
    {
        public FIS_Classificacao_Fiscal_Regra_FiscalMap()
        {
            this.Table("classificacao_fiscal_regra_fiscal");
            this.Id(x => x.Id_Regra_Fiscal, "id_regra_fiscal").GeneratedBy.Native();
            // Length only sizes the generated column and string parameters: 50 characters for the
            // key, 200 for the description and 3 for the IPI enquadramento code further down.
            this.Map(x => x.Chave_Regra_Fiscal, "chave_regra_fiscal").Length(50);
            this.Map(x => x.Descricao_Regra, "descricao_regra").Length(200);
            this.Map(x => x.Codigo_Regime_Tributario, "codigo_regime_tributario");
            this.Map(x => x.Modalidade_Bc, "modalidade_bc");
            this.Map(x => x.Aliquota_Icms, "aliquota_icms");
            this.Map(x => x.Reducao_Bc_Icms, "reducao_bc_icms");
            this.Map(x => x.Aliquota_FCP, "aliquota_fcp");
            this.Map(x => x.Diferimento_Icms, "diferimento_icms");
            this.Map(x => x.Aliquota_Ipi, "aliquota_ipi");
            this.Map(x => x.Icms_Sobre_Ipi, "icms_sobre_ipi");
            this.Map(x => x.Aliquota_Especifica_Ipi, "aliquota_especifica_ipi");
            this.Map(x => x.Codigo_Enquadramento_Ipi, "codigo_enquadramento_ipi").Length(3);
            this.Map(x => x.Aliquota_Pis, "aliquota_pis");
            this.Map(x => x.Aliquota_Especifica_Pis, "aliquota_especifica_pis");
            this.Map(x => x.Aliquota_Cofins, "aliquota_cofins");
            this.Map(x => x.Aliquota_Especifica_Cofins, "aliquota_especifica_cofins");
            this.References(x => x.Ncm, "id_ncm");
            this.References(x => x.Cfop, "id_cfop");
            // The UF foreign key column is named uf, without the id_ prefix the other references
            // use.
            this.References(x => x.Uf, "uf");
            this.References(x => x.Situacao_Tributaria_Icms, "id_situacao_tributaria_icms");
            this.References(x => x.Situacao_Tributaria_Ipi, "id_situacao_tributaria_ipi");
            this.References(x => x.Situacao_Tributaria_Pis, "id_situacao_tributaria_pis");
            this.References(x => x.Situacao_Tributaria_Cofins, "id_situacao_tributaria_cofins");
            this.References(x => x.Situacao_Tributaria_Simples_Nacional, "id_situacao_tributaria_simples_nacional");
            // Inverse leaves writing id_regra_fiscal to each child's Regra_Fiscal reference, so a
            // child added to Produtos_Regra without that reference set is saved with no link.
            // AllDeleteOrphan cascades save, update and delete from the rule to its children, and
            // deletes any child removed from the collection.
            this.HasMany(x => x.Produtos_Regra).KeyColumn("id_regra_fiscal").Inverse().Cascade.AllDeleteOrphan();            
        }
    }
}
