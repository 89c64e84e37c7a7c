/*
 * Records one payment line of an operation. It holds the payment indicator and means, amount,
 * integration type, card operator and authorization code, and installment and due date. It also
 * holds cheque and bank-transfer data and an optional link to a sales return.
 */
using System;

namespace ERP.API.Dominio.Entidades.Operacao
{
	/// <summary>
	/// Objeto que representa a tabela [OPR_OPERACAO_PAGAMENTO]
	/// </summary>
	public class OPR_Operacao_Pagamento : IEntidade
	{
		public OPR_Operacao_Pagamento()
		{
		}

		public virtual Int32 Id_Operacao_Pagamento { get; set; }

		public virtual OPR_Operacao Operacao { get; set; }

		public virtual Enumerados.IndicadorFormaPagamento? Indicador_Pagamento { get; set; }

		public virtual Int16? Meio_Pagamento { get; set; }

		public virtual Decimal Valor { get; set; }

		public virtual Enumerados.TipoIntegracaoPagamento? Tipo_Integracao { get; set; }

		public virtual Dominio.Entidades.PDV.PDV_Operadora_Cartao Operadora_Cartao { get; set; }

		public virtual String Codigo_Autorizacao { get; set; }

		/// <summary>
		/// Parcela and Data_Vencimento are not nullable, so every payment row carries them. When
		/// never set, they read as 0 and DateTime.MinValue.
		/// </summary>
		public virtual Int16 Parcela { get; set; }

		public virtual DateTime Data_Vencimento { get; set; }

		public virtual String Agencia_Cheque { get; set; }

		public virtual String Conta_Cheque { get; set; }

		/// <summary>
		/// When set, this links the payment to an LGT_Devolucao_Venda record.
		/// </summary>
		public virtual Dominio.Entidades.Logistica.LGT_Devolucao_Venda Devolucao_Venda { get; set; }

		public virtual Int16 Tipo_Transferencia_Bancaria { get; set; }

		public virtual Dominio.Entidades.Financeiro.FIN_Banco Banco { get; set; }

		public virtual Dominio.Entidades.Financeiro.FIN_Conta_Bancaria Conta_Bancaria { get; set; }

    }
}
