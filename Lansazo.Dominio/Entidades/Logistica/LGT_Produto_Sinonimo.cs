/*
 * Maps a barcode and a unit sigla to a product and variation, with audit fields and a label count,
 * and can be copied through ICloneable.
 */
namespace Lansazo.Dominio.Entidades.Logistica
{
	using Lansazo.Dominio.Entidades.Sistema;
	using System;
	using Lansazo.Framework.Util;

	public class LGT_Produto_Sinonimo : IEntidade, ICloneable
	{
		public virtual LGT_Produto Produto { get; set; }
		public virtual Int16 Id_Variacao { get; set; }
		public virtual string Codigo_Barras { get; set; }
		public virtual string Sigla_Unidade_Logistica { get; set; }
		public virtual Int16 Id_Usuario_Cadastro { get; set; }
		public virtual DateTime Data_Hora_Cadastro { get; set; }
		public virtual Int16? Id_Usuario_Alteracao { get; set; }
		public virtual DateTime? Data_Hora_Alteracao { get; set; }
		public virtual Int32 QuantidadeEtiquetas { get; set; }
		public virtual LGT_Produto_Variacao Produto_Variacao { get; set; }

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
            // Needs Codigo_Barras and Produto set; the variation part comes from Id_Variacao, not
            // from the Produto_Variacao reference.
            return this.Codigo_Barras.GetHashCode() ^ this.Produto.Id_Produto.GetHashCode() ^ this.Id_Variacao.GetHashCode();
        }

		public virtual Object Clone()
		{
			// MemberwiseClone is shallow: the copy shares the same Produto and Produto_Variacao
			// objects, so changing those objects through the copy changes them for the source too.
			return this.MemberwiseClone();
		}
	}
}
