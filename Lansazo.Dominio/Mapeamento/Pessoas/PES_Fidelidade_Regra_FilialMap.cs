/*
 * Maps the link between a loyalty rule and a branch onto table fidelidade_regra_filial. The row
 * carries only its generated key and the foreign keys id_regra_fidelidade and id_filial.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Pessoas;

namespace Lansazo.Dominio.Mapeamento.Pessoas
{
    public class PES_Fidelidade_Regra_FilialMap : ClassMap<PES_Fidelidade_Regra_Filial>
    {
        public PES_Fidelidade_Regra_FilialMap()
        {
            Table("fidelidade_regra_filial");

            Id(x => x.Id_Fidelidade_Regra_Filial, "id_fidelidade_regra_filial").GeneratedBy.Native();

            References(x => x.Regra_Fidelidade, "id_regra_fidelidade");
            References(x => x.Filial, "id_filial");
        }
    }
}
