/*
 * Stock balance of one product variation at one LGT_Endereco_Estoque, with a quantity, a reserved
 * quantity, an Inativo flag and a Hash_Md5 string.
 */
namespace Lansazo.Dominio.Entidades.Logistica
{
	using System;
	using Lansazo.Framework.Util;

	public class LGT_Saldo_Estoque : IEntidade
	{
		public virtual LGT_Produto_Variacao ProdutoVariacao { get; set; }
		public virtual LGT_Endereco_Estoque Endereco_Estoque { get; set; }
		public virtual decimal Quantidade { get; set; }
		public virtual string Hash_Md5 { get; set; }
		public virtual Boolean Inativo { get; set; }
		public virtual decimal Quantidade_Reservada { get; set; }

        /// <summary>
        /// Sobrescrita propriedade Equals da classe object.
        /// </summary>
        public override bool Equals(Object obj)
        {
            return base.Equals(obj);
        }

        /// <summary>
        /// Sobrescrita propriedade GetHashCode da classe object.
        /// </summary>
        public override int GetHashCode()
        {
            // Requires Endereco_Estoque, ProdutoVariacao and its Produto to be set. XOR ignores
            // order, so address 4 with product 9 and address 9 with product 4 give the same hash.
            return this.Endereco_Estoque.Id_Endereco_Estoque.GetHashCode() ^ this.ProdutoVariacao.Produto.Id_Produto.GetHashCode() ^ this.ProdutoVariacao.Id_Variacao.GetHashCode();
        }
	}
}
