/*
 * Maps a professional's absence record onto agendamento_profissional_ausente in the same way as
 * the scheduling mapping. Professional, service, date and status are required, the hours use TIME
 * columns, and the fixed-recurrence fields are stored next to them.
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
    public class PES_Agendamento_Profissional_AusenteMap : ClassMap<PES_Agendamento_Profissional_Ausente>
    {

        public PES_Agendamento_Profissional_AusenteMap()
        {
            Table("agendamento_profissional_ausente");

            Id(x => x.Id, "id").GeneratedBy.Native();
            References(x => x.Profissional, "id_profissional").Not.Nullable();
            References(x => x.Servico, "id_servico").Not.Nullable();
            Map(x => x.Data_Agendamento_Ausente, "data_agendamento_ausente").Not.Nullable();
            Map(x => x.Hora_Inicial, "hora_inicial").CustomType<TimeAsTimeSpanType>();
            Map(x => x.Hora_Final, "hora_final").CustomType<TimeAsTimeSpanType>();
            Map(x => x.Status_Agendamento_Ausente, "status_agendamento_ausente").Not.Nullable();
            // Ano is a read-only formula that the database evaluates on each load, and it is never
            // written on insert or update. DATEPART is SQL Server syntax, so the formula ties this
            // mapping to that dialect.
            Map(x => x.Ano).Formula("DATEPART(year,data_agendamento_ausente )");
            Map(x => x.Fixo, "fixo");
            Map(x => x.TipoFixo, "tipo_fixo");
            Map(x => x.DiaFixo, "dia_fixo");
            Map(x => x.DataInicialFixo, "data_inicial_fixo");
            Map(x => x.DataFinalFixo, "data_final_fixo");
        }
    }
}
