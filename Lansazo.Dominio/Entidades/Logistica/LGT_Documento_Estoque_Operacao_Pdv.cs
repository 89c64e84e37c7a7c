namespace Lansazo.Dominio.Entidades.Logistica
{
	using System;
	using Lansazo.Framework.Util;

	public class LGT_Documento_Estoque_Operacao_Pdv : IEntidade
	{
		public virtual Int32 Id_Documento_Estoque { get; set; }
		public virtual Int32 Id_Operacao { get; set; }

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
            // Int32 hashes are the values themselves, so ids 5 and 3 give 6, and the swapped pair
            // 3 and 5 gives the same hash.
            return this.Id_Documento_Estoque.GetHashCode() ^ this.Id_Operacao.GetHashCode();
        }
	}
}
