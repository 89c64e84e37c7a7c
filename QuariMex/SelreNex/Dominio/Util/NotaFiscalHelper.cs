using System;
using System.Linq;

namespace SelreNex.Dominio.Util
{
    public static class NotaFiscalHelper
    {
        /// <summary>
        /// Recebe os 43 dígitos da chave de acesso e devolve a chave de 44 com o dígito verificador (módulo 11,
        /// pesos 2 a 9 da direita para a esquerda; resto 0 ou 1 dá dígito 0).
        /// </summary>
        public static string GerarChaveCompleta(string chave, out int digitoVerificador)
        {
            // Null, non-digit or any length other than 43 throws. Passing a full 44-digit key is
            // therefore an error.
            if (string.IsNullOrEmpty(chave) || chave.Length != 43 || !chave.All(char.IsDigit))
                throw new ArgumentException("A chave de acesso sem o dígito deve ter 43 números: " + chave);

            int soma = 0, peso = 2;
            for (int i = chave.Length - 1; i >= 0; i--)
            {
                soma += (chave[i] - '0') * peso;
                // Weights run 2,3,…,9 from the rightmost digit and then start again at 2.
                peso = peso == 9 ? 2 : peso + 1;
            }

            int resto = soma % 11;
            // A remainder of 0 or 1 gives digit 0. A remainder of 5 gives 11 - 5 = 6.
            digitoVerificador = resto < 2 ? 0 : 11 - resto;
            return chave + digitoVerificador;
        }
    }
}
