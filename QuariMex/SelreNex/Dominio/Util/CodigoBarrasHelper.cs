using System.Linq;

namespace SelreNex.Dominio.Util
{
    public static class CodigoBarrasHelper
    {
        public enum TipoCodigoBarras
        {
            EAN
        }

        /// <summary>
        /// GTIN válido para a NF-e: 8, 12, 13 ou 14 dígitos com dígito verificador certo e, se a lista
        /// de prefixos (separados por ';' ou ',') vier preenchida, começando por um deles.
        /// </summary>
        public static bool ValidarCodigoDeBarras(string codigo, string prefixosValidos, TipoCodigoBarras tipo)
        {
            // A null or empty code, or any non-digit such as a space or hyphen, fails before the
            // length check.
            if (string.IsNullOrEmpty(codigo) || !codigo.All(char.IsDigit))
                return false;
            if (codigo.Length != 8 && codigo.Length != 12 && codigo.Length != 13 && codigo.Length != 14)
                return false;

            // An empty or whitespace-only prefix list skips the prefix rule. Only the length and
            // the check digit then apply.
            if (!string.IsNullOrWhiteSpace(prefixosValidos))
            {
                var prefixos = prefixosValidos.Split(';', ',').Select(p => p.Trim()).Where(p => p.Length > 0);
                if (!prefixos.Any(p => codigo.StartsWith(p)))
                    return false;
            }

            int soma = 0;
            // Weights alternate 3,1,3… from the digit left of the check digit. For "40170725" the
            // sum is 35, so the digit is 5, which matches.
            for (int i = codigo.Length - 2, peso = 3; i >= 0; i--, peso = peso == 3 ? 1 : 3)
                soma += (codigo[i] - '0') * peso;
            // The outer % 10 turns a sum that is a multiple of 10 into digit 0 instead of 10.
            int digito = (10 - soma % 10) % 10;
            return digito == codigo[codigo.Length - 1] - '0';
        }
    }
}
