/*
 * Records one movement on a credit voucher: the user and time, a type from
 * Enumerados.TipoLancamentoValeCredito, the amount and a history text. It also carries optional
 * payment details such as the PDV finalizer, card operator, bank account and transfer type.
 */
using System;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Financeiro;
using Lansazo.Dominio.Entidades.PDV;
using Lansazo.Dominio.Entidades.Sistema;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Pessoas
{
    public class PES_Vale_Credito_Lancamento : IEntidade
    {
        public virtual int Id_Vale_Entidade_Lancamento { get; set; }
        public virtual PES_Vale_Credito Vale_Entidade { get; set; }
        public virtual SIS_Usuario Usuario_Lancamento { get; set; }
        public virtual DateTime Data_Hora_Lancamento { get; set; }
        public virtual PDV_Finalizador_Pdv Finalizador_Pdv { get; set; }
        public virtual Enumerados.TipoLancamentoValeCredito Tipo_Lancamento { get; set; }
        public virtual Decimal Valor { get; set; }
        public virtual String Historico { get; set; }
        public virtual PDV_Operadora_Cartao Operadora_Cartao { get; set; }
        /// <summary>
        /// A plain int, not an entity reference like Finalizador_Pdv above.
        /// </summary>
        public virtual int Finalizador_Operacao_Pdv { get; set; }
        /// <summary>
        /// A raw Int16 code, not an enum-typed property like Tipo_Lancamento.
        /// </summary>
        public virtual Int16 Tipo_Transferencia_Bancaria { get; set; }
        public virtual FIN_Conta_Bancaria Conta_Bancaria { get; set; }
    }
}
