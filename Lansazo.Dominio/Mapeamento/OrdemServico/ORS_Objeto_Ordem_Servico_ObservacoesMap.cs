/*
 * Maps observation lines tied to one object of one service order to table
 * objeto_ordem_servico_observacoes, with a generated key and two bounded text columns.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.OrdemServico;


namespace Lansazo.Dominio.Mapeamento.OrdemServico
{
    public class ORS_Objeto_Ordem_Servico_ObservacoesMap : ClassMap<ORS_Objeto_Ordem_Servico_Observacoes>
    {
        public ORS_Objeto_Ordem_Servico_ObservacoesMap()
        {
            Table("objeto_ordem_servico_observacoes");
            Id(x => x.Id_Objeto_Ordem_Servico_Observacoes, "id_objeto_ordem_servico_observacoes").GeneratedBy.Native();

            // The foreign key spans id_ordem_servico and id_objeto, listed in the same order as
            // the referenced composite key.
            References(x => x.Objeto_Ordem_Servico).Columns(new string[] { "id_ordem_servico", "id_objeto" });
            Map(x => x.Descricao_Item_Observacao, "descricao_item_observacao").Length(200);
            Map(x => x.Descricao_Observacao_Ordem, "descricao_observacao_ordem").Length(250);
        }
    }
}
