/*
 * Flat, behaviour-free row for managing a product's prices. For each of acquisition, cost, retail
 * and wholesale it holds a current price, a second price and a percentage, alongside a selection
 * flag and a quantity.
 */
namespace Lansazo.Dominio.Models.Comercial
{
    public class MV_GerenciamentoProdutoPreco
    {
        public bool Selecionado { get; set; }
        public int IdProduto { get; set; }
        public string NomeProduto { get; set; }
        public string Unidade { get; set; }
        public decimal PrecoAquisicao { get; set; }
        /// <summary>
        /// Nothing here derives one price from another or applies a percentage; each value is
        /// whatever the code filling the row assigns.
        /// </summary>
        public decimal PrecoAquisicaoAtual { get; set; }
        public decimal PercentualAquisicao { get; set; }
        public decimal PrecoCustoAtual { get; set; }
        public decimal PrecoCusto { get; set; }
        public decimal PercentualCusto { get; set; }
        public decimal PrecoVendaVarejoAtual { get; set; }
        public decimal PrecoVendaVarejo { get; set; }
        public decimal PercentualVendaVarejo { get; set; }
        public decimal PrecoVendaAtacadoAtual { get; set; }
        public decimal PrecoVendaAtacado { get; set; }
        public decimal PercentualVendaAtacado { get; set; }
        public decimal Quantidade { get; set; }
    }
}
