/*
 * Edit-side import declaration tied to an FIS_Item_Nota_Fiscal_Edicao, with the same declaration
 * fields as FIS_Item_Nota_Fiscal_Declar_Import but no additions list or add method.
 */
#region

using System;
using Lansazo.Framework.Util;

#endregion //using

namespace Lansazo.Dominio.Entidades.Fiscal
{
	public class FIS_Item_Nota_Fiscal_Edicao_Declar_Import : IEntidade
	{
		#region Propriedades

		public virtual int Id_Item_Nota_Fiscal_Edicao_Declar_Import { get; set; }
	   public virtual FIS_Item_Nota_Fiscal_Edicao Item_Nota_Fiscal_Edicao { get; set; }
		public virtual string Numero_Doc_Importacao { get; set; }
		public virtual DateTime Data_Registro_Doc { get; set; }
		public virtual string Local_Desembaraco { get; set; }
		public virtual string Uf_Desembaraco { get; set; }
		public virtual DateTime Data_Desembaraco_Adu { get; set; }
		/// <summary>
		/// Transport route and intermediary type use Enumerados types rather than raw numbers,
		/// matching the non-edit declaration.
		/// </summary>
		public virtual Enumerados.TipoViaTransporteDI Via_Transporte_Inter { get; set; }
		public virtual decimal Valor_Afrmm { get; set; }
		public virtual Enumerados.TipoIntermedioDI Tipo_Intermediario { get; set; }
		public virtual string Cnpj_Adquirente { get; set; }
		public virtual string Uf_Terceiro { get; set; }
		public virtual string Codigo_Exportador { get; set; }

		#endregion //Propriedades
	}
}
