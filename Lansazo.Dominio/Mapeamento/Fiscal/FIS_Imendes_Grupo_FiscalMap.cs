/*
 * Maps fiscal group data from Imendes to imendes_grupo_fiscal as flat columns: codes, NCM, CEST,
 * list and type strings, PIS/COFINS and IPI CSTs, rates and reductions, and an exempt revenue
 * nature code. Unlike the other fiscal maps, it declares no references, so nothing here is joined
 * to other entities.
 */
namespace Lansazo.Dominio.Mapeamento.Fiscal
{
    using FluentNHibernate.Mapping;
    using Lansazo.Dominio.Entidades.Fiscal;

    public class FIS_Imendes_Grupo_FiscalMap : ClassMap<FIS_Imendes_Grupo_Fiscal>
    {
        public FIS_Imendes_Grupo_FiscalMap()
        {
            this.Table("imendes_grupo_fiscal");
            this.Id(x => x.Id_Grupo_Fiscal, "id_grupo_fiscal").GeneratedBy.Native();
            this.Map(x => x.Codigo, "codigo").Length(10);
            // Ncm is a plain 10-character string here, not a reference to the NCM entity as in the
            // classification and rule maps.
            this.Map(x => x.Ncm, "ncm").Length(10);
            this.Map(x => x.Cest, "cest").Length(10);
            this.Map(x => x.Lista, "lista").Length(10);
            this.Map(x => x.Tipo, "tipo").Length(10);
            this.Map(x => x.Codigo_Anp, "codigo_anp").Length(10);
            this.Map(x => x.Passivel_Pmc, "passivel_pmc");
            this.Map(x => x.Imposto_Importacao, "imposto_importacao");
            this.Map(x => x.Pis_Cofins_Cst_Entrada, "pis_cofins_cst_entrada");
            this.Map(x => x.Pis_Cofins_Cst_Saida, "pis_cofins_cst_saida");
            this.Map(x => x.Pis_Aliquota, "pis_aliquota");
            this.Map(x => x.Cofins_Aliquota, "cofins_aliquota");
            this.Map(x => x.Pis_Reducao, "pis_reducao");
            this.Map(x => x.Cofins_Reducao, "cofins_reducao");
            this.Map(x => x.Ipi_Cst_Entrada, "ipi_cst_entrada");
            this.Map(x => x.Ipi_Cst_Saida, "ipi_cst_saida");
            this.Map(x => x.Ipi_Aliquota, "ipi_aliquota");
            // The IPI enquadramento code takes 4 characters here, against 3 for
            // Codigo_Enquadramento_Ipi in the fiscal rule map.
            this.Map(x => x.Ipi_Cod_Enq, "ipi_cod_enq").Length(4);
            // Ipi_Excecao maps to a column named excecao, not ipi_excecao.
            this.Map(x => x.Ipi_Excecao, "excecao");
            this.Map(x => x.Natureza_Receita_Isenta, "natureza_receita_isenta").Length(3);
        }
    }
}
