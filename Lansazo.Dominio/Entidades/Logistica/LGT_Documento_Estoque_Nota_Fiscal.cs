namespace Lansazo.Dominio.Entidades.Logistica
{
	using Lansazo.Dominio.Entidades.Fiscal;
	using System;
	using Lansazo.Framework.Util;

	public class LGT_Documento_Estoque_Nota_Fiscal : IEntidade
	{
		public virtual LGT_Documento_Estoque Documento_Estoque { get; set; }
		public virtual FIS_Nota_Fiscal Nota_Fiscal { get; set; }

        /// <summary>
        /// Sobrescrita propriedade Equals da classe object.
        /// </summary>
        public override bool Equals(Object obj)
        {
            // Equality stays reference-based. Only the hash is derived from the composite key.
            return base.Equals(obj);
        }

        /// <summary>
        /// Sobrescrita propriedade GetHashCode da classe object.
        /// </summary>
        public override int GetHashCode()
        {
            // Documento_Estoque and Nota_Fiscal must both be set, or this throws
            // NullReferenceException.
            return this.Documento_Estoque.Id_Documento_Estoque.GetHashCode() ^ this.Nota_Fiscal.Id_Nota_Fiscal.GetHashCode();
        }
	}
}
