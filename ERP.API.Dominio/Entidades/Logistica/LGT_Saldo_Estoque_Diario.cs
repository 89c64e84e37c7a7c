/*
 * Per-day balance in Saldo_Data for a product, a variation id and a stock address on a given Data,
 * and hashing combines all four key parts.
 */
using System;

namespace ERP.API.Dominio.Entidades.Logistica
{
    public class LGT_Saldo_Estoque_Diario : IEntidade
    {
        #region Propriedades Other

        public virtual LGT_Produto Produto { get; set; }
        public virtual Int16 Id_Variacao { get; set; }
        public virtual LGT_Endereco_Estoque Endereco_Estoque { get; set; }
        public virtual DateTime Data { get; set; }  
        public virtual Decimal Saldo_Data { get; set; }
        /// <summary>
        /// The setter is protected, so only this class or a subclass can assign Variacao, and
        /// nothing in this class ties it to Id_Variacao.
        /// </summary>
        public virtual LGT_Produto_Variacao Variacao { get; protected set; }

        #endregion

        #region Comparacoes

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // Produto and Endereco_Estoque must be non-null here, and the full DateTime of Data,
            // including time of day, feeds the hash.
            return this.Produto.Id_Produto.GetHashCode() ^ this.Id_Variacao.GetHashCode() ^ this.Endereco_Estoque.Id_Endereco_Estoque.GetHashCode() ^ this.Data.GetHashCode();
        }
        #endregion

        #region Construtores

        public LGT_Saldo_Estoque_Diario() { }

        #endregion

    }
}
