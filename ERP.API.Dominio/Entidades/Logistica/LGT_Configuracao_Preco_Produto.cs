/*
 * Stores a named price configuration: three text expressions for cost, retail and wholesale
 * prices, and an optional margin. This class never evaluates the expressions.
 */
using System;

namespace ERP.API.Dominio.Entidades.Logistica
{
	/// <summary>
	/// Objeto que representa a tabela [LGT_CONFIGURACAO_PRECO_PRODUTO]
	/// </summary>
	public class LGT_Configuracao_Preco_Produto : IEntidade
	{
		public virtual Int32 Id_Configuracao_Preco_Produto { get; set; }

		public virtual String Descricao { get; set; }

		public virtual String Expressao_Preco_Custo { get; set; }

		public virtual String Expressao_Preco_Varejo { get; set; }

		public virtual String Expressao_Preco_Atacado { get; set; }

		public virtual Decimal? Margem { get; set; }

    }
}
