/*
 * Maps per-entity service time settings onto table entidade_tempo_servico. Each row links one
 * required entity and one required service, with optional time and expense values.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.OrdemServico;
using Lansazo.Dominio.Entidades.Pessoas;

namespace Lansazo.Dominio.Mapeamento.Pessoas
{
    public class PES_Entidade_Tempo_ServicoMap : ClassMap<PES_Entidade_Tempo_Servico>
    {
        public PES_Entidade_Tempo_ServicoMap()
        {
            Table("entidade_tempo_servico");

            Id(x => x.Id_Tempo_Servico, "id_tempo_servico").GeneratedBy.Native();

            References(x => x.Entidade, "id_entidade").Not.Nullable();
            References(x => x.Servico, "id_servico").Not.Nullable();
            // Default("0") only sets the column default used by schema generation.
            Map(x => x.Tempo, "tempo").Nullable().Default("0");
            // Tempo_Intervalo is stored in column tempo_primeiro_intervalo.
            Map(x => x.Tempo_Intervalo, "tempo_primeiro_intervalo").Nullable();
            Map(x => x.Tempo_Segunda_Parte, "tempo_segunda_parte").Nullable();
            Map(x => x.Valor_Despesa, "valor_despesa").Nullable();
        }
    }
}
