/*
 * Tells NHibernate how to load and save a production order from the ordem_producao table: plain
 * columns, six many-to-one links to branch and user rows, and a collection of order items whose
 * key column is written from the items' side.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Producao;

namespace Lansazo.Dominio.Mapeamento.Producao
{
    public class PRO_Ordem_ProducaoMap : ClassMap<PRO_Ordem_Producao>
    {
        public PRO_Ordem_ProducaoMap()
        {
            Table("ordem_producao");
            // Native lets the database dialect choose the key generator, so the id is filled in
            // when the order is saved, not by the caller.
            Id(x => x.Id_Ordem_Producao, "id_ordem_producao")
                .GeneratedBy.Native();
            Map(x => x.Codigo_Ordem, "codigo_ordem")
                .Length(50);
            Map(x => x.Nsu, "nsu")
                .Length(50);
            Map(x => x.Situacao, "situacao");
            Map(x => x.Etapa, "etapa");
            Map(x => x.Data_Hora_Cadastro, "data_hora_cadastro");
            Map(x => x.Data_Hora_Alteracao, "data_hora_alteracao");
            Map(x => x.Data_Hora_Cancelamento, "data_hora_cancelamento");
            Map(x => x.Data_Hora_Finalizacao, "data_hora_finalizacao");
            Map(x => x.Data_Hora_Previsao_Finalizacao, "data_hora_previsao_finalizacao");
            // Length int.MaxValue makes NHibernate use the dialect's large-text type instead of a
            // bounded varchar.
            Map(x => x.Observacao, "observacao")
                .Length(int.MaxValue);
            Map(x => x.Id_Local_Estoque, "id_local_estoque");
            References(x => x.Filial, "id_filial");
            References(x => x.Usuario_Cadastro, "id_usuario_cadastro");
            References(x => x.Usuario_Alteracao, "id_usuario_alteracao");
            References(x => x.Usuario_Cancelamento, "id_usuario_cancelamento");
            References(x => x.Usuario_Finalizacao, "id_usuario_finalizacao");
            References(x => x.Usuario_Responsavel, "id_usuario_responsavel");
            // Inverse means this collection does not write id_ordem_producao, so each item's own
            // mapping must set it. AllDeleteOrphan saves and deletes items together with the
            // order, and deletes any item taken out of the collection.
            HasMany(x => x.ItensOrdemProducao)
                .KeyColumn("id_ordem_producao")
                .Inverse()
                .Cascade.AllDeleteOrphan();
        }
    }
}
