using System;

namespace ERP.API.Dominio.Entidades.Operacao
{
	/// <summary>
	/// Objeto que representa a tabela [OPR_OPERACAO_PRE_VENDA]
	/// </summary>
	public class OPR_Operacao_Pre_Venda
	{
		public OPR_Operacao_Pre_Venda()
		{
		}

		/// <summary>
		/// Links one operation to one pre-sale by reference.
		/// </summary>
		public virtual Int32 Id_Operacao_Pre_Venda { get; set; }

		public virtual OPR_Operacao Operacao { get; set; }

		public virtual Dominio.Entidades.Comercial.COM_Pre_Venda Pre_Venda { get; set; }

    }
}
