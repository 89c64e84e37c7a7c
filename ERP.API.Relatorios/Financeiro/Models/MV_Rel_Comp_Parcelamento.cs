/*
 * Holds one flat row for the installment dataset: the buyer and purchase fields repeated on each
 * row, plus one installment's document, due date and value, all as strings.
 */
namespace ERP.API.Relatorios.Financeiro.Models
{
    public class MV_Rel_Comp_Parcelamento
    {
        public string Entidade { get; set; }
        public string CpfCnpj { get; set; }
        public string Data_Compra { get; set; }
        public string Valor_Compra { get; set; }
        public string Valor_Parcelado { get; set; }
        public string Documento { get; set; }
        public string Vencimento { get; set; }
        public string Valor { get; set; }
    }
}
