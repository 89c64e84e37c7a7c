/*
 * Invoice payment row in which days and due date are held as preformatted strings, next to a
 * numeric value and a paid flag.
 */
namespace Lansazo.Dominio.Models.Fiscal
{
    public class MV_PagamentoNotaFiscal
    {
        public int IdPagamento { get; set; }

        public int IdFatura { get; set; }

        public string MeioPagamento { get; set; }

        public decimal Valor { get; set; }

        public string Dias { get; set; }

        public string DataVencimento { get; set; }

        public bool Pago { get; set; }
    }
}
