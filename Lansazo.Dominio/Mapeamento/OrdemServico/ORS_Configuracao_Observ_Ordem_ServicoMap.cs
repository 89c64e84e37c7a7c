/*
 * Maps ORS_Configuracao_Observ_Ordem_Servico to configuracao_observ_ordem_servico. The database
 * generates id_config_obs, and the description is limited to 200 characters with no non-null
 * constraint.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.OrdemServico;

namespace Lansazo.Dominio.Mapeamento.OrdemServico
{
    public class ORS_Configuracao_Observ_Ordem_ServicoMap : ClassMap<ORS_Configuracao_Observ_Ordem_Servico>
    {
        public ORS_Configuracao_Observ_Ordem_ServicoMap()
        {
            Table("configuracao_observ_ordem_servico");
            Id(x => x.Id_Config_Obs, "id_config_obs").GeneratedBy.Native();
            Map(x => x.Descricao, "descricao").Length(200);
        }
    }
}
