/*
 * Persistent installment of a service fiscal note, holding due date, amount, paid flag and payment
 * details: payment indicator and means as short codes, card acquirer CNPJ, operator, fee value and
 * percentage, bank transfer type, bank and account, Pix id and settings, and boleto settings.
 */
#region

using System;
using Lansazo.Dominio.Entidades.Financeiro;
using Lansazo.Dominio.Entidades.PDV;
using Lansazo.Framework.Util;

#endregion

namespace Lansazo.Dominio.Entidades.Fiscal
{
	public class FIS_Fatura_Nota_Fiscal_Servico : IEntidade
	{
		#region Propriedades

		public virtual int Id_Fatura { get; set; }
		public virtual short Sequencia_Fatura_Nota_Fiscal_Servico { get; set; }
		/// <summary>
		/// Unlike the product note installment, the due date here is nullable.
		/// </summary>
		public virtual DateTime? Data_Vencimento { get; set; }
		public virtual decimal Valor { get; set; }
		public virtual string Numero_Fatura { get; set; }
		public virtual bool? Pago { get; set; }
		public virtual FIS_Nota_Fiscal_Servico Nota_Fiscal_Servico { get; set; }
		public virtual int? Id_Documento_Receber { get; set; }
		public virtual int? Id_Documento_Pagar { get; set; }
		public virtual short? Id_Tipo_Documento_Financeiro { get; set; }
		/// <summary>
		/// Raw ledger account id kept next to the Conta_Contabil reference; nothing in this class
		/// keeps the two in step.
		/// </summary>
		public virtual int? Id_Conta_Contabil { get; set; }
		public virtual FIN_Plano_De_Contas Conta_Contabil { get; set; }
		public virtual FIN_Centro_Custo Centro_Custo { get; set; }
		public virtual short Indicador_Pagamento { get; set; }
		public virtual short Meio_Pagamento { get; set; }
		public virtual string Cnpj_Credenciadora_Cartao { get; set; }
		public virtual PDV_Operadora_Cartao Operadora_Cartao { get; set; }
		public virtual decimal Valor_Acrescimo { get; set; }
		public virtual short? Tipo_Transferencia_Bancaria { get; set; }
		public virtual FIN_Banco Banco { get; set; }
		public virtual FIN_Conta_Bancaria Conta_Bancaria { get; set; }
		public virtual string Id_Pix { get; set; }
		public virtual decimal Valor_Taxa_Cartao { get; set; }
		public virtual decimal Percentual_Taxa_Cartao { get; set; }
		/// <summary>
		/// Non-nullable flag, so it is false on a new instance until set.
		/// </summary>
		public virtual bool Gerar_Fatura { get; set; }
		public virtual FIN_Configuracao_Cobranca_Pix Configuracao_Cobranca_Pix { get; set; }
		public virtual FIN_Configuracao_Boleto Configuracao_Boleto { get; set; }

		#endregion //Propriedades
    }
}
