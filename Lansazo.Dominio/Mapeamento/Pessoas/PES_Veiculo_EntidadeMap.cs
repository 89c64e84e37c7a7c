/*
 * Maps link table veiculo_entidade, pairing a vehicle with an entity through id_veiculo and
 * id_entidade, so each row stands for one vehicle–entity pair.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Pessoas;

namespace Lansazo.Dominio.Mapeamento.Pessoas
{
    public class PES_Veiculo_EntidadeMap : ClassMap<PES_Veiculo_Entidade>
    {
        public PES_Veiculo_EntidadeMap()
        {
            Table("veiculo_entidade");

            Id(x => x.Id_Veiculo_Entidade, "id_veiculo_entidade").GeneratedBy.Native();
            References(x => x.Veiculo, "id_veiculo");
            References(x => x.Entidade, "id_entidade");
        }
    }
}
