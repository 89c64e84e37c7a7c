/*
 * Persistent rule for complementary information on fiscal documents of one document model, with an
 * optional information type, rate and base, a calculation expression, a message, an optional
 * operation and note type, and a referenced-note flag; separate join rows link it to ICMS
 * situations, branches and products.
 */
#region

using Lansazo.Framework.Util;

#endregion //using

namespace Lansazo.Dominio.Entidades.Fiscal
{
	#region FIS_Informacao_Complementar_Nf_Config

	public class FIS_Informacao_Complementar_Nf_Config : IEntidade
	{
		#region Propriedades

		public virtual int Id_Informacao_Adicional_Nf { get; set; }

		public virtual FIS_Modelo_Documento_Fiscal Modelo_Documento_Fiscal { get; set; }

		public virtual byte? Tipo_Informacao_Adicional { get; set; }

		public virtual decimal? Aliquota { get; set; }

		public virtual decimal? Base_Calculo { get; set; }

		public virtual string Expressao_Calculo { get; set; }

		public virtual string Mensagem { get; set; }

		public virtual Enumerados.OperacaoNotaFiscal? Operacao { get; set; }

		public virtual Enumerados.TipoOperacaoNotaFiscal? Tipo_Nota_Fiscal { get; set; }

		public virtual bool Nota_Referenciada { get; set; }

		#endregion //Propriedades
	}

	#endregion //FIS_Informacao_Complementar_Nf_Config
}
