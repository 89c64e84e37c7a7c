/*
 * Persistent entity describing a field that form model items point at: a name and a translation
 * field name as text, plus form type, data type, length and decimals as short numbers.
 */
#region

using Lansazo.Framework.Util;

#endregion //using

namespace Lansazo.Dominio.Entidades.Fiscal
{
	public class FIS_Campo_Formulario : IEntidade
	{
		#region Propriedades

		public virtual short Id_Campo_Formulario { get; set; }
		public virtual string Nome { get; set; }
		public virtual short Tipo_Formulario { get; set; }
		public virtual string Nome_Campo_Traducao { get; set; }
		public virtual short Tipo_Dados { get; set; }
		public virtual short Comprimento { get; set; }
		public virtual short Decimais { get; set; }

		#endregion //Propriedades
	}
}
