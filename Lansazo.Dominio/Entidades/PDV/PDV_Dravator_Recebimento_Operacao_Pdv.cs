/*
 * Holds one receivable settled within a point-of-sale operation, tied to it only by Id_Operacao.
 * It stores the due date, original value, fine, interest, discount and total, plus the ids of the
 * entries recording settlement, surcharge and discount. Valor_Total is stored, not computed from
 * the parts.
 */
using System;

namespace Lansazo.Dominio.Entidades.PDV
{
    public class PDV_Dravator_Recebimento_Operacao_Pdv : Lansazo.Framework.Util.IEntidade
    {
        public virtual int Id_Recebimento_Operacao_Pdv { get; set; }
        public virtual int Id_Operacao { get; set; }
        public virtual int Id_Documento_Receber { get; set; }
        public virtual DateTime Data_Vencimento { get; set; }
        public virtual decimal Valor_Original { get; set; }
        public virtual decimal Valor_Multa { get; set; }
        public virtual decimal Valor_Juros { get; set; }
        public virtual decimal Valor_Total { get; set; }
        public virtual bool Selecionado { get; set; }
        public virtual int Id_Lancamento_Documento_Receber_Quitacao { get; set; }
        public virtual int Id_Lancamento_Documento_Receber_Acrescimo { get; set; }
        public virtual string Numero_Documento_Receber { get; set; }
        public virtual string Nome_Tipo_Documento_Financeiro { get; set; }
        public virtual decimal Valor_Desconto { get; set; }
        /// <summary>
        /// Only this entry id is nullable, so it can be null where no discount entry exists. The
        /// settlement and surcharge ids read 0 when unset.
        /// </summary>
        public virtual int? Id_Lancamento_Documento_Receber_Desconto { get; set; }
    }
}
