/*
 * Maps SIS_Autorizacao_Acao onto the autorizacao_acao table. Each row records a request for an
 * action and its approval: who asked and when, who approved and when, with notes for each, plus
 * the module and record that raised it and the branch. Requester, approver and branch are nullable
 * many-to-one references, so a request can be saved before any approver exists.
 */
using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Dominio.Entidades.Sistema;
using FluentNHibernate.Mapping;

namespace Lansazo.Dominio.Mapeamento.Sistema
{
    public class SIS_Autorizacao_AcaoMap : ClassMap<SIS_Autorizacao_Acao>
    {
        /// <summary>
        /// Construtor.
        /// </summary>
        public SIS_Autorizacao_AcaoMap()
        {
            Table("autorizacao_acao");

            Id(x => x.Id_Autorizacao_Acao, "id_autorizacao_acao")
                .GeneratedBy.Native();
            Map(x => x.Modulo_Origem_Requisicao, "modulo_origem_requisicao");
            Map(x => x.Id_Modulo_Origem_Requisicao, "id_modulo_origem_requisicao").Length(200);
            Map(x => x.Situacao_Requisicao, "situacao_requisicao");
            Map(x => x.Data_Hora_Requisicao, "data_hora_requisicao");
            Map(x => x.Observacao_Requisicao, "observacao_requisicao").Length(200);
            Map(x => x.Data_Hora_Aprovacao, "data_hora_aprovacao");
            Map(x => x.Observacao_Aprovacao, "observacao_aprovacao").Length(200);
            Map(x => x.Acao_Requisicao, "acao_requisicao");
            References(x => x.Usuario_Requisicao, "id_usuario_requisicao");
            References(x => x.Usuario_Aprovacao, "id_usuario_aprovacao");
            References(x => x.Filial, "id_filial");

        }
    }
}
