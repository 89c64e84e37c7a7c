/*
 * Holds one line of an operation with its sequence, product variation, and commercial and taxable
 * quantities with their units. For ICMS, ICMS ST, IPI, PIS and COFINS it stores a situation code,
 * base, rate and value. It also stores freight, insurance and other charges, gross and net unit
 * and total values, discount, poverty-fund figures, a promotion and a cancelled flag. Every amount
 * is a plain stored decimal, so callers must keep bases, rates and values consistent.
 */
using System;

namespace ERP.API.Dominio.Entidades.Operacao
{
	/// <summary>
	/// Objeto que representa a tabela [OPR_OPERACAO_ITEM]
	/// </summary>
	public class OPR_Operacao_Item : IEntidade
	{
		public OPR_Operacao_Item()
		{
		}

		public virtual Int32 Id_Operacao_Item { get; set; }

		public virtual OPR_Operacao Operacao { get; set; }

		public virtual Int16 Sequencia { get; set; }

		public virtual Dominio.Entidades.Logistica.LGT_Produto_Variacao Produto_Variacao { get; set; }

		/// <summary>
		/// The commercial and taxable quantities each pair with their own unit code, so one line
		/// can be counted in two different units.
		/// </summary>
		public virtual Decimal Quantidade_Comercial { get; set; }

		public virtual String Sigla_Unidade_Comercial { get; set; }

		public virtual Decimal Quantidade_Tributavel { get; set; }

		public virtual String Sigla_Unidade_Tributavel { get; set; }

		public virtual Dominio.Entidades.Fiscal.FIS_Nop Nop { get; set; }

		public virtual Dominio.Entidades.Fiscal.FIS_Situacao_Tributaria_Icms Cst_Icms { get; set; }

		/// <summary>
		/// Base, rate and value are separate fields, and no code here derives Valor_Icms from
		/// Valor_Bc_Icms and Aliquota_Icms. Changing one leaves the others as they were.
		/// </summary>
		public virtual Decimal Valor_Bc_Icms { get; set; }

		public virtual Decimal Aliquota_Icms { get; set; }

		public virtual Decimal Percentual_Reducao_Base_Calculo_Icms { get; set; }

		public virtual Decimal Valor_Icms { get; set; }

		public virtual Decimal Valor_Bc_Icms_St { get; set; }

		public virtual Decimal Aliquota_Icms_St { get; set; }

		public virtual Decimal Aliquota_Interestadual_Icms_St { get; set; }

		public virtual Decimal Valor_Icms_St { get; set; }

		public virtual Decimal Mva { get; set; }

		public virtual Dominio.Entidades.Fiscal.FIS_Situacao_Tributaria_Ipi Cst_Ipi { get; set; }

		public virtual Decimal Valor_Bc_Ipi { get; set; }

		public virtual Decimal Aliquota_Ipi { get; set; }

		public virtual Decimal Valor_Ipi { get; set; }

		public virtual String Codigo_Enquadramento_Ipi { get; set; }

		public virtual Dominio.Entidades.Fiscal.FIS_Situacao_Tributaria_Pis Cst_Pis { get; set; }

		public virtual Decimal Valor_Bc_Pis { get; set; }

		public virtual Decimal Aliquota_Pis { get; set; }

		public virtual Decimal Valor_Pis { get; set; }

		public virtual Dominio.Entidades.Fiscal.FIS_Situacao_Tributaria_Cofins Cst_Cofins { get; set; }

		public virtual Decimal Valor_Bc_Cofins { get; set; }

		public virtual Decimal Aliquota_Cofins { get; set; }

		public virtual Decimal Valor_Cofins { get; set; }

		public virtual Decimal Valor_Frete { get; set; }

		public virtual Decimal Valor_Seguro { get; set; }

		public virtual Decimal Valor_Outros { get; set; }

		public virtual String Informacoes_Adicionais { get; set; }

		/// <summary>
		/// Unit and total values come in gross and net forms, each in commercial and taxable units.
		/// That gives eight independent decimals with no derivation between them in this class.
		/// </summary>
		public virtual Decimal Valor_Unitario_Bruto_Comercial { get; set; }

		public virtual Decimal Valor_Unitario_Bruto_Tributavel { get; set; }

		public virtual Decimal Valor_Unitario_Liquido_Comercial { get; set; }

		public virtual Decimal Valor_Unitario_Liquido_Tributavel { get; set; }

		public virtual Decimal Valor_Total_Bruto_Comercial { get; set; }

		public virtual Decimal Valor_Total_Bruto_Tributavel { get; set; }

		public virtual Decimal Valor_Total_Liquido_Comercial { get; set; }

		public virtual Decimal Valor_Total_Liquido_Tributavel { get; set; }

		public virtual Decimal Valor_Total_Desconto { get; set; }

		/// <summary>
		/// The poverty-fund figures repeat for the plain, St and Ret cases, each as a percentage, a
		/// value and a base, all stored separately.
		/// </summary>
		public virtual Decimal Percentual_Fundo_Pobreza { get; set; }

		public virtual Decimal Valor_Fundo_Pobreza { get; set; }

		public virtual Decimal Valor_Bc_Fundo_Pobreza { get; set; }

		public virtual Decimal Percentual_Fundo_Pobreza_St { get; set; }

		public virtual Decimal Valor_Fundo_Pobreza_St { get; set; }

		public virtual Decimal Valor_Bc_Fundo_Pobreza_St { get; set; }

		public virtual Decimal Percentual_Fundo_Pobreza_Ret { get; set; }

		public virtual Decimal Valor_Fundo_Pobreza_Ret { get; set; }

		public virtual Decimal Valor_Bc_Fundo_Pobreza_Ret { get; set; }

		/// <summary>
		/// Cancelado marks this single line and is separate from the Cancelada flag on the parent
		/// OPR_Operacao.
		/// </summary>
		public virtual Boolean Cancelado { get; set; }

		public virtual Dominio.Entidades.Comercial.COM_Promocao Promocao { get; set; }

    }
}
