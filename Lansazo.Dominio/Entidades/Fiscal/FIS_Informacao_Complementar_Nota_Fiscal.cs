/*
 * Persistent free-text complementary information attached to one FIS_Nota_Fiscal through an object
 * reference, with its own integer id.
 */
#region

using Lansazo.Framework.Util;

#endregion //using

namespace Lansazo.Dominio.Entidades.Fiscal
{
	public class FIS_Informacao_Complementar_Nota_Fiscal : IEntidade
	{
		#region Propriedades

		public virtual int Id_Informacao_Complementar { get; set; }
		public virtual FIS_Nota_Fiscal Nota_Fiscal { get; set; }
		public virtual string Texto { get; set; }

		#endregion //Propriedades
	}
}
