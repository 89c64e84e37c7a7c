/*
 * Holds one flat row for the receipt dataset: one document's number, due date and value, alongside
 * header fields repeated on each row.
 */
namespace ERP.API.Relatorios.Financeiro.Models
{
    public class MV_Rel_Comp_Recebimento
    {
        public string Documento { get; set; }
        public string Vencimento { get; set; }
        public string Valor { get; set; }
        public string Entidade { get; set; }
        public string CpfCnpj { get; set; }
        public string Data_Recebimento { get; set; }
        public string Saldo_Aberto { get; set; }
    }
}
