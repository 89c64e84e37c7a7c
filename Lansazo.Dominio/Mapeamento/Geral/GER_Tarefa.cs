/*
 * Maps the tarefa table to the GER_Tarefa entity. Subject, text of up to 2048 characters,
 * priority, status and the issue, deadline and allocation timestamps are required, plus an
 * optional origin type and id.
 */
using System;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Geral;


namespace Lansazo.Dominio.Mapeamento.Geral
{
    public class GER_Tarefa_ServicoMap : ClassMap<GER_Tarefa>
    {
        public GER_Tarefa_ServicoMap()
        {
            Table("tarefa");
            Id(x => x.Id_Tarefa, "id_tarefa").GeneratedBy.Native();
            Map(x => x.Assunto, "assunto").Length(80).Not.Nullable();
            Map(x => x.Texto, "texto").Length(2048).Not.Nullable();
            Map(x => x.Prioridade, "prioridade").Not.Nullable();
            Map(x => x.Data_Hora_Emissao, "data_hora_emissao").Not.Nullable();
            Map(x => x.Data_Hora_Prazo, "data_hora_prazo").Not.Nullable();
            Map(x => x.Status, "status").Not.Nullable();
            Map(x => x.Data_Hora_Alocacao, "data_hora_alocacao").Not.Nullable();
            Map(x => x.Tipo_Origem, "tipo_origem");
            Map(x => x.Id_Origem, "id_origem");

            // Though named like ids, these four properties are references, so they load the
            // related entities; issuing user, category, responsible user and sender are required,
            // while id_entidade may be null.
            References(x => x.Id_Usuario_Emissao, "id_usuario_emissao").Not.Nullable();
            References(x => x.Categoria, "id_categoria").Not.Nullable();
            References(x => x.Id_Usuario_Responsavel, "id_usuario_responsavel").Not.Nullable();
            References(x => x.Id_Usuario_Remetente, "id_usuario_remetente").Not.Nullable();
            References(x => x.Entidade, "id_entidade");
        }
    }
}
