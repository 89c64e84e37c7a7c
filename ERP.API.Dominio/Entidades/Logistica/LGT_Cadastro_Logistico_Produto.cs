/*
 * Maps a product's logistic-unit record, pairing a product id and a unit code with a measure unit,
 * a decimal multiplier and an inactive flag. Its hash code is built from the two identifying
 * values.
 */
using System;

namespace ERP.API.Dominio.Entidades.Logistica
{
	/// <summary>
	/// Objeto que representa a tabela [LGT_CADASTRO_LOGISTICO_PRODUTO]
	/// </summary>
	public class LGT_Cadastro_Logistico_Produto : IEntidade
	{
		public virtual String Sigla_Unidade_Logistica { get; set; }

		public virtual Int32 Id_Produto { get; set; }

		public virtual LGT_Unidade_Medida Unidade_Medida { get; set; }

		public virtual Decimal Multiplicador { get; set; }

		public virtual Boolean Inativo { get; set; }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // Int32.GetHashCode returns the value itself, so Id_Produto 5 yields 5 XOR the
            // string's hash. A null Sigla_Unidade_Logistica makes this call throw
            // NullReferenceException.
            return (this.Id_Produto.GetHashCode() ^ this.Sigla_Unidade_Logistica.GetHashCode());
        }
    }
}
