/*
 * Captures the header of an operation: type, branch, parties, users, price table, and fiscal model
 * and series. It also holds transport and vehicle data, freight, insurance and expense amounts,
 * fiscal flags, a cancellation flag, the resulting invoice, and a subtotal with its discount type.
 * Items, payments, receipts, referenced notes, volumes and additional text are separate classes
 * that point back here through their Operacao property.
 */
using System;

namespace ERP.API.Dominio.Entidades.Operacao
{
	/// <summary>
	/// Objeto que representa a tabela [OPR_OPERACAO]
	/// </summary>
	public class OPR_Operacao : IEntidade
	{
		public OPR_Operacao()
		{
		}

		public virtual Int32 Id_Operacao { get; set; }

		public virtual Enumerados.TipoOperacao Tipo { get; set; }

		public virtual FIL_Filial Filial { get; set; }

		public virtual Dominio.Entidades.Pessoas.PES_Pessoa Pessoa { get; set; }

		public virtual DateTime Data_Hora_Cadastro { get; set; }

		public virtual SIS_Usuario Usuario_Cadastro { get; set; }

		public virtual SIS_Usuario Usuario_Vendedor { get; set; }

		public virtual Dominio.Entidades.Comercial.COM_Tabela_Preco Tabela_Preco { get; set; }

		public virtual Dominio.Entidades.Fiscal.FIS_Modelo_Documento_Fiscal Modelo_Documento_Fiscal { get; set; }

		public virtual Dominio.Entidades.Fiscal.FIS_Serie_Documento_Fiscal Serie_Documento_Fiscal { get; set; }

		/// <summary>
		/// The carrier shares the PES_Pessoa type with Pessoa, so the two parties are told apart
		/// only by which property holds them.
		/// </summary>
		public virtual Dominio.Entidades.Pessoas.PES_Pessoa Pessoa_Transportadora { get; set; }

		public virtual Dominio.Entidades.Comercial.COM_Pedido_Venda Pedido_Venda { get; set; }

		public virtual DateTime? Data_Hora_Entrada_Saida { get; set; }

		public virtual String Placa_Veiculo { get; set; }

		public virtual String Uf_Placa_Veiculo { get; set; }

		public virtual Decimal Valor_Frete { get; set; }

		public virtual Decimal Valor_Serguro { get; set; }

		public virtual Decimal Valor_Despesas_Acessorias { get; set; }

		public virtual String Descricao_Natureza_Operacao { get; set; }

		public virtual Boolean Consumidor_Final { get; set; }

		public virtual Int16? Indicador_Presenca { get; set; }

		public virtual Int16? Tipo_Nota_Fiscal { get; set; }

		public virtual String Motivo_Lancamento { get; set; }

		public virtual Boolean Cancelada { get; set; }

		public virtual Dominio.Entidades.Fiscal.FIS_Nota_Fiscal Nota_Fiscal { get; set; }

		/// <summary>
		/// Valor_Sub_Total is a stored value. Nothing here sums it from the item rows, so whoever
		/// saves the operation must keep it in step with them.
		/// </summary>
		public virtual Decimal Valor_Sub_Total { get; set; }

		public virtual Enumerados.TipoDescontoSubTotal Tipo_Desconto_Sub_Total { get; set; }

    }
}
