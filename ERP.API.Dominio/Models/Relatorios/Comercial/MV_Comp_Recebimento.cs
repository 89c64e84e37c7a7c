/*
 * Describes a receipt for one entity: the receipt date, the open balance, the total, and the
 * documents it covers with their due dates and values. All values are text, so totals are not
 * recomputed from the documents here.
 */
using System.Collections.Generic;

namespace ERP.API.Dominio.Models.Relatorios.Comercial
{
    public class MV_Comp_Recebimento
    {
        public MV_Comp_Recebimento()
        {
            // Starts empty so document rows can be appended directly.
            Documentos = new List<MV_Comp_Recebimento_Documentos>();
        }

        public string Entidade { get; set; }
        public string CpfCnpj { get; set; }
        public string Data_Recebimento { get; set; }
        public string Saldo_Aberto { get; set; }
        public string Total { get; set; }
        public List<MV_Comp_Recebimento_Documentos> Documentos { get; set; }
    }

    public class MV_Comp_Recebimento_Documentos
    {
        public string Documento { get; set; }
        public string Vencimento { get; set; }
        public string Valor { get; set; }
    }
}
