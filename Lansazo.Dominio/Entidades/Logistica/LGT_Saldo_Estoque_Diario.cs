/*
 * Balance of a product variation at a stock address on a given date, keyed by product,
 * Id_Variacao, address and Data.
 */
namespace Lansazo.Dominio.Entidades.Logistica
{
	using System;
	using Lansazo.Framework.Util;

	public class LGT_Saldo_Estoque_Diario : IEntidade
	{
		public virtual LGT_Produto Produto { get; set; }
		public virtual Int16 Id_Variacao { get; set; }
		public virtual LGT_Endereco_Estoque Endereco_Estoque { get; set; }
		public virtual DateTime Data { get; set; }
		public virtual decimal Saldo_Data { get; set; }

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
            // Produto and Endereco_Estoque must be set; Data hashes with its time part, so the
            // same day at two different times hashes differently.
            return this.Produto.Id_Produto.GetHashCode() ^ this.Id_Variacao.GetHashCode() ^ this.Endereco_Estoque.Id_Endereco_Estoque.GetHashCode() ^ this.Data.GetHashCode();
        }

		/// <summary>
		/// The protected setter means only this class and its subclasses can assign Variacao.
		/// </summary>
		public virtual LGT_Produto_Variacao Variacao { get; protected set; }

	}
}
