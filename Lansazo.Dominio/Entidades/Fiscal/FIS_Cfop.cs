/*
 * Persistent CFOP entry keyed by a string identifier, carrying a name and a description.
 */
#region

using Lansazo.Framework.Util;

#endregion //using

namespace Lansazo.Dominio.Entidades.Fiscal
{
	public class FIS_Cfop : IEntidade
	{
		#region Propriedades

		public virtual string Id_Cfop { get; set; }
		public virtual string Nome { get; set; }
		public virtual string Descricao { get; set; }

		#endregion //Propriedades
	}
}
