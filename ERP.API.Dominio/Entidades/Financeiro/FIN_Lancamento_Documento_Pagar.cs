/*
 * Holds one entry against a payable document. The owning document's Valor_Atualizado_Documento
 * counts it only when Data_Hora_Pagamento is set and on or after 1 January 1990,
 * Lancamento_Referencia_Estorno is null and the type has Altera_Valor_Documento; Operacao Mais
 * then adds Valor and Menos subtracts it.
 */
using System;

namespace ERP.API.Dominio.Entidades.Financeiro
{
    public class FIN_Lancamento_Documento_Pagar : IEntidade
    {
        public virtual int Id_Lancamento_Documento_Pagar { get; set; }
        public virtual FIN_Tipo_Lancamento_Financeiro Tipo_Lancamento_Financeiro { get; set; }
        public virtual FIN_Documento_Pagar Documento_Pagar { get; set; }
        public virtual SIS_Usuario Usuario_Lancamento { get; set; }
        public virtual DateTime Data_Hora_Lancamento { get; set; }
        public virtual Enumerados.OperacaoDocFinanceiro Operacao { get; set; }
        public virtual decimal Valor { get; set; }
        public virtual string Historico { get; set; }
        public virtual FIN_Lancamento_Documento_Pagar Lancamento_Referencia_Estorno { get; set; }
        public virtual string Id_Importacao { get; set; }
        public virtual DateTime? Data_Hora_Pagamento { get; set; }
    }
}
