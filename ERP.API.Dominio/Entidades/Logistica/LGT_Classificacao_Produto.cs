using System;

namespace ERP.API.Dominio.Entidades.Logistica
{
	/// <summary>
	/// Objeto que representa a tabela [LGT_CLASSIFICACAO_PRODUTO]
	/// </summary>
	public class LGT_Classificacao_Produto : IEntidade
	{
		public virtual Int16 Id_Classificacao { get; set; }

		public virtual String Descricao { get; set; }

		/// <summary>
		/// Nullable, so an unset flag stays distinct from false.
		/// </summary>
		public virtual Boolean? Inativo { get; set; }
    }
}
