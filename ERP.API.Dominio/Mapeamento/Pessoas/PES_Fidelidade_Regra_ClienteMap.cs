/*
 * Maps the link row attaching one person, by id_entidade, to a loyalty rule, with its own
 * generated key; the rule's ClientesRegra collection is filled from these rows.
 */
using FluentNHibernate.Mapping;
using ERP.API.Dominio.Entidades.Pessoas;

namespace ERP.API.Dominio.Mapeamento.Pessoas
{
    public class PES_Fidelidade_Regra_ClienteMap : ClassMap<PES_Fidelidade_Regra_Cliente>
    {
        public PES_Fidelidade_Regra_ClienteMap()
        {
            Table("fidelidade_regra_cliente");

            Id(x => x.Id_Fidelidade_Regra_Cliente, "id_fidelidade_regra_cliente").GeneratedBy.Native();

            References(x => x.Regra_Fidelidade, "id_regra_fidelidade");
            References(x => x.Pessoa, "id_entidade"); 
        }
    }
}
