/*
 * Maps informacao_complementar_nf_config_filial to FIS_Informacao_Complementar_Nf_Config_Filial,
 * joining one Informacao_Complementar_Nf to one Filial by foreign key. It has the same shape as
 * the CST ICMS and product link maps and differs only in its second reference.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Logistica;
using static Lansazo.Dominio.Entidades.Enumerados;
using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Dominio.Entidades.Fiscal;

namespace Lansazo.Dominio.Mapeamento.Fiscal
{
    public class FIS_Informacao_Complementar_Nf_Config_FilialMap
          : ClassMap<FIS_Informacao_Complementar_Nf_Config_Filial>
    {
        public FIS_Informacao_Complementar_Nf_Config_FilialMap()
        {
            Table("informacao_complementar_nf_config_filial");
            Id(x => x.Id_Informacao_Adicional_Nf_Filial, "id_informacao_adicional_nf_filial").GeneratedBy.Native();
            References(x => x.Informacao_Complementar_Nf, "id_informacao_adicional_nf");
            References(x => x.Filial, "id_filial");
        }
    }
}
