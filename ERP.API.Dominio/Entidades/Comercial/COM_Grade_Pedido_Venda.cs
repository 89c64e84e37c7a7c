using ERP.API.Dominio.Entidades.Fiscal;
using ERP.API.Dominio.Entidades.Logistica;
using System;
using System.Linq;
using static ERP.API.Dominio.Enumerados;

namespace ERP.API.Dominio.Entidades.Comercial
{
    public class COM_Grade_Pedido_Venda : IEntidade
    {
        public virtual COM_Pedido_Venda Pedido_Venda { get; set; }

        /// <summary>
        /// Campo não Mapeado estará sendo preenchido manualmente ao chamar o método GetGradeByFilters
        /// </summary>
        public virtual COM_Item_Pedido_Venda Item_Pedido_Venda { get; protected set; }

        public virtual short Sequencia_Item { get; set; }

        public virtual LGT_Produto_Variacao ProdutoVariacao { get; set; }

        public virtual decimal Quantidade { get; set; }

        public virtual decimal Quantidade_Original { get; set; }

        public virtual string Sigla_Unidade_Logistica { get; set; }

        /// <summary>
        /// Quantidade do item armazenada na Unidade Secundária (definida no cadastro da variação do produto)
        /// </summary>
        public virtual decimal Quantidade_Tributavel { get; set; }

        public virtual string Sigla_Unidade_Logistica_Tributavel { get; set; }

        public virtual LGT_Endereco_Estoque Endereco_Estoque { get; set; }

        public virtual SituacaoEntregaPedido Situacao_Entrega { get; set; }

        public virtual DateTime? Data_Entrega { get; set; }

        /// <summary>
        /// Correspondente a função ÔItenspedidovenda.valortotalbrutoÕ.
        /// Unidade de Medida de origem = Unidade Logística
        /// </summary>
        public virtual decimal Valor_Total_Bruto { get; set; }

        /// <summary>
        /// Correspondente a função ÔItenspedidovenda.valortotalÕ e ÔAcertoItensPedidoVenda.acertovalortotalitem(pIdPedidoVendaItem)Õ.
        /// Unidade de Medida de origem = Unidade Logística
        /// </summary>
        public virtual decimal Valor_Total_Liquido { get; set; }

        /// <summary>
        /// Correspondente a função ÔItenspedidovenda.vltotaltributavelÕ e ÔAcertoItensPedidoVenda.acertovalortotalitem(pIdPedidoVendaItem)Õ.
        /// Unidade de Medida de origem = Unidade Secundária
        /// </summary>
        public virtual decimal Valor_Total_Tributavel { get; set; }

        /// <summary>
        /// Correspondente a função ÔItenspedidovenda.vrdescontoÕ e ÔAcertoItensPedidoVenda.acertovalortotalitem(pIdPedidoVendaItem)Õ.
        /// Unidade de Medida de origem = Unidade Logística
        /// </summary>
        public virtual decimal Valor_Total_Descontos { get; set; }

        /// <summary>
        /// Mantida apenas por compatibilidade
        /// </summary>
        public virtual decimal Quantidade_Entrega { get; set; }

        /// <summary>
        /// Correspondente a função ÔItenspedidovenda.valoracrescimoitemÕ e ÔAcertoItensPedidoVenda.acertovalortotalitem(pIdPedidoVendaItem)Õ.
        /// Unidade de Medida de origem = Unidade Logística
        /// </summary>
        public virtual decimal Valor_Acrescimo { get; set; }

        public virtual int Sequencia_Agrupamento { get; set; }

        /// <summary>
        /// Usado na Logística
        /// </summary>
        public virtual decimal Quantidade_Separada { get; set; }

        /// <summary>
        /// Usado na Logística
        /// </summary>
        public virtual DateTime? Data_Separacao { get; set; }

        public virtual string Codigo_Barras { get; set; }

        /// <summary>
        /// Usado na Fiscal
        /// </summary>
        public virtual string Numero_Serie { get; set; }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        /// <summary>
        /// Combines order, product, variation and Sequencia_Item, so all four must be set before
        /// the row is hashed, for example when it is added to a set.
        /// </summary>
        public override int GetHashCode()
        {
            // XOR of the four ids. It throws NullReferenceException if Pedido_Venda,
            // ProdutoVariacao or its Produto is null.
            return Pedido_Venda.Id_Pedido_Venda.GetHashCode() ^ ProdutoVariacao.Produto.Id_Produto.GetHashCode() ^ ProdutoVariacao.Id_Variacao.GetHashCode() ^ Sequencia_Item.GetHashCode();
        }

        public virtual string IdProduto
        {
            get
            {
                // Requires ProdutoVariacao and its Produto to be loaded.
                return ProdutoVariacao.Produto.Id_Produto.ToString();
            }
        }

        public virtual decimal ValorTotalLiquidoComCustoItem
        {
            get
            {
                decimal valorTotalItemComCusto;

                valorTotalItemComCusto = 0;

                // Falls back to Valor_Total_Liquido when Item_Pedido_Venda was not filled in, has
                // no costs or has no grade rows. This also keeps the division below from dividing
                // by zero.
                if (Item_Pedido_Venda != null && Item_Pedido_Venda.Valor_Total_Custos > 0 && Item_Pedido_Venda.GradePedidoVenda.Count() > 0)
                {
                    // The item's costs are split evenly across its grade rows and rounded to
                    // cents. Costs of 10.00 over 3 rows add 3.33 to each row, 9.99 in total.
                    valorTotalItemComCusto = Valor_Total_Liquido + Math.Round((Item_Pedido_Venda.Valor_Total_Custos / Item_Pedido_Venda.GradePedidoVenda.Count()), 2);
                }
                else
                {
                    valorTotalItemComCusto = Valor_Total_Liquido;
                }

                return valorTotalItemComCusto;
            }
        }
    }
}
