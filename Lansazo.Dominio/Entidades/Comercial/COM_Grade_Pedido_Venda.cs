/*
 * Holds one grid line of a sales order for a product variation and Sequencia_Item, with original,
 * taxable, delivered and separated quantities, logistics units, stock address, delivery state and
 * money totals. The hash code combines order, product, variation and sequence.
 * ValorTotalLiquidoComCustoItem spreads the parent item's costs evenly over that item's grid
 * lines.
 */
using System;
using System.Linq;
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.Logistica;

namespace Lansazo.Dominio.Entidades.Comercial
{
    public class COM_Grade_Pedido_Venda : IEntidade
    {
        public virtual COM_Pedido_Venda Pedido_Venda { get; set; }
        /// <summary>
        /// The setter is protected, so outside code can read the parent item but cannot reassign
        /// it.
        /// </summary>
        public virtual COM_Item_Pedido_Venda Item_Pedido_Venda { get; protected set; }
        public virtual Int16 Sequencia_Item { get; set; }    
        public virtual LGT_Produto_Variacao ProdutoVariacao { get; set; }    
        public virtual Decimal Quantidade { get; set; }
        public virtual Decimal Quantidade_Original { get; set; }
        public virtual String Sigla_Unidade_Logistica { get; set; }
        public virtual Decimal Quantidade_Tributavel { get; set; }
        public virtual String Sigla_Unidade_Logistica_Tributavel { get; set; }
        public virtual LGT_Endereco_Estoque Endereco_Estoque { get; set; }
        public virtual Enumerados.SituacaoEntregaPedido Situacao_Entrega { get; set; }
        public virtual DateTime? Data_Entrega { get; set; }

        public virtual Decimal Valor_Total_Bruto { get; set; }        
        public virtual Decimal Valor_Total_Liquido { get; set; }
        public virtual Decimal Valor_Total_Tributavel { get; set; }
        public virtual Decimal Valor_Total_Descontos { get; set; }       

        public virtual Decimal Quantidade_Entrega { get; set; }
        public virtual Decimal Valor_Acrescimo { get; set; }

        public virtual Int32 Sequencia_Agrupamento { get; set; }
        public virtual Decimal Quantidade_Separada { get; set; }

        public virtual DateTime? Data_Separacao { get; set; }

        public virtual String Codigo_Barras { get; set; }
        public virtual String Numero_Serie { get; set; }

        public override bool Equals(object obj)
        {
            // Equality stays reference equality from object, while the hash below is built from
            // field values.
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // Pedido_Venda, ProdutoVariacao and its Produto must all be set, or this throws. The
            // four ids are combined with XOR.
            return Pedido_Venda.Id_Pedido_Venda.GetHashCode() ^ ProdutoVariacao.Produto.Id_Produto.GetHashCode() ^ ProdutoVariacao.Id_Variacao.GetHashCode() ^ Sequencia_Item.GetHashCode();
        }

        public virtual String IdProduto
        {
            get
            {
                // Returns text, unlike the numeric IdProduto on COM_Consignacao_Venda_Item.
                return ProdutoVariacao.Produto.Id_Produto.ToString();
            }
        }

        public virtual String DescricaoItemExibicao
        {
            get
            {
                return ProdutoVariacao.NomeCompletoProdutoVariacao;
            }
        }

        public virtual decimal ValorTotalLiquidoComCustoItem
        {
            get
            {
                decimal ret;

                ret = default(decimal);
                // Cost is added only when there is a parent item with positive Valor_Total_Custos
                // and at least one grid line. Otherwise the line's own net total is returned.
                if (this.Item_Pedido_Venda != null && 
                    this.Item_Pedido_Venda.Valor_Total_Custos > 0 && 
                    this.Item_Pedido_Venda.GradePedidoVenda.Count() > 0)
                 {
                     // Each grid line gets an equal share rounded to 2 decimals: costs of 10.00
                     // over 3 lines add 3.33, turning a net of 50.00 into 53.33, and the three
                     // shares total 9.99.
                     ret = this.Valor_Total_Liquido + Math.Round(this.Item_Pedido_Venda.Valor_Total_Custos / this.Item_Pedido_Venda.GradePedidoVenda.Count(), 2);
                 }
                 else
                 {
                     ret = this.Valor_Total_Liquido;
                 }

                return ret;
            }
        }
    }
}
