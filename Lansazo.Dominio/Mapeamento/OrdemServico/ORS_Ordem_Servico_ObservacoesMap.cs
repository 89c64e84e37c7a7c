/*
 * Maps observation lines of a whole service order to table ordem_servico_observacoes. Unlike the
 * per-object observations, these link through the single column id_ordem_servico, which may be
 * null.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.OrdemServico;

namespace Lansazo.Dominio.Mapeamento.OrdemServico
{
    public class ORS_Ordem_Servico_ObservacoesMap : ClassMap<ORS_Ordem_Servico_Observacoes>
    {
        public ORS_Ordem_Servico_ObservacoesMap()
        {
            Table("ordem_servico_observacoes");
            Id(x => x.Id_Ordem_Servico_Observacoes, "id_ordem_servico_observacoes").GeneratedBy.Native();

            Map(x => x.Descricao_Item_Observacao, "descricao_item_observacao").Length(200);
            Map(x => x.Descricao_Observacao_Ordem, "descricao_observacao_ordem").Length(250);
            References(x => x.Ordem_Servico, "id_ordem_servico");

        }
    }
}
