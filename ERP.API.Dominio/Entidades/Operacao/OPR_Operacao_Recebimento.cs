/*
 * Records that an operation settled a receivable document, storing fine, interest, discount and
 * total as separate amounts.
 */
using System;

namespace ERP.API.Dominio.Entidades.Operacao
{
	/// <summary>
	/// Objeto que representa a tabela [OPR_OPERACAO_RECEBIMENTO]
	/// </summary>
	public class OPR_Operacao_Recebimento : IEntidade
	{
		public OPR_Operacao_Recebimento()
		{
		}

		public virtual Int32 Id_Operacao_Recebimento { get; set; }

		public virtual OPR_Operacao Operacao { get; set; }

		public virtual Dominio.Entidades.Financeiro.FIN_Documento_Receber Documento_Receber { get; set; }

		public virtual Decimal Valor_Multa { get; set; }

		public virtual Decimal Valor_Juros { get; set; }

		public virtual Decimal Valor_Desconto { get; set; }

		/// <summary>
		/// Valor_Total is stored as given, and nothing here derives it from the other three
		/// amounts.
		/// </summary>
		public virtual Decimal Valor_Total { get; set; }

    }
}
