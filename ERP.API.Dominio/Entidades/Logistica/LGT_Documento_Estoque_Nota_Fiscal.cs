/*
 * Links a stock document to a fiscal invoice. Its hash code combines both referenced ids, so both
 * references must be set before hashing.
 */
using System;

namespace ERP.API.Dominio.Entidades.Logistica
{
	/// <summary>
	/// Objeto que representa a tabela [LGT_DOCUMENTO_ESTOQUE_NOTA_FISCAL]
	/// </summary>
	public class LGT_Documento_Estoque_Nota_Fiscal : IEntidade
	{
		public virtual LGT_Documento_Estoque Documento_Estoque { get; set; }

		public virtual Dominio.Entidades.Fiscal.FIS_Nota_Fiscal Nota_Fiscal { get; set; }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // XOR of the two ids: document 7 and invoice 3 give 7 ^ 3 = 4. A null reference on
            // either side throws here.
            return (this.Documento_Estoque.Id_Documento_Estoque.GetHashCode() ^ this.Nota_Fiscal.Id_Nota_Fiscal.GetHashCode());
        }
    }
}
