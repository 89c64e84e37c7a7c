using System;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Logistica
{
    /// <summary>
    /// Representa a entidade Produto do Kit.
    /// </summary>
    public class LGT_Produto_Kit : IEntidade
    {
        /// <summary>
        /// Obtém ou define Id Produto do Kit.
        /// </summary>
        public virtual int Id_Produto_Kit { get; set; }

        /// <summary>
        /// Obtém ou define Produto da tabela.
        /// </summary>
        public virtual LGT_Produto ProdutoPai { get; set; }

        /// <summary>
        /// Obtém ou define o produto de composição do Kit.
        /// </summary>
        public virtual LGT_Produto_Variacao Produto_Variacao_Item_Kit { get; set; }

        /// <summary>
        /// Obtém ou define a quantidade do produto no Kit.
        /// </summary>
        public virtual decimal Quantidade { get; set; }

        /// <summary>
        /// All the computed members below read through Produto_Variacao_Item_Kit and its Produto
        /// without null checks. A kit line without a variation throws NullReferenceException.
        /// </summary>
        public virtual string Nome_Item
        {
            get { return this.Produto_Variacao_Item_Kit.Produto.Nome; }
        }

        public virtual string Nome_Variacao_Item
        {
            get { return this.Produto_Variacao_Item_Kit.Nome; }
        }

        public virtual string Sigla_Unidade
        {
            // Also requires the product's Unidade_Medida to be set.
            get { return this.Produto_Variacao_Item_Kit.Produto.Unidade_Medida.Sigla; }
        }

        public virtual int Id_Produto
        {
            get
            {
                return Produto_Variacao_Item_Kit.Produto.Id_Produto;
            }
        }

        public virtual LGT_Produto ProdutoItemKit
        {
            get
            {
                return this.Produto_Variacao_Item_Kit.Produto;
            }
        }

        /// <summary>
        /// Reads the item's current product price, not a price stored on the kit line.
        /// </summary>
        public virtual decimal ValorUnitarioVarejoItem
        {
            get
            {
                return this.Produto_Variacao_Item_Kit.Produto.Preco_Venda;   
            }
        }

        public virtual decimal ValorUnitarioAtacadoItem
        {
            get
            {
                return this.Produto_Variacao_Item_Kit.Produto.Preco_Venda_Atacado;
            }
        }

        public virtual decimal ValorTotalVarejoItem
        {
            get
            {
                // Math.Round defaults to banker's rounding. A price of 4.05 times a quantity of
                // 2.5 gives 10.125, which rounds to 10.12.
                return Math.Round(this.Produto_Variacao_Item_Kit.Produto.Preco_Venda * this.Quantidade, 2);
            }
        }

        public virtual decimal ValorTotalAtacadoItem
        {
            get
            {
                // Same banker's rounding as the retail total. A wholesale price of 4.05 times 2.5
                // gives 10.12.
                return Math.Round(this.Produto_Variacao_Item_Kit.Produto.Preco_Venda_Atacado * this.Quantidade, 2);
            }
        }
    }
}
