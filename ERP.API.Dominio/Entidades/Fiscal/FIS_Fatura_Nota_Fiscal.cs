/*
 * Represents one installment of a fiscal note's invoice, numbered by Sequencia_Fatura_Nota_Fiscal
 * within its FIS_Nota_Fiscal, with due date, amount, invoice number and a nullable Pago flag.
 * Nullable ids tie it to a financial receivable or payable document, a document type and a cost
 * center. Conta_Contabil points to an accounting plan entry, and Pagamento_Nota_Fiscal links the
 * note payment it belongs to.
 */
using System;

namespace ERP.API.Dominio.Entidades.Fiscal
{
    public class FIS_Fatura_Nota_Fiscal : IEntidade
    {
        #region Propriedades
        public virtual FIS_Nota_Fiscal Nota_Fiscal { get; set; }
        public virtual Int16 Sequencia_Fatura_Nota_Fiscal { get; set; }
        public virtual DateTime Data_Vencimento { get; set; }
        public virtual Decimal Valor { get; set; }
        public virtual Int32? Id_Documento_Receber { get; set; }
        public virtual Int32? Id_Documento_Pagar { get; set; }
        public virtual Int16? Id_Tipo_Documento_Financeiro { get; set; }
        public virtual String Id_Centro_Custo { get; set; }
        public virtual Int32 Id_Fatura { get; set; }
        public virtual Boolean? Pago { get; set; }
        public virtual String Numero_Fatura { get; set; }
        public virtual ERP.API.Dominio.Entidades.Financeiro.FIN_Plano_De_Contas Conta_Contabil { get; set; }

        #endregion

        #region Lookup

        public virtual FIS_Pagamento_Nota_Fiscal Pagamento_Nota_Fiscal { get; set; }

        #endregion
    }
}
