/*
 * Relates a product to an input product by their two integer ids, with the input's variation, a
 * decimal quantity, an Int16 TipoInsumo and a PermiteMultiplo flag.
 */
namespace Lansazo.Dominio.Entidades.Logistica
{
	using System;
	using Lansazo.Framework.Util;

	public class LGT_Produto_Insumo : IEntidade
	{
		public virtual Int32 Id_Produto { get; set; }
		public virtual Int32 Id_Produto_Insumo { get; set; }
		public virtual Int16 Id_Variacao_Insumo { get; set; }
		public virtual decimal Quantidade { get; set; }

		public virtual Int16 TipoInsumo { get; set; }

		public virtual Boolean PermiteMultiplo { get; set; }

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
            // The hash uses only the two product ids, so rows for the same pair with different
            // Id_Variacao_Insumo hash alike.
            return this.Id_Produto.GetHashCode() ^ this.Id_Produto_Insumo.GetHashCode();
        }
	}
}
