/*
 * Describes how a parent product splits into an item variation. It stores quantity and percentage,
 * loss percentage, net quantity and percentage, a quantity type and an auto-split flag; none of
 * these is computed from another here.
 */
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Logistica
{
    public class LGT_Produto_Desdobramento : IEntidade
    {
        public virtual int Id_Produto_Desdobramento { get; set; }

        public virtual LGT_Produto ProdutoPai { get; set; }

        public virtual LGT_Produto_Variacao Produto_Variacao_Item { get; set; }

        public virtual decimal Quantidade_Desdobramento { get; set; }

        public virtual decimal Percentual_Desdobramento { get; set; }

        public virtual bool Desdobrar_Automaticamente { get; set; }

        public virtual Enumerados.TipoQuantidadeDesdobramentoProduto Tipo_Quantidade { get; set; }

        public virtual decimal Percentual_Perda { get; set; }

        public virtual decimal Quantidade_Liquida { get; set; }

        public virtual decimal Percentual_Liquido { get; set; }

        /// <summary>
        /// Requires Produto_Variacao_Item to be set, because it reads that variation's Produto
        /// directly.
        /// </summary>
        public virtual LGT_Produto ProdutoItem
        {
            get
            {
                return this.Produto_Variacao_Item.Produto;
            }
        }
    }
}
