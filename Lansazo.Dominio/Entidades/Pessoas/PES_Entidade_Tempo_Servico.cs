/*
 * Stores, for each entity and service pair, a time split into a first part, an interval and a
 * second part as integers, together with an expense value.
 */
using System;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.OrdemServico;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Pessoas
{
    public class PES_Entidade_Tempo_Servico : IEntidade
    {
        public virtual int Id_Tempo_Servico { get; set; }
        public virtual PES_Entidade Entidade { get; set; }
        public virtual ORS_Servico Servico { get; set; }
        /// <summary>
        /// The unit of these integers is not set by this class.
        /// </summary>
        public virtual int Tempo { get; set; }
        public virtual int Tempo_Intervalo { get; set; }
        public virtual int Tempo_Segunda_Parte { get; set; }
        public virtual Decimal Valor_Despesa { get; set; }
    }
}
