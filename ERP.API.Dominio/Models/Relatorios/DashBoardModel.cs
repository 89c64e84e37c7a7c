/*
 * Carries a dashboard request and its result: a date range, branch and document status come in,
 * and four row lists are filled in. Read-only getters then derive sales, cost, profit, margin and
 * averages from Lista_Vendas_Produtos and Lista_Vendas_Diarias alone, and recompute on each read
 * with no caching. Newtonsoft writes these getters into the JSON under their keys, so the client
 * gets the figures without computing them. Getters that depend on other getters, such as Lucro and
 * Margem, sum the same list several times per read.
 */
using ERP.API.Dominio.Models.Relatorios.Comercial;
using ERP.API.Dominio.Models.Relatorios.Financeiro;
using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;
using System.Linq;


namespace ERP.API.Dominio.Models.Relatorios
{
    public class DashboardModel
    {
        /// <summary>
        /// Every list starts empty, so an empty dashboard yields zeros. If JSON or a caller sets a
        /// list to null, the LINQ getters over it throw.
        /// </summary>
        public DashboardModel()
        {
            Lista_Vendas_Produtos = new List<MV_Vendas_Produto>();
            Lista_Finalizadores = new List<MV_Finalizador_Venda>();
            Lista_Financeiro = new List<MV_Rel_Financeiro>();
            Lista_Vendas_Diarias = new List<MV_Vendas_Diarias>();
            Erros = new List<string>();
        }

          
        /// <summary>
        /// The date bounds are plain strings and are not parsed or checked in this class.
        /// </summary>
        [JsonProperty("dataIni")]
        public virtual string Data_Ini { get; set; }

        [JsonProperty("dataFim")]
        public virtual string Data_Fim { get; set; }

        [JsonProperty("idFilial")]
        public virtual short Id_Filial { get; set; }

        [JsonProperty("documentoSituacao")]
        public virtual string Documento_Situacao { get; set; }

        [JsonProperty("listaVendasProdutos")]
        public virtual List<MV_Vendas_Produto> Lista_Vendas_Produtos { get; set; }

        [JsonProperty("listaFinalizadores")]
        public virtual IList<MV_Finalizador_Venda> Lista_Finalizadores { get; set; }

        [JsonProperty("listaFinanceiro")]
        public virtual List<MV_Rel_Financeiro> Lista_Financeiro { get; set; }
        [JsonProperty("listaVendasDiarias")]
        public virtual List<MV_Vendas_Diarias> Lista_Vendas_Diarias { get; set; }

        [JsonProperty("valorTotalBruto")]
        public virtual decimal Total_Vendas_Bruto
        {
            get
            {
                // Adds up Valor over every product row, and returns 0 for an empty list.
                return Lista_Vendas_Produtos.Sum(x => x.Valor);
            }
        }

        [JsonProperty("valorTotalDevolucoes")]
        public virtual decimal Total_Devolucoes
        {
            get
            {
                return Lista_Vendas_Produtos.Sum(x => x.ValorTotalDevolucoes);
            }
        }

        [JsonProperty("custoTotal")]
        public virtual decimal Custo_Total
        {
            get
            {
                return Lista_Vendas_Produtos.Sum(x => x.ValorTotalCusto);
            }
        }

        [JsonProperty("canceladosTotal")]
        public virtual decimal Total_Cancelados
        {
            get
            {
                return Lista_Vendas_Produtos.Sum(x => x.ValorTotalCancelados);
            }
        }


        /// <summary>
        /// Gross minus returns, for example 1200 - 200 = 1000. Cancellations are not subtracted
        /// here; Lucro subtracts them.
        /// </summary>
        [JsonProperty("valorTotalLiquido")]
        public virtual decimal Total_Vendas_Liquida
        {
            get
            {
                return Total_Vendas_Bruto - Total_Devolucoes;
            }
        }

        [JsonProperty("lucro")]
        public virtual decimal Lucro
        {
            get
            {
                // With net 1000, cancellations 50 and cost 700, profit is 250. It can be negative.
                return Total_Vendas_Liquida - Total_Cancelados - Custo_Total;
            }
        }

        [JsonProperty("margem")]
        public virtual decimal Margem
        {
            get
            {
                // A fraction, not a percentage: 250 / 1000 gives 0.25. A zero or negative net
                // returns 0 and so avoids dividing by zero.
                return Total_Vendas_Liquida > 0 ? Lucro / Total_Vendas_Liquida : 0;
            }
        }

        [JsonProperty("vendasDia")]
        public virtual decimal Vendas_Dia
        {
            get
            {
                // Divides net sales by the number of distinct DataVendaStr values, so several rows
                // on one date count as one day: net 900 over 3 distinct dates gives 300. The count
                // check stops a division by zero when there are no rows.
                if (Lista_Vendas_Diarias.Count > 0)
                {
                    int qtd_dias = Lista_Vendas_Diarias.Select(x => x.DataVendaStr).Distinct().Count();
                    return Total_Vendas_Liquida / qtd_dias;
                }
                else
                    return 0;
            }
        }

        [JsonProperty("valorTotalDescontos")]
        public virtual decimal Valor_Total_Desconto
        {
            get
            {
                return Lista_Vendas_Produtos.Sum(x => x.ValorTotalDescontos);
            }
        }

        [JsonProperty("descontoMedio")]
        public virtual string Desconto_Medio
        {
            get
            {
                // Uses gross minus cancellations as the base: discounts 40 over (1000 - 50) give
                // about 0.0421, times 100 gives "4.21". The "n2" format follows the current
                // culture, so the separators can differ, for example "4,21". A base of zero or
                // less gives "0.00" in that culture.
                return (((Total_Vendas_Bruto - Total_Cancelados) > 0 ? Valor_Total_Desconto / (Total_Vendas_Bruto - Total_Cancelados) : 0) * 100).ToString("n2");
            }
        }

        [JsonProperty("quantidadeVendas")]
        public virtual decimal Quantidade_Vendas
        {
            get
            {
                // Counts distinct IdOperacaoNota values in the daily list, so several rows of one
                // sale count once. The int count is returned as a decimal.
                return Lista_Vendas_Diarias.GroupBy(x => x.IdOperacaoNota).Count();
            }
        }

        [JsonProperty("valorPorVenda")]
        public virtual decimal Valor_Por_Venda
        {
            get
            {
                // Net sales per distinct sale. It is 0 when there are no sales.
                return Quantidade_Vendas > 0 ? (Total_Vendas_Liquida / Quantidade_Vendas) : 0;
            }
        }

        [JsonProperty("produtosVendidos")]
        public virtual decimal Produtos_Vendidos
        {
            get
            {
                // Counts distinct Produto values, not units sold, so ten rows for the same product
                // give 1.
                return Lista_Vendas_Produtos.GroupBy(x => x.Produto).Count();
            }
        }

        [JsonProperty("valorPorProduto")]
        public virtual decimal Valor_Por_Produto
        {
            get
            {
                // Net sales per distinct product, for example 1000 over 4 products gives 250.
                return Produtos_Vendidos > 0 ? Total_Vendas_Liquida / Produtos_Vendidos : 0;
            }
        }

        [JsonProperty("erros")]
        public List<string> Erros { get; set; }

        /// <summary>
        /// Uses the JSON key "permissaoDashboard", the same key as the matching flag in
        /// UsuarioModel.
        /// </summary>
        [JsonProperty("permissaoDashboard")]
        public bool PermissaoDasboard { get; set; }

        [JsonProperty("permissaoProdutos")]
        public bool PermissaoProdutos { get; set; }
    }
}
