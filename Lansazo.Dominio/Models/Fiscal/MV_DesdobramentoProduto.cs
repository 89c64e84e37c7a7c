/*
 * Two view models: a product-level row whose net quantity and loss are sums over its item rows,
 * and the item row itself with per-variation quantities.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lansazo.Dominio.Models.Fiscal
{
    public class MV_DesdobramentoProduto
    {
        /// <summary>
        /// Itens starts as an empty list, so the sums below return 0 instead of throwing; assigning
        /// null to it later would make them throw.
        /// </summary>
        public MV_DesdobramentoProduto()
        {
            Itens = new List<MV_DesdobramentoProdutoItem>();
        }

        public int Sequencia { get; set; }

        public int IdProduto { get; set; }

        public string NomeProduto { get; set; }

        public decimal QuantidadeBruta { get; set; }

        /// <summary>
        /// The sum is rounded to three decimals, so items of 1.2345 and 2.0001 sum to 3.2346 and
        /// give 3.235. QuantidadeBruta is not derived from Itens.
        /// </summary>
        public decimal QuantidadeLiquida
        {
            get { return Math.Round(Itens.Sum(x => x.QuantidadeLiquida), 3); }
        }

        public decimal Perda
        {
            get { return Math.Round(Itens.Sum(x => x.Perda), 3); }
        }

        public List<MV_DesdobramentoProdutoItem> Itens { get; set; }
    }

    public class MV_DesdobramentoProdutoItem
    {
        public int IdProduto { get; set; }

        public string NomeProduto { get; set; }

        public short IdVariacao { get; set; }

        public string NomeVariacao { get; set; }

        public decimal QuantidadeBruta { get; set; }

        public decimal QuantidadeLiquida { get; set; }

        public decimal Perda { get; set; }

        public decimal PercentualPerda { get; set; }
    }
}
