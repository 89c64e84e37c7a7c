/*
 * Holds one flat row for the cash reconciliation dataset: the operator, date and totals repeated
 * on each row, plus one payment method and its value, all as strings.
 */
namespace ERP.API.Relatorios.Financeiro.Models
{
    public class MV_Rel_Comp_Apuracao_Caixa
    {
        public string Operador { get; set; }
        public string Data_Movimento { get; set; }
        public string Total_Movimentado { get; set; }
        public string Total_Lancamentos { get; set; }
        public string Total { get; set; }
        public string Sobra { get; set; }
        public string Meio_Pagamento { get; set; }
        public string Valor { get; set; }
    }
}
