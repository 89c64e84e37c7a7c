/*
 * Links one PES_Entidade supplier to one LGT_Produto under its own integer key, with nullable
 * Principal and Ativo flags, a last purchase price and the nullable date that price last changed.
 */
namespace Lansazo.Dominio.Entidades.Logistica
{
	using Lansazo.Dominio.Entidades.Pessoas;
	using System;
	using Lansazo.Framework.Util;

	public class LGT_Produto_Fornecedor : IEntidade
	{
		public virtual Int32 Id_Produto_Fornecedor { get; set; }
		public virtual PES_Entidade Entidade_Fornecedor { get; set; }
		public virtual LGT_Produto Produto { get; set; }
		public virtual Boolean? Principal { get; set; }
		public virtual Boolean? Ativo { get; set; }
		public virtual string Observacao { get; set; }
		public virtual decimal Ultimo_Preco_Aquisicao { get; set; }
		public virtual DateTime? Data_Ultima_Alteracao_Preco { get; set; }
        public virtual string Codigo_Importacao { get; set; }
	}
}
