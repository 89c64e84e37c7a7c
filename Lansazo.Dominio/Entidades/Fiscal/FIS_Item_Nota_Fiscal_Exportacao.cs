/*
 * Persistent export data for a fiscal note item: Numero_Drawback, export registration number,
 * received NF-e key and exported quantity, mirrored by the edit-side
 * FIS_Item_Nota_Fiscal_Edicao_Exportacao.
 */
#region

using Lansazo.Framework.Util;

#endregion //using

namespace Lansazo.Dominio.Entidades.Fiscal
{
	public class FIS_Item_Nota_Fiscal_Exportacao : IEntidade
	{
		#region Propriedades

		public virtual int Id_Item_Nota_Fiscal_Exportacao { get; set; }
		public virtual FIS_Item_Nota_Fiscal Item_Nota_Fiscal { get; set; }
		public virtual string Numero_Drawback { get; set; }
		public virtual string Numero_Registro_Exportacao { get; set; }
		public virtual string Chave_Nfe_Recebida { get; set; }
		public virtual decimal Quantidade_Exportado { get; set; }

		#endregion //Propriedades
	}
}
