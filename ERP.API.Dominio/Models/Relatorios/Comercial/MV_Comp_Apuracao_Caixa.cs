/*
 * Holds one operator's cash summary for a movement date: overall totals, the closing Sobra and a
 * breakdown per payment method. Every amount and date is text, so no arithmetic or date parsing
 * happens in these classes.
 */
using System.Collections.Generic;

namespace ERP.API.Dominio.Models.Relatorios.Comercial
{
    public class MV_Comp_Apuracao_Caixa
    {
        public MV_Comp_Apuracao_Caixa()
        {
            // Starts empty so callers can add breakdown rows without a null check.
            Finalizadores = new List<MV_Comp_Fechamento_Caixa_Finalizadores>();
        }

        public string Operador { get; set; }
        public string Data_Movimento { get; set; }
        public string Total_Movimentado { get; set; }
        public string Total_Lancamentos { get; set; }
        public List<MV_Comp_Fechamento_Caixa_Finalizadores> Finalizadores { get; set; }
        public string Total { get; set; }
        public string Sobra { get; set; }
    }

    /// <summary>
    /// One breakdown row: a payment method and its amount as text.
    /// </summary>
    public class MV_Comp_Fechamento_Caixa_Finalizadores
    {
        public string Meio_Pagamento { get; set; }
        public string Valor { get; set; }
    }
}
