/*
 * Maps potential records onto table potencial_entidade. Each has a required name of up to 40
 * characters and flags for credit limit and overdue checks.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Pessoas;

namespace Lansazo.Dominio.Mapeamento.Pessoas
{
    public class PES_Potencial_EntidadeMap : ClassMap<PES_Potencial_Entidade>
    {
        public PES_Potencial_EntidadeMap()
        {
            Table("potencial_entidade");

            Id(x => x.Id_Potencial, "id_potencial").GeneratedBy.Native();

            Map(x => x.Nome, "nome").Length(40).Not.Nullable();
            Map(x => x.Verifica_Limite_Credito, "verifica_limite_credito").Not.Nullable();
            // Verifica_Vencidos is stored in column verificar_vencidos and, unlike the flag above,
            // is not marked Not.Nullable.
            Map(x => x.Verifica_Vencidos, "verificar_vencidos");
        }
    }
}
