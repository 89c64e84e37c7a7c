/*
 * Entity linking an FIS_Nota_Fiscal to a party stored by raw CNPJ or CPF, with Cpf_Cnpj returning
 * one of them formatted.
 */
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Fiscal
{
	public class FIS_Autorizado_Xml_Nota_Fiscal : IEntidade
	{
		public virtual FIS_Nota_Fiscal Nota_Fiscal { get; set; }

		public virtual int Id_Autorizado_Xml_Nota_Fiscal { get; set; }

		public virtual string CNPJ { get; set; }

		public virtual string CPF { get; set; }

		public virtual string Cpf_Cnpj
		{
			get
			{
				// CNPJ takes precedence when both are filled; when both are null or empty the
				// result is an empty string.
				if (!string.IsNullOrEmpty(CNPJ))
				{
					return TextoHelper.FormatarCNPJ(CNPJ);
				}
                else if (!string.IsNullOrEmpty(CPF))
				{
					return TextoHelper.FormatarCPF(CPF);
				}
				return string.Empty;
			}
			
		}
	}
}
