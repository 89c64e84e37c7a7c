/*
 * Persistent element of a form model, placed by line and column with alignment, size, print type
 * and size-handling codes, optionally inside a grouping.
 */
#region

using Lansazo.Framework.Util;


#endregion //using

namespace Lansazo.Dominio.Entidades.Fiscal
{
	public class FIS_Item_Modelo_Formulario : IEntidade
	{
		#region Propriedades

		public virtual short Id_Item_Modelo_Formulario { get; set; }
		public virtual FIS_Modelo_Formulario ModeloFormulario { get; set; }
		public virtual FIS_Modelo_Formulario_Agrupamento ModeloFormularioAgrupamento { get; set;  }
		public virtual short Linha { get; set; }
		public virtual short Coluna { get; set; }
		public virtual short Alinhamento { get; set; }
		public virtual short Tamanho { get; set; }
		/// <summary>
		/// An item can point at a form field and also carry Literal text; the two are independent
		/// properties.
		/// </summary>
		public virtual FIS_Campo_Formulario CampoFormulario { get; set; }
		public virtual short Tipo_Impressao { get; set; }
		public virtual string Literal { get; set; }
		public virtual short Tipo_Tratamento_Tamanho { get; set; }

		#endregion //Propriedades
	}
}
