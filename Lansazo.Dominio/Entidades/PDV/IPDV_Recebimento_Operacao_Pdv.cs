/*
 * Records one receivable document selected for payment within a point-of-sale operation. It holds
 * the due date and the original, fine, interest, discount, total and to-pay amounts, plus the ids
 * of the receivable entries for settlement, surcharge and discount.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.Financeiro;

namespace Lansazo.Dominio.Entidades.PDV
{
    public class PDV_Recebimento_Operacao_Pdv : IEntidade
    {
        public virtual int Id_Recebimento_Operacao_Pdv { get; set; }
        public virtual PDV_Operacao_Pdv Operacao { get; set; }
        public virtual FIN_Documento_Receber Documento_Receber { get; set; }
        public virtual DateTime Data_Vencimento { get; set; }
        /// <summary>
        /// Each amount is stored independently, and this class derives none of them from the
        /// others.
        /// </summary>
        public virtual Decimal Valor_Original { get; set; }
        public virtual Decimal Valor_Multa { get; set; }
        public virtual Decimal Valor_Juros { get; set; }
        public virtual Decimal Valor_Total { get; set; }
        public virtual Decimal Valor_Pagar { get; set; }
        public virtual Boolean Selecionado { get; set; }
        /// <summary>
        /// Nullable, so each entry id can be absent on its own.
        /// </summary>
        public virtual Int32? Id_Lancamento_Documento_Receber_Quitacao { get; set; }
        public virtual Int32? Id_Lancamento_Documento_Receber_Acrescimo { get; set; }
        [StringLength(30)]
        public virtual string Numero_Documento_Receber { get; set; }
        [StringLength(30)]
        public virtual string Nome_Tipo_Documento_Financeiro { get; set; }
        public virtual Decimal Valor_Desconto { get; set; }
        public virtual Int32? Id_Lancamento_Documento_Receber_Desconto { get; set; }
    }
}
