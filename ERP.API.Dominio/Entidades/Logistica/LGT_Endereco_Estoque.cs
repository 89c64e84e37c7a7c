/*
 * Describes a stock address within a location and branch, with a description, a composite code,
 * five Int16 level fields and an inactive flag.
 */
using System;

namespace ERP.API.Dominio.Entidades.Logistica
{
	/// <summary>
	/// Objeto que representa a tabela [LGT_ENDERECO_ESTOQUE]
	/// </summary>
	public class LGT_Endereco_Estoque : IEntidade
	{
		public virtual Int32 Id_Endereco_Estoque { get; set; }

		public virtual LGT_Local_Estoque Local_Estoque { get; set; }

		public virtual Int16 Id_Filial { get; set; }

		public virtual String Descricao { get; set; }

		/// <summary>
		/// Codigo_Composto is stored on its own. Nothing in this class builds it from Nivel1 to
		/// Nivel5 or checks it against them.
		/// </summary>
		public virtual String Codigo_Composto { get; set; }

		public virtual Int16 Nivel1 { get; set; }

		public virtual Int16 Nivel2 { get; set; }

		public virtual Int16 Nivel3 { get; set; }

		public virtual Int16 Nivel4 { get; set; }

		public virtual Int16 Nivel5 { get; set; }

		public virtual Boolean Inativo { get; set; }
    }
}
