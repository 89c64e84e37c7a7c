/*
 * Holds one appointment: the professional, service and client objects, a date with start and end
 * times of day, status, an optional agreed value, an Encaixe flag, and who created it or set
 * Usuario_Desmarque and when.
 */
using System;
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.OrdemServico;
using Lansazo.Dominio.Entidades.Sistema;
using static Lansazo.Dominio.Entidades.Enumerados;

namespace Lansazo.Dominio.Entidades.Pessoas
{
    public class PES_Agendamento : IEntidade
    {
        public virtual int Id { get; set; }
        public virtual PES_Entidade Profissional { get; set; }
        public virtual ORS_Servico Servico { get; set; }
        public virtual PES_Entidade Cliente { get; set; }
        public virtual SIS_Usuario Usuario_Cadastro { get; set; }
        public virtual SIS_Usuario Usuario_Desmarque { get; set; }
        public virtual DateTime Data_Agendamento { get; set; }
        public virtual TimeSpan Hora_Inicial { get; set; }
        public virtual TimeSpan Hora_Final { get; set; }
        public virtual StatusAgendamento Status_Agendamento { get; set; }
        public virtual decimal? ValorCombinado { get; set; }
        /// <summary>
        /// The referenced appointment is kept only as a nullable integer id, not as an object, so
        /// nothing is loaded through it.
        /// </summary>
        public virtual int? Id_Agendamento_Referenciado { get; set; }
        /// <summary>
        /// Tipo_Fixo, Dia_Fixo and the fixed start and end dates are all nullable and accompany
        /// this Fixo flag.
        /// </summary>
        public virtual bool Fixo { get; set; }
        public virtual TipoAgendamentoFixo? Tipo_Fixo { get; set; }
        public virtual short? Dia_Fixo { get; set; }
        public virtual DateTime? Data_Inicial_Fixo { get; set; }
        public virtual DateTime? Data_Final_Fixo { get; set; }
        public virtual DateTime? Data_Hora_Cadastro { get; set; }
        public virtual DateTime? Data_Hora_Desmarque { get; set; }
        public virtual bool Encaixe { get; set; }
    }
}
