/*
 * Maps FIS_Nop_Contrapartida_Filial to nop_contrapartida_filial, a row that ties Nop_Base, Filial
 * and Nop_Contrapartida together. All three foreign keys are nullable, and nothing here makes the
 * combination unique.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Fiscal;

namespace Lansazo.Dominio.Mapeamento.Fiscal
{
    public class FIS_Nop_Contrapartida_FilialMap : ClassMap<FIS_Nop_Contrapartida_Filial>
    {
        public FIS_Nop_Contrapartida_FilialMap()
        {
            Table("nop_contrapartida_filial");
            Id(x => x.Id_Nop_Contrapartida_Filial, "id_nop_contrapartida_filial").GeneratedBy.Native();
            References(x => x.Nop_Base, "id_nop_base");
            References(x => x.Filial, "id_filial");
            References(x => x.Nop_Contrapartida, "id_nop_contrapartida");
        }
    }
}
