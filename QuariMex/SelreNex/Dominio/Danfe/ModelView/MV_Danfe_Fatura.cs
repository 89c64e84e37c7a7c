/*
 * Data-only row holding three fixed string slots of number, due date and value (no suffix, then 1,
 * then 2); a fourth entry in a row needs new properties.
 */
using System;

namespace SelreNex.Dominio.Danfe.ModelView
{
    public class MV_Danfe_Fatura
    {
        public String Numero { get; set; }

        public String Vencimento { get; set; }

        public String Valor { get; set; }

        public String Numero1 { get; set; }

        public String Vencimento1 { get; set; }

        public String Valor1 { get; set; }

        public String Numero2 { get; set; }

        public String Vencimento2 { get; set; }
        
        public String Valor2 { get; set; }
        
    }
}
