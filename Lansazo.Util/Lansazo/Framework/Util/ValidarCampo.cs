/*
 * Converts raw values into typed values or strings. The values come either from named columns of a
 * DataRow or from named child elements of an XmlNode. Every method turns missing or unparseable
 * input into a fallback rather than throwing. For rows that fallback is null or 0. For XML it is
 * an empty string, zero or DateTime.MinValue. Parsing follows the current culture.
 */
using System;
using System.Data;
using System.Linq;
using System.Xml;

namespace Lansazo.Framework.Util
{
    public class ValidarCampo
    {
        public static string ValidarCampoDatetime(DataRow row, string campo, string format)
        {
            if (row.IsNull(campo))
                return null;

            // Count() here counts the characters of the trimmed text, so a value made only of
            // whitespace is treated like an empty one.
            if (row[campo].ToString().Trim().Count() == 0)
                return null;

            DateTime data;
            // Text that cannot be parsed as a date gives null, the same result as an empty column.
            if (DateTime.TryParse(row[campo].ToString(), out data))
                return data.ToString(format);

            return null;
        }

        public static string ValidarCampoString(DataRow row, string campo)
        {
            if (row.IsNull(campo))
                return null;

            if (row[campo].ToString().Trim().Count() == 0)
                return null;

            return row[campo].ToString().Trim();
        }

        public static string ValidarCampoDecimalRetornandoString(DataRow row, string campo)
        {
            if (row.IsNull(campo))
                return null;

            if (row[campo].ToString().Trim().Count() == 0)
                return null;

            // Only the exact text "0" is suppressed, so "0.00" or "0,00" is still returned as it
            // stands.
            if (row[campo].ToString().Trim().Equals("0"))
                return null;

            return row[campo].ToString().Trim();
        }

        public static decimal ValidarCampoDecimalRetornandoDecimal(DataRow row, string campo)
        {
            decimal valor = 0;
            if (row.IsNull(campo))
                return valor;

            if (row[campo].ToString().Trim().Count() == 0)
                return valor;

            // If parsing fails, TryParse leaves valor at 0, so "abc" yields 0 rather than an
            // error.
            decimal.TryParse(row[campo].ToString().Trim(), out valor);

            return valor;
        }

        public static string ValidarCampoDecimal(DataRow row, string campo, string format)
        {
            if (row.IsNull(campo))
                return null;

            if (row[campo].ToString().Trim().Count() == 0)
                return null;

            decimal dec = 0;
            decimal.TryParse(row[campo].ToString(), out dec);

            // Commas are swapped for dots after formatting; under a comma-decimal culture, 12.5
            // with format "0.00" gives "12,50" and is returned as "12.50".
            return dec.ToString(format).Replace(',', '.');
        }

        public static int ValidarCampoInteiro(DataRow row, string campo)
        {
            if (row.IsNull(campo))
                return 0;

            if (row[campo].ToString().Trim().Count() == 0)
                return 0;

            int value = 0;
            // Text that cannot be parsed or does not fit in an int, such as "3000000000", yields
            // 0.
            int.TryParse(row[campo].ToString(), out value);

            return value;
        }

        public static short ValidarCampoShort(DataRow row, string campo)
        {
            if (row.IsNull(campo))
                return 0;

            if (row[campo].ToString().Trim().Count() == 0)
                return 0;

            short value = 0;
            // Values outside the short range, such as "40000", fail TryParse and yield 0.
            short.TryParse(row[campo].ToString(), out value);

            return value;
        }

        public static string RetornarValorString(XmlNode node, string campo)
        {
            if (node == null)
                return string.Empty;

            // The indexer looks up the first child element named campo, so a missing element gives
            // an empty string, not null.
            if (node[campo] == null)
                return string.Empty;

            return node[campo].InnerText;
        }

        public static short RetornarValorShort(XmlNode node, string campo)
        {
            if (node == null)
                return 0;

            if (node[campo] == null)
                return 0;

            short value = 0;
            if (short.TryParse(node[campo].InnerText, out value))
                return value;

            return 0;
        }

        public static int RetornarValorInt(XmlNode node, string campo)
        {
            if (node == null)
                return 0;

            if (node[campo] == null)
                return 0;

            int value = 0;
            if (int.TryParse(node[campo].InnerText, out value))
                return value;

            return 0;
        }

        public static decimal RetornarValorDecimal(XmlNode node, string campo)
        {
            if (node == null)
                return decimal.Zero;

            if (node[campo] == null)
                return decimal.Zero;

            decimal valor = 0;
            // Dots become commas before the culture-dependent parse; under a comma-decimal culture
            // "12.5" becomes "12,5" and parses as 12.5.
            if (decimal.TryParse(node[campo].InnerText.Replace(".", ","), out valor))
                return valor;

            return decimal.Zero;
        }

        public static DateTime RetornarValorDateTime(XmlNode node, string campo)
        {
            if (node == null)
                return DateTime.MinValue;

            if (node[campo] == null)
                return DateTime.MinValue;

            DateTime result = DateTime.MinValue;
            // DateTime.MinValue stands for a missing, null or unparseable date, so callers must
            // check for it rather than for null.
            if (DateTime.TryParse(node[campo].InnerText, out result))
                return result;

            return DateTime.MinValue;
        }
    }
}
