/*
 * Maps FIS_Informacao_Complementar_Nf_Config_Filial to a link table that joins an
 * additional-information configuration to a FIL_Filial, with one pair per row.
 */
using ERP.API.Dominio.Entidades.Fiscal;
using FluentNHibernate;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Fiscal
{
    public class FIS_Informacao_Complementar_Nf_Config_FilialMap : ClassMap<FIS_Informacao_Complementar_Nf_Config_Filial>
    {
        public FIS_Informacao_Complementar_Nf_Config_FilialMap()
        {
            Table("informacao_complementar_nf_config_filial");

            // Each pairing gets its own surrogate key, so nothing in the mapping stops the same
            // configuration and filial from appearing twice.
            Id(x => x.Id_Informacao_Adicional_Nf_Filial).Column("id_informacao_adicional_nf_filial").GeneratedBy.Native();

            References<FIS_Informacao_Complementar_Nf_Config>(x => x.Informacao_Complementar_Nf).Column("id_informacao_adicional_nf");
            References<FIL_Filial>(x => x.Filial).Column("id_filial");
        }
    }
}
