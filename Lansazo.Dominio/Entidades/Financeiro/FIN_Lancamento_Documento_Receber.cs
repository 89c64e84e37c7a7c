/*
 * Receivable-side posting entity and the item type of FIN_Documento_Receber.LancamentosDocReceber.
 * It holds its type, parent document, user, times, operation, amount and history, plus optional
 * PDV finalizer and card operator links.
 */
using System;
using Lansazo.Framework.Util;
using Lansazo.Util;
using Lansazo.Dominio.Entidades.Sistema;
using Lansazo.Dominio.Entidades.PDV;

namespace Lansazo.Dominio.Entidades.Financeiro
{
    public class FIN_Lancamento_Documento_Receber : IEntidade
    {
        public virtual Int32 Id_Lancamento_Documento_Receber { get; set; }
        public virtual FIN_Tipo_Lancamento_Financeiro Tipo_Lancamento_Financeiro { get; set; }
        /// <summary>
        /// Must be set on every posting in its document's list, because the document's totals read
        /// this Id without a null check.
        /// </summary>
        public virtual FIN_Documento_Receber Documento_Receber { get; set; }
        public virtual SIS_Usuario Usuario_Lancamento { get; set; }
        public virtual DateTime Data_Hora_Lancamento { get; set; }
        /// <summary>
        /// Null, or a value before the fixed cutoff in FIN_Documento_Receber's filters, keeps this
        /// posting out of the document's computed totals.
        /// </summary>
        public virtual DateTime? Data_Hora_Recebimento { get; set; }
        public virtual Enumerados.OperacaoDocFinanceiro Operacao { get; set; }
        public virtual decimal Valor { get; set; }
        public virtual string Historico { get; set; }
        /// <summary>
        /// Any non-null value here also excludes the posting from those totals.
        /// </summary>
        public virtual FIN_Lancamento_Documento_Receber Lancamento_Referencia_Estorno { get; set; }
        public virtual string Codigo_Importacao { get; set; }
        public virtual PDV_Finalizador_Pdv Finalizador_Pdv { get; set; }
        public virtual PDV_Operadora_Cartao Operadora_Cartao { get; set; }
    }
}
