/*
 * Plain per-item record with no logic: Quant, ValorUni and ValorTotal are separate decimals, so
 * nothing here keeps ValorTotal equal to Quant times ValorUni.
 */
using System;

namespace SelreNex.Dominio.Danfe.ModelView
{
    public class MV_Danf_Simp_Prod
    {
        public String Descricao { get; set; }

        public String Unidade { get; set; }

        public decimal Quant { get; set; }

        public decimal ValorUni { get; set; }

        public decimal ValorTotal { get; set; }

        public String Codigo { get; set; }

        public String Item { get; set; }

        public String Observacao { get; set; }
        
    }
}
