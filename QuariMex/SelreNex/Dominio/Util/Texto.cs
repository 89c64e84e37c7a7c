using System.Linq;
using Lansazo.Framework.Util;

namespace SelreNex.Dominio.Util
{
    /// <summary>
    /// Tratamento de textos dos documentos fiscais. Os formatos e a troca de acentos são os do
    /// Lansazo.Framework.Util.TextoHelper; aqui o texto nulo passa sem erro.
    /// </summary>
    public static class Texto
    {
        public static string RemoverCaracteresEspeciais(string valor)
        {
            // Null returns null instead of reaching TextoHelper.
            return valor == null ? null : TextoHelper.RemoverCaracteresEspeciais(valor);
        }

        public static string RemoverCaracteresNaoNumericos(string valor)
        {
            // Keeps only the digits, so "11.222.333/0001-81" becomes "11222333000181". An input
            // with no digits gives an empty string, not null.
            return valor == null ? null : new string(valor.Where(char.IsDigit).ToArray());
        }

        public static string FormatarCNPJ(string valor)
        {
            // Null passes through as null. Other values are formatted by TextoHelper.
            return valor == null ? null : TextoHelper.FormatarCNPJ(valor);
        }

        public static string FormatarCPF(string valor)
        {
            return valor == null ? null : TextoHelper.FormatarCPF(valor);
        }

        public static string FormatarCEP(string valor)
        {
            return valor == null ? null : TextoHelper.FormatarCEP(valor);
        }
    }
}
