/*
 * Maps each informacao_complementar_nf_config_cst_icms row to
 * FIS_Informacao_Complementar_Nf_Config_Cst_Icms. The entity is a link row that pairs one
 * Informacao_Complementar_Nf with one SituacaoTributariaIcms through two many-to-one foreign keys.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Logistica;
using static Lansazo.Dominio.Entidades.Enumerados;
using Lansazo.Dominio.Entidades.Fiscal;

namespace Lansazo.Dominio.Mapeamento.Fiscal
{
    public class FIS_Informacao_Complementar_Nf_Config_Cst_IcmsMap
          : ClassMap<FIS_Informacao_Complementar_Nf_Config_Cst_Icms>
    {
        public FIS_Informacao_Complementar_Nf_Config_Cst_IcmsMap()
        {
            Table("informacao_complementar_nf_config_cst_icms");
            // Native lets the database dialect choose the key generator, so the id is assigned on
            // the database side when the row is inserted.
            Id(x => x.Id_Informacao_Adicional_Nf_Cst_Icms, "id_informacao_adicional_nf_cst_icms").GeneratedBy.Native();
            References(x => x.Informacao_Complementar_Nf, "id_informacao_adicional_nf");
            References(x => x.SituacaoTributariaIcms, "id_situacao_tributaria_icms");
        }
    }
}
