/*
 * Quantity held for a product variation at a LGT_Endereco_Estoque, with a Hash_Md5 string and an
 * inactive flag; its hash code comes from the address, product and variation ids.
 */
using System;

namespace ERP.API.Dominio.Entidades.Logistica
{
    public class LGT_Saldo_Estoque : IEntidade
    {
        #region Propriedades Other

        public virtual LGT_Produto_Variacao ProdutoVariacao { get; set; }
        public virtual LGT_Endereco_Estoque Endereco_Estoque { get; set; }
        public virtual decimal Quantidade { get; set; }
        public virtual string Hash_Md5 { get; set; }
        public virtual bool Inativo { get; set; }

        #endregion

        #region Comparacoes

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // Endereco_Estoque, ProdutoVariacao and ProdutoVariacao.Produto must all be non-null
            // here, and Quantidade and Hash_Md5 do not affect the hash.
            return this.Endereco_Estoque.Id_Endereco_Estoque.GetHashCode() ^
                   this.ProdutoVariacao.Produto.Id_Produto.GetHashCode() ^ 
                   this.ProdutoVariacao.Id_Variacao.GetHashCode();
        }

        #endregion

        #region Construtores

        public LGT_Saldo_Estoque() { }

        #endregion

    }
}
