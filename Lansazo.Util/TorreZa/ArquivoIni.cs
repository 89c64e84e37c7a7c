using System.Text;
using System.Runtime.InteropServices;

namespace TorreZa
{
    public static class ArquivoIni
    {
        #region Private

        /// <summary>
        /// Responsável por salvar o valor em um arquivo .ini
        /// </summary>
        [DllImport("kernel32", EntryPoint = "WritePrivateProfileString")]
        private extern static long WritePrivateProfileString(string secao, string chave, string valor, string arquivo);

        /// <summary>
        /// Responsável por ler a chave de um arquivo .ini
        /// </summary>
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        private extern static int GetPrivateProfileString(string secao, string chave, string retornoDefault, StringBuilder retornoValor, int tamanhoBuffer, string arquivo);

        #endregion


        #region Public

        /// <summary>
        /// Responsável por ler uma chave de um arquivo .ini
        /// </summary> 
        public static string LerChave(string arquivo, string secao, string chave)
        {
            StringBuilder strRetorno = new StringBuilder(255);
            // Values longer than the 255-character buffer come back truncated, and a missing file,
            // section or key yields an empty string because the default passed is "".
            GetPrivateProfileString(secao, chave, "", strRetorno, 255, arquivo);

            return strRetorno.ToString();
        }

        /// <summary>
        /// Grava um valor no arquivo .Ini
        /// </summary>
        public static long EscreverChave(string arquivo, string secao, string chave, string valor)
        {
            // A null valor deletes the key, and a null chave deletes the whole section.
            return WritePrivateProfileString(secao, chave, valor, arquivo);
        }
        #endregion
    }
}
