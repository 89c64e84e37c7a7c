/*
 * Maps the link between a loyalty rule and a client entity onto table fidelidade_regra_cliente. An
 * Email_Pontos_Enviado value is kept for each link.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Pessoas;

namespace Lansazo.Dominio.Mapeamento.Pessoas
{
    public class PES_Fidelidade_Regra_ClienteMap : ClassMap<PES_Fidelidade_Regra_Cliente>
    {
        public PES_Fidelidade_Regra_ClienteMap()
        {
            Table("fidelidade_regra_cliente");

            Id(x => x.Id_Fidelidade_Regra_Cliente, "id_fidelidade_regra_cliente").GeneratedBy.Native();
            Map(x => x.Email_Pontos_Enviado, "email_pontos_enviado");

            // Neither reference is marked Not.Nullable, so the generated columns accept null.
            References(x => x.Regra_Fidelidade, "id_regra_fidelidade");
            References(x => x.Entidade, "id_entidade");
        }
    }
}
