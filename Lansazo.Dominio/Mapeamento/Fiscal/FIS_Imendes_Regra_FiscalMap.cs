/*
 * Maps a tax rule row in imendes_regra_fiscal with a native identity key. The row holds the state,
 * CFOP and tax characteristic codes, CST or CSOSN, ICMS rates and base reductions, ST and IVA
 * values, FCP, benefit code and deferral or exemption percentages with their flags. It is tied to
 * one tax group through id_grupo_fiscal.
 */
namespace Lansazo.Dominio.Mapeamento.Fiscal
{
    using Entidades.Fiscal;
    using FluentNHibernate.Mapping;


    public class FIS_Imendes_Regra_FiscalMap : ClassMap<FIS_Imendes_Regra_Fiscal>
    {
        public FIS_Imendes_Regra_FiscalMap()
        {
            Table("imendes_regra_fiscal");
            Id(x => x.Id_Regra_Fiscal, "id_regra_fiscal").GeneratedBy.Native();
            Map(x => x.Uf, "uf").Length(2);
            // CFOP codes have four digits, matching the limit here and on cfop_carac_trib.
            Map(x => x.Cfop, "cfop").Length(4);
            Map(x => x.Codigo_Carac_Trib, "codigo_carac_trib");
            Map(x => x.Finalidade, "finalidade");
            Map(x => x.Codigo_Regra, "codigo_regra").Length(6);
            Map(x => x.Codigo_Excecao, "codigo_excecao");
            Map(x => x.Cfop_Carac_Trib, "cfop_carac_trib").Length(4);
            // CST and CSOSN are capped at three characters each.
            Map(x => x.Cst, "cst").Length(3);
            Map(x => x.Csosn, "csosn").Length(3);
            Map(x => x.Aliq_Icms_Interna, "aliq_icms_interna");
            Map(x => x.Aliq_Icms_Interestadual, "aliq_icms_interestadual");
            // Of the rate and reduction columns, only this one has a length limit, set to three.
            Map(x => x.Reducao_Bc_Icms, "reducao_bc_icms").Length(3);
            Map(x => x.Red_Bc_Icms_Interestadual, "red_bc_icms_interestadual");
            Map(x => x.Aliq_Icms_st, "aliq_icms_st");
            Map(x => x.Iva, "iva");
            Map(x => x.Iva_Ajustado, "iva_ajustado");
            Map(x => x.Fcp, "fcp");
            Map(x => x.Codigo_Beneficio, "codigo_beneficio").Length(8);
            Map(x => x.Perc_Diferimento, "perc_diferimento");
            Map(x => x.Perc_Isencao, "perc_isencao");
            Map(x => x.Antecipado, "antecipado");
            Map(x => x.Desonerado, "desonerado");
            Map(x => x.Isento, "isento");

            // Rules and the product links in imendes_produto_grupo both point at the same tax
            // group column name, id_grupo_fiscal.
            References(x => x.Grupo_Fiscal, "id_grupo_fiscal");
        }
    }
}
