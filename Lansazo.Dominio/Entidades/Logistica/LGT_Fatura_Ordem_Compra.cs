/*
 * Holds one installment of a purchase order's billing: its sequence, due date and value, the order
 * it belongs to, an optional payable document and financial document type, a cost center id and a
 * paid flag. Most of these are nullable, so an installment can exist with them left unset.
 */
using System;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Logistica
{
    public class LGT_Fatura_Ordem_Compra : IEntidade
    {
        #region Propriedades

        public virtual Int32 Id_Fatura { get; set; }

        public virtual Int16? Sequencia_Fatura_Ordem_Compra { get; set; }

        public virtual DateTime? Data_Vencimento { get; set; }

        public virtual Decimal? Valor { get; set; }

        public virtual LGT_Ordem_Compra Ordem_Compra { get; set; }

        public virtual Lansazo.Dominio.Entidades.Financeiro.FIN_Documento_Pagar Documento_Pagar { get; set; }

        public virtual Lansazo.Dominio.Entidades.Financeiro.FIN_Tipo_Documento_Financeiro Tipo_Documento_Financeiro { get; set; }

        public virtual Int16? Id_Centro_Custo { get; set; }

        public virtual Boolean? Pago { get; set; }

        #endregion
    }
}
