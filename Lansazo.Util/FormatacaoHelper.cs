using System;
using System.Globalization;

namespace Lansazo.Util
{
    public static class FormatacaoHelper
    {
        /// <summary>
        /// Valor como literal SQL entre aspas (ex.: valor padrão de coluna nos mapas),
        /// aceito tanto em SQL Server quanto em PostgreSQL.
        /// </summary>
        public static string ToFormattedString(this object valor)
        {
            // InvariantCulture always writes a dot as the decimal separator, so 1.5m becomes '1.5'
            // under any culture. Null becomes ''.
            return "'" + Convert.ToString(valor, CultureInfo.InvariantCulture) + "'";
        }
    }
}
