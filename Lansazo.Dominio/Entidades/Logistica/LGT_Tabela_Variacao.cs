/*
 * Named variation table keyed by an Int16, the same type LGT_Produto uses for its table ids.
 */
namespace Lansazo.Dominio.Entidades.Logistica
{
	using System;
	using Lansazo.Framework.Util;

	public class LGT_Tabela_Variacao : IEntidade
	{
		public virtual Int16 Id_Tabela_Variacao { get; set; }
		public virtual string Nome { get; set; }
	}
}
