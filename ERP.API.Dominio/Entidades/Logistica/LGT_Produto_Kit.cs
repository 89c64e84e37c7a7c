using System;

namespace ERP.API.Dominio.Entidades.Logistica
{
    public class LGT_Produto_Kit : IEntidade
    {
        #region Propriedades Other

        public virtual int Id_Produto_Kit { get; set; }
        /// <summary>
        /// ProdutoPai is the kit product itself; each item is a variation reached through
        /// Produto_Variacao_Item_Kit.
        /// </summary>
        public virtual LGT_Produto ProdutoPai { get; set; }
        public virtual LGT_Produto_Variacao Produto_Variacao_Item_Kit { get; set; }
        public virtual decimal Quantidade { get; set; }

        #endregion

        #region Propriedades Adicionais
        /// <summary>
        /// Esta propriedade eh adicionada adicionalmente para transporte (Nao eh persistido no banco)
        /// sendo preenchida na apresentacao...
        /// </summary>
        public virtual String Nome_Item
        {
            get
            {
                // This reads through Produto_Variacao_Item_Kit and its Produto. Both must be set,
                // or it throws NullReferenceException.
                return Produto_Variacao_Item_Kit.Produto.Nome;
            }
        }

        public virtual String Nome_Variacao_Item
        {
            get
            {
                // Needs Produto_Variacao_Item_Kit to be set.
                return Produto_Variacao_Item_Kit.Nome;
            }
        }

        public virtual String Sigla_Unidade
        {
            get
            {
                // Also needs Produto.Unidade_Medida to be set on the item's product.
                return Produto_Variacao_Item_Kit.Produto.Unidade_Medida.Sigla;
            }
        }

        /// <summary>
        /// Esta propriedade eh adicionada adicionalmente para transporte (Nao eh persistido no banco)
        /// sendo preenchida na apresentacao...
        /// Isto foi feito para facilitar a gravacao dos itens do kit no To Pl grid...
        /// </summary>
        public virtual int Id_Produto
        {
            get
            {
                // Derived, not stored. It always matches ProdutoItemKit.Id_Produto, never
                // ProdutoPai.
                return Produto_Variacao_Item_Kit.Produto.Id_Produto;
            }
        }

        public virtual LGT_Produto ProdutoItemKit
        {
            get
            {
                return Produto_Variacao_Item_Kit.Produto;
            }
        }

        #endregion

        #region Construtores

        public LGT_Produto_Kit() { }

        #endregion
    }
}
