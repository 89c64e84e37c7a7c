/*
 * Persistent installment of a product fiscal note: due date, amount, discount, number and paid
 * flag, with optional links to receivable or payable documents, a financial document type, a cost
 * center, a ledger account and a payment record.
 */
#region

using System;
using Lansazo.Dominio.Entidades.Financeiro;
using Lansazo.Framework.Util;

#endregion //using

namespace Lansazo.Dominio.Entidades.Fiscal
{
	public class FIS_Fatura_Nota_Fiscal : IEntidade
	{
		#region Propriedades

		public virtual FIS_Nota_Fiscal Nota_Fiscal { get; set; }
		public virtual short Sequencia_Fatura_Nota_Fiscal { get; set; }
		public virtual DateTime Data_Vencimento { get; set; }
		public virtual decimal Valor { get; set; }
		/// <summary>
		/// Nullable ids, so an installment can exist without any linked financial document.
		/// </summary>
		public virtual int? Id_Documento_Receber { get; set; }
		public virtual int? Id_Documento_Pagar { get; set; }
		public virtual short? Id_Tipo_Documento_Financeiro { get; set; }
		public virtual string Id_Centro_Custo { get; set; }
		public virtual int Id_Fatura { get; set; }

		/// <summary>
		/// Nullable, so the paid status can be true, false or unset.
		/// </summary>
		public virtual bool? Pago { get; set; }
		public virtual string Numero_Fatura { get; set; }
		public virtual FIN_Plano_De_Contas Conta_Contabil { get; set; }
		public virtual FIS_Pagamento_Nota_Fiscal Pagamento_Nota_Fiscal { get; set; }
		public virtual decimal Desconto_Fatura { get; set; }

		#endregion //Propriedades
	}
}
