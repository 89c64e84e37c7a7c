/*
 * Holds one product's line in a product sales report: sale value, discounts, returns,
 * cancellations, quantities and product descriptors. It also has a cost total that is computed on
 * read from unit cost and quantity.
 */
using Newtonsoft.Json;
using System;

namespace ERP.API.Dominio.Models.Relatorios.Comercial
{
    public class MV_Vendas_Produto 
    {
        [JsonProperty("valor")]
        public decimal Valor { get; set; }

        [JsonProperty("valorTotalDescontos")]
        public decimal ValorTotalDescontos { get; set; }

        [JsonProperty("valorTotalDevolucoes")]
        public decimal ValorTotalDevolucoes { get; set; }

        [JsonProperty("quantidadeOperacoesCanceladas")]
        public int QuantidadeOperacoesCanceladas { get; set; }

        [JsonProperty("quantidadeItens")]
        public decimal QuantidadeItens { get; set; }

        [JsonProperty("codigoProduto")]
        public int CodigoProduto { get; set; }

        [JsonProperty("produto")]
        public string Produto { get; set; }

        [JsonProperty("marcaProduto")]
        public string MarcaProduto { get; set; }

        [JsonProperty("hierarquiaProduto")]
        public string HierarquiaProduto { get; set; }

        /// <summary>
        /// Multiplies unit cost by quantity and rounds to two decimals using decimal Math.Round's
        /// default to-even midpoint rule. For example, 1.25 × 3.5 = 4.375 gives 4.38, while a cost
        /// of 2.345 for one item gives 2.34. QuantidadeItens is a decimal, so fractional quantities
        /// are counted.
        /// </summary>
        [JsonProperty("valorTotalCusto")]
        public decimal ValorTotalCusto
        {
            get
            {
                return Math.Round(ValorCustoProduto * QuantidadeItens, 2);
            }
        }

        [JsonProperty("valorCustoProduto")]
        public decimal ValorCustoProduto { get; set; }

        [JsonProperty("quantidadeProdutosVendidos")]
        public int QuantidadeProdutosVendidos { get; set; }

        [JsonProperty("valorTotalCancelados")]
        public decimal ValorTotalCancelados { get; set; }

    }
}
