/*
 * Records one movement on a bank account, with Operacao giving its direction and Valor its amount.
 * It may point back to the receivable or payable entry, or the payment operation, behind it, and
 * Lancamento_Referencia_Estorno can point to another bank movement of the same type.
 */
using System;

namespace ERP.API.Dominio.Entidades.Financeiro
{
    public class FIN_Lancamento_Bancario : IEntidade
    {
        public virtual int Id_Lancamento_Bancario { get; set; }
        public virtual FIN_Conta_Bancaria Conta_Bancaria { get; set; }
        public virtual Enumerados.OperacaoLancamentoBancario Operacao { get; set; }
        public virtual decimal Valor { get; set; }
        public virtual DateTime Data_Referencia { get; set; }
        public virtual SIS_Usuario Usuario_Lancamento { get; set; }
        public virtual DateTime Data_Hora_Lancamento { get; set; }
        public virtual string Historico { get; set; }
        public virtual FIN_Lancamento_Bancario Lancamento_Referencia_Estorno { get; set; }
        public virtual FIN_Lancamento_Documento_Receber Lancamento_Documento_Receber { get; set; }
        public virtual FIN_Lancamento_Documento_Pagar Lancamento_Documento_Pagar { get; set; }
        public virtual ERP.API.Dominio.Entidades.Operacao.OPR_Operacao_Pagamento Operacao_Pagamento { get; set; }
        public virtual FIL_Filial Filial_Geracao { get; set; }
    }
}
