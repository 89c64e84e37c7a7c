/*
 * Maps FIS_Informacao_Complementar_Nf_Config_Cst_Icms to a link table. Each row ties one
 * additional-information configuration to one FIS_Situacao_Tributaria_Icms, so a configuration can
 * cover several such situations through several rows.
 */
using ERP.API.Dominio.Entidades.Fiscal;
using FluentNHibernate;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Fiscal
{
    public class FIS_Informacao_Complementar_Nf_Config_Cst_IcmsMap : ClassMap<FIS_Informacao_Complementar_Nf_Config_Cst_Icms>
    {
        public FIS_Informacao_Complementar_Nf_Config_Cst_IcmsMap()
        {
            Table("informacao_complementar_nf_config_cst_icms");

            Id(x => x.Id_Informacao_Adicional_Nf_Cst_Icms).Column("id_informacao_adicional_nf_cst_icms").GeneratedBy.Native();

            // Neither reference is marked Not.Nullable, so the mapping allows rows where either
            // side is missing.
            References<FIS_Informacao_Complementar_Nf_Config>(x => x.Informacao_Complementar_Nf).Column("id_informacao_adicional_nf");
            References<FIS_Situacao_Tributaria_Icms>(x => x.SituacaoTributariaIcms).Column("id_situacao_tributaria_icms");
        }
    }
}
