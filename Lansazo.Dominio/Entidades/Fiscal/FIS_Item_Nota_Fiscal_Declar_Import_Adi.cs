/*
 * Persistent addition line of an import declaration, with addition number and sequence, foreign
 * manufacturer code, discount and Numero_Draw; the declaration link is set by the declaration's
 * add method.
 */
#region

using Lansazo.Framework.Util;

#endregion //using


namespace Lansazo.Dominio.Entidades.Fiscal
{
	public class FIS_Item_Nota_Fiscal_Declar_Import_Adi : IEntidade
	{
		#region Propriedades

		public virtual int Id_Item_Nota_Fiscal_Declar_Import_Adi { get; set; }
		public virtual FIS_Item_Nota_Fiscal_Declar_Import Item_Nota_Fiscal_Declar_Import { get; set; }
		public virtual int Numero_Adicao { get; set; }
		public virtual int Numero_Seq_Adicao { get; set; }
		public virtual string Codigo_Fab_Estrangeiro { get; set; }
		public virtual decimal Valor_Desconto_Di { get; set; }
		public virtual int Numero_Draw { get; set; }

		#endregion //Propriedades
	}
}
