/*
 * Holds one absence slot of a professional: the date, start and end times, status, a year value,
 * and the same fixed-schedule fields as PES_Agendamento under different names.
 */
using System;
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.OrdemServico;
using static Lansazo.Dominio.Entidades.Enumerados;

namespace Lansazo.Dominio.Entidades.Pessoas
{
    public class PES_Agendamento_Profissional_Ausente : IEntidade
    {
        public virtual int Id { get; set; }
        public virtual PES_Entidade Profissional { get; set; }
        public virtual ORS_Servico Servico { get; set; }
        public virtual DateTime Data_Agendamento_Ausente { get; set; }
        public virtual TimeSpan Hora_Inicial { get; set; }
        public virtual TimeSpan Hora_Final { get; set; }
        public virtual StatusAgendamento Status_Agendamento_Ausente { get; set; }
        public virtual int Ano { get; set; }
        public virtual bool Fixo { get; set; }
        /// <summary>
        /// Named TipoFixo, DiaFixo, DataInicialFixo and DataFinalFixo here, whereas PES_Agendamento
        /// uses underscored names with the same types.
        /// </summary>
        public virtual TipoAgendamentoFixo? TipoFixo { get; set; }
        public virtual short? DiaFixo { get; set; }
        public virtual DateTime? DataInicialFixo { get; set; }
        public virtual DateTime? DataFinalFixo { get; set; }
    }
}
