/*
 * General item row with product, variation and NOP descriptions, commercial and taxable quantities
 * with their units, and gross, net and discount values. No total or percentage is computed from
 * the others here.
 */
namespace Lansazo.Dominio.Models.Geral
{
    public class MV_Itens_Geral
    {
        public int IdItem { get; set; }

        public short SequenciaItem { get; set; }

        public int IdProduto { get; set; }

        public short IdVariacao { get; set; }

        public string CodigoProduto { get; set; }

        public string NomeProduto { get; set; }

        public string NomeVariacao { get; set; }

        public string NomeCompletoProdutoVariacao { get; set; }

        public string NomeNop { get; set; }

        public string CodigoNop { get; set; }

        /// <summary>
        /// Commercial and taxable quantities are kept separately, each with its own unit
        /// abbreviation, so the two can differ.
        /// </summary>
        public decimal QuantidadeComercial { get; set; }

        public string SiglaUnidadeComercial { get; set; }

        public decimal QuantidadeTributavel { get; set; }

        public string SiglaUnidadeTributavel { get; set; }

        public decimal ValorUnitarioBruto { get; set; }

        public decimal ValorUnitarioLiquido { get; set; }

        public decimal ValorTotalBruto { get; set; }

        public decimal ValorTotalLiquido { get; set; }

        public decimal ValorTotalDesconto { get; set; }

        public decimal PercentualDesconto { get; set; }
    }
}
