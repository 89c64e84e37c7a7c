/*
 * Turns decimals and strings into the text written in fiscal layout tags. Every decimal overload
 * ends in the first one, which rounds and formats. The others settle null, zero on optional tags,
 * and the separator, which defaults to a point. The string helpers collapse whitespace, truncate
 * or strip characters.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace SelreNex.Dominio.Util
{
    /// <summary>
    /// Formata os valores para as tags dos leiautes fiscais: decimais com casas e separador fixos,
    /// textos sem quebras nem espaços sobrando e no tamanho máximo da tag.
    /// </summary>
    public static class ValidarCampo
    {
        /// <summary>
        /// Rounds half away from zero, then formats with the invariant culture: 2.345m with 2
        /// places gives "2.35" (banker's rounding would give 2.34), and with ',' it gives "2,35".
        /// </summary>
        public static string ValidarCampoDecimal(this decimal valor, int casas, char separador)
        {
            string texto = Math.Round(valor, casas, MidpointRounding.AwayFromZero)
                               .ToString("F" + casas, CultureInfo.InvariantCulture);
            return separador == '.' ? texto : texto.Replace('.', separador);
        }

        /// <summary>
        /// obrigatorio = false: valor zero devolve null (a tag opcional não é gerada).
        /// </summary>
        public static string ValidarCampoDecimal(this decimal valor, int casas, bool obrigatorio, char separador)
        {
            // Only an exact zero is dropped; 0.001m, optional, with 2 places still returns "0.00".
            if (!obrigatorio && valor == 0)
                return null;
            return ValidarCampoDecimal(valor, casas, separador);
        }

        public static string ValidarCampoDecimal(this decimal? valor, int casas, bool obrigatorio, char separador)
        {
            // A null required value is written as zero, e.g. "0.00"; a null optional one yields
            // null.
            if (valor == null)
                return obrigatorio ? ValidarCampoDecimal(0m, casas, separador) : null;
            return ValidarCampoDecimal(valor.Value, casas, obrigatorio, separador);
        }

        public static string ValidarCampoDecimal(this decimal valor, int casas, bool obrigatorio = true)
        {
            return ValidarCampoDecimal(valor, casas, obrigatorio, '.');
        }

        public static string ValidarCampoDecimal(this decimal? valor, int casas, bool obrigatorio = true)
        {
            return ValidarCampoDecimal(valor, casas, obrigatorio, '.');
        }

        public static string ValidarCampoDecimal(string valor, int casas, char separador)
        {
            decimal numero;
            // Tried in order: invariant without grouping, current culture, then invariant with
            // grouping. "1.5" is read as 1.5 before pt-BR could treat the point as grouping.
            // "1,50" fails the first try and becomes 1.50 under pt-BR. Null or unparseable text
            // becomes 0.
            if (!decimal.TryParse(valor, NumberStyles.Number & ~NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out numero)
                && !decimal.TryParse(valor, NumberStyles.Number, CultureInfo.CurrentCulture, out numero)
                && !decimal.TryParse(valor, NumberStyles.Number, CultureInfo.InvariantCulture, out numero))
                numero = 0;
            return ValidarCampoDecimal(numero, casas, separador);
        }

        /// <summary>
        /// Texto vazio devolve null; tira quebras de linha e espaços repetidos; tamanho 0 = sem limite.
        /// </summary>
        public static string ValidarString(this string valor, int tamanhoMaximo = 0)
        {
            if (string.IsNullOrWhiteSpace(valor))
                return null;

            // Any whitespace run, newlines and tabs included, becomes one space: "  A\r\n  B "
            // gives "A B".
            string texto = Regex.Replace(valor, @"\s+", " ").Trim();
            // The cut counts characters, and any space it leaves at the end is removed: "ABC DEF"
            // with 4 gives "ABC".
            if (tamanhoMaximo > 0 && texto.Length > tamanhoMaximo)
                texto = texto.Substring(0, tamanhoMaximo).TrimEnd();
            return texto;
        }

        public static string RemoverCaracteres(string valor, string caracteres)
        {
            if (string.IsNullOrEmpty(valor) || string.IsNullOrEmpty(caracteres))
                return valor;
            foreach (char c in caracteres)
                valor = valor.Replace(c.ToString(), string.Empty);
            return valor;
        }

        public static string RemoverCaracteresEspeciais(string valor)
        {
            return Texto.RemoverCaracteresEspeciais(valor);
        }
    }
}
