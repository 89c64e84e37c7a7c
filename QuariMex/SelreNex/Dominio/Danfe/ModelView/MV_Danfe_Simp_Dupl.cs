/*
 * Data-only installment row: number and date as strings, and Valor as a Decimal that defaults to
 * 0.
 */
using System;

namespace SelreNex.Dominio.Danfe.ModelView
{
    public class MV_Danfe_Simp_Dupl
    {
        public String NumeroDuplicata { get; set; }

        public String Data { get; set; }

        public Decimal Valor { get; set; }
    }
}
