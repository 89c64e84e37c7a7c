/*
 * Unit of measure with a sigla, name, decimal places and a primary-unit flag; it prints as its
 * Sigla, or as the type name when Sigla is null or empty.
 */
namespace Lansazo.Dominio.Entidades.Logistica
{
	using System;
	using Lansazo.Framework.Util;

	public class LGT_Unidade_Medida : IEntidade
	{
		public virtual Int16 Id_Unidade_Medida { get; set; }
		public virtual string Sigla { get; set; }
		public virtual string Nome { get; set; }
		public virtual Int16 Casas_Decimais { get; set; }
		public virtual Boolean Unidade_Primaria { get; set; }

		public override string ToString()
		{
			if (string.IsNullOrEmpty(this.Sigla))
			{
				return base.ToString();
			}
			return this.Sigla;
		}
	}
}
