/*
 * Maps the scheduling entity onto the agendamento table; FluentNHibernate reads this constructor
 * when the session factory is built. Professional and service are required foreign keys, while
 * client and the registering and cancelling users are optional. Time-of-day fields use TIME
 * columns, and the fixed-recurrence fields sit beside the single appointment date.
 */
using System;
using FluentNHibernate;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Pessoas;
using NHibernate.Type;
using Lansazo.Dominio.Entidades.OrdemServico;
using Lansazo.Dominio.Entidades.Sistema;

namespace Lansazo.Dominio.Mapeamento.Pessoas
{
    public class PES_AgendamentoMap : ClassMap<PES_Agendamento>
    {

        public PES_AgendamentoMap()
        {
            Table("agendamento");

            Id(x => x.Id, "id").GeneratedBy.Native();

            References(x => x.Profissional, "id_profissional").Not.Nullable();
            References(x => x.Servico, "id_servico").Not.Nullable();
            References(x => x.Cliente, "id_cliente");
            References(x => x.Usuario_Cadastro, "id_usuario_cadastro");
            References(x => x.Usuario_Desmarque, "id_usuario_desmarque");


            Map(x => x.Data_Agendamento, "data_agendamento").Not.Nullable();
            // TimeAsTimeSpanType stores the TimeSpan as a SQL TIME value rather than as a tick
            // count, so it holds a time of day below 24 hours.
            Map(x => x.Hora_Inicial, "hora_inicial").CustomType<TimeAsTimeSpanType>();
            Map(x => x.Hora_Final, "hora_final").CustomType<TimeAsTimeSpanType>();
            Map(x => x.Status_Agendamento, "status_agendamento").Not.Nullable();
            // Precision 10 with scale 2 allows eight integer digits and two decimals, for example
            // 99999999.99.
            Map(x => x.ValorCombinado).Column("valor_combinado").Precision(10).Scale(2);
            Map(x => x.Id_Agendamento_Referenciado, "id_agendamento_referenciado");
            Map(x => x.Fixo, "fixo");
            Map(x => x.Tipo_Fixo, "tipo_fixo");
            Map(x => x.Dia_Fixo, "dia_fixo");
            Map(x => x.Data_Inicial_Fixo, "data_inicial_fixo");
            Map(x => x.Data_Final_Fixo, "data_final_fixo");
            Map(x => x.Data_Hora_Cadastro, "data_hora_cadastro");
            Map(x => x.Data_Hora_Desmarque, "data_hora_desmarque");
            Map(x => x.Encaixe, "encaixe");

        }
    }
}
