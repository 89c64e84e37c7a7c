/*
 * Edit-side export data for an edited fiscal note item: Numero_Drawback, export registration
 * number, received NF-e key and exported quantity, mirroring FIS_Item_Nota_Fiscal_Exportacao.
 */
#region

using Lansazo.Framework.Util;

#endregion

namespace Lansazo.Dominio.Entidades.Fiscal
{
	public class FIS_Item_Nota_Fiscal_Edicao_Exportacao : IEntidade
	{
		#region Propriedades

		public virtual int Id_Item_Nota_Fiscal_Edicao_Exportacao { get; set; }
		public virtual FIS_Item_Nota_Fiscal_Edicao Item_Nota_Fiscal_Edicao { get; set; }
		public virtual string Numero_Drawback { get; set; }
		public virtual string Numero_Registro_Exportacao { get; set; }
		public virtual string Chave_Nfe_Recebida { get; set; }
		public virtual decimal Quantidade_Exportado { get; set; }

		#endregion //Propriedades
	}
}
