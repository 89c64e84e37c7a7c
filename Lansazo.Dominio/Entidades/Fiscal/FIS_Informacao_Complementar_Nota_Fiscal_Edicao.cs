/*
 * Edit-side complementary text that points at its note through a Chave_Nota_Fiscal string instead
 * of an object reference.
 */
#region

using Lansazo.Framework.Util;

#endregion //using


namespace Lansazo.Dominio.Entidades.Fiscal
{
    public class FIS_Informacao_Complementar_Nota_Fiscal_Edicao : IEntidade
    {
		#region Propriedades

		public virtual int Id_Informacao_Complementar { get; set; }

		public virtual string Chave_Nota_Fiscal { get; set; }

		public virtual string Texto { get; set; }

		#endregion //Propriedades
	}
}
