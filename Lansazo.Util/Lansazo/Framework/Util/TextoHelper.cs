/*
 * Static helpers for Brazilian business text. They strip accents and punctuation, add or remove
 * the punctuation masks of CPF, CNPJ, CEP, phone and NCM digit strings, and cut text into
 * fixed-width lines. They also fill the placeholders of a debt-confession template, write amounts
 * in Portuguese words and render dates in pt-BR. RemoverMascara and CriarMascara only switch on
 * TipoMascara and hand the value to private per-type helpers; CriarMascaraFONE strips the phone
 * mask through RemoverMascara before reformatting. toExtenso cuts the number into three-digit
 * groups, words each group with escreva_parte, then adds scale and unit words. Number and date
 * output in toExtenso and RetornarMensagemConfissaoDivida follows the current culture, while the
 * date helpers always use pt-BR.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Globalization;
namespace Lansazo.Framework.Util
{
    /// <summary>
    /// Every member is static; the only static field is the compiled HTML regex, assigned once at
    /// type initialization, so no call needs setup or a particular order.
    /// </summary>
    public class TextoHelper
    {
        /// <summary>
        /// Troca caracteres nao ASCII
        /// </summary>
        public static string RemoverCaracteresEspeciais(string self)
        {
            string acentuado = self;
            // Maps each plain lowercase letter to the accented forms that turn into it. Only these
            // characters change, so letters such as 'ñ' or 'ý' pass through as they are.
            Dictionary<char, char[]> caracteres = new Dictionary<char, char[]>();

            caracteres.Add('a', new char[] { 'à', 'á', 'ä', 'â', 'ã', 'ª' });
            caracteres.Add('c', new char[] { 'ç' });
            caracteres.Add('e', new char[] { 'è', 'é', 'ë', 'ê' });
            caracteres.Add('i', new char[] { 'ì', 'í', 'ï', 'î' });
            caracteres.Add('o', new char[] { 'ò', 'ó', 'ö', 'ô', 'õ' });
            caracteres.Add('u', new char[] { 'ù', 'ú', 'ü', 'û' });

            foreach (char key in caracteres.Keys)
            {
                foreach (char c in caracteres[key])
                {
                    // Each form is replaced first in lowercase and then in uppercase via
                    // Char.ToUpper under the current culture, so 'ç' becomes 'c' and 'Ç' becomes
                    // 'C'. Every Replace builds a new string, which means one pass over the text
                    // per listed character. A null input throws NullReferenceException here.
                    acentuado = acentuado.Replace(c, key);
                    acentuado = acentuado.Replace(Char.ToUpper(c), Char.ToUpper(key));
                }
            }

            return acentuado;
        }

        /// <summary>
        /// Keeps only word characters (letters and digits of any script, plus underscore) and
        /// hyphens, and deletes everything else, spaces included. For example, "São Paulo-SP!"
        /// becomes "SãoPaulo-SP", because \w in .NET also matches accented letters.
        /// </summary>
        public static string RemoverQualquerCarcterEspecialString(string strIn)
        {
            // Replace invalid characters with empty strings.
            return Regex.Replace(strIn, @"[^\w\-]", "", RegexOptions.None);
            
        }

        /// <summary>
        /// Turns a ';'-separated address string into a list, rejoining an entry that begins with a
        /// double quote with the entry after it. A null input throws NullReferenceException at the
        /// Replace call.
        /// </summary>
        public static List<string> FormatarListaEmails(string emails)
        {
            List<string> listaFormatada = new List<string>();
            // Removes every space, including those inside quoted display names, so the output
            // entries never contain spaces.
            emails = emails.Replace(" ", "");

            // RemoveEmptyEntries drops the empty pieces left by ";;" or a trailing ';', which also
            // guarantees listaEmail[i][0] below has a character to read.
            string[] listaEmail = emails.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

            for (int i = 0; i < listaEmail.Length; i++)
            {
                // An entry starting with '"' is treated as a display name split by a ';' inside
                // the quotes. Trace for "\"x;y\"<a@b>;c@d": the pieces are "\"x", "y\"<a@b>" and
                // "c@d", and the output is "\"xy\"<a@b>" and "c@d". A quoted entry in last
                // position is added alone.
                if (listaEmail[i][0] == '"' && i + 1 < listaEmail.Length)
                {
                    // The pre-increment consumes the next entry so the loop does not add it again;
                    // the ';' that separated the two pieces is not put back.
                    listaFormatada.Add(listaEmail[i] + listaEmail[++i]);
                }
                else
                {
                    listaFormatada.Add(listaEmail[i]);
                }
            }
            return listaFormatada;
        }

        /// <summary>
        /// Texts longer than tamanho are cut to tamanho characters plus "...", so the result can be
        /// tamanho + 3 long. For example, ("abcdef", 3) gives "abc...". A negative tamanho makes
        /// Substring throw ArgumentOutOfRangeException.
        /// </summary>
        public static string CortarTexto(string texto, int tamanho)
        {
            if (texto.Length > tamanho)
            {
                texto = texto.Substring(0, tamanho) + "...";
                return texto;
            }
            else
            {
                return texto;
            }
        }

        /// <summary>
        /// Builds a mask pattern from a digit string: each digit x of mascara emits x copies of
        /// tipo, with separador between groups. For example, ("323", "9", ".") gives "999.99.999".
        /// </summary>
        public static string FormatarMascara(string mascara, string tipo, string separador)
        {
            StringBuilder s = new StringBuilder();

            for (int i = 0; i < mascara.Length; i++)
            {
                // Every character of mascara must be a decimal digit; any other character makes
                // Convert.ToInt16 throw FormatException.
                int x = Convert.ToInt16(mascara[i].ToString());

                if (x > 0)
                {
                    for (int m = 0; m < x; m++)
                    {
                        // The separator goes before the first copy of every group except the one
                        // at index 0. A '0' digit adds nothing at all, since the inner loop does
                        // not run. The '&' evaluates both operands, which has no side effect here.
                        if (m == 0 & i > 0)
                        {
                            s.Append(separador);
                        }

                        s.Append(tipo);
                    }
                }
            }

            return s.ToString();
        }

        /// <summary>
        /// Selects the per-type helper in RemoverMascara and CriarMascara; GERAL is handled only by
        /// RemoverMascara.
        /// </summary>
        public enum TipoMascara
        {
            CPF, CNPJ, CEP, FONE, GERAL
        }

        /// <summary>
        /// Strips the mask characters of the chosen type and leaves digits and any other characters
        /// in place.
        /// </summary>
        public static string RemoverMascara(string valor, TipoMascara tipoMascara)
        {
            // Null and empty input both return an empty string, so callers never get null back.
            if (string.IsNullOrEmpty(valor))
                return string.Empty;

            string valorFormatado = string.Empty;

            // An enum value without a case leaves valorFormatado empty, so the method returns
            // string.Empty rather than the input.
            switch (tipoMascara)
            {
                case TipoMascara.CPF:
                    valorFormatado = TextoHelper.RemoverMascaraCPF(valor);
                    break;
                case TipoMascara.CNPJ:
                    valorFormatado = TextoHelper.RemoverMascaraCNPJ(valor);
                    break;
                case TipoMascara.CEP:
                    valorFormatado = TextoHelper.RemoverMascaraCEP(valor);
                    break;
                case TipoMascara.FONE:
                    valorFormatado = TextoHelper.RemoverMascaraFONE(valor);
                    break;
                case TipoMascara.GERAL:
                    valorFormatado = TextoHelper.RemoverQualquerMascara(valor);
                    break;
            }

            return valorFormatado;
        }

        /// <summary>
        /// Removes '.', '-' and '_' and then trims, so "123.456.789-01" becomes "12345678901". The
        /// '_' removal also clears unfilled input-mask placeholders.
        /// </summary>
        private static string RemoverMascaraCPF(string valor)
        {
            if (string.IsNullOrEmpty(valor))
                return string.Empty;

            string valorFormatado = string.Empty;

            valorFormatado += valor.Replace(".", string.Empty);
            valorFormatado = valorFormatado.Replace("-", string.Empty);
            valorFormatado = valorFormatado.Replace("_", string.Empty);
            valorFormatado = valorFormatado.Trim();

            return valorFormatado;
        }

        /// <summary>
        /// Same as the CPF helper, plus '/', so "12.345.678/0001-95" becomes "12345678000195".
        /// </summary>
        private static string RemoverMascaraCNPJ(string valor)
        {
            if (string.IsNullOrEmpty(valor))
                return string.Empty;

            string valorFormatado = string.Empty;

            valorFormatado += valor.Replace(".", string.Empty);
            valorFormatado = valorFormatado.Replace("-", string.Empty);
            valorFormatado = valorFormatado.Replace("/", string.Empty);
            valorFormatado = valorFormatado.Replace("_", string.Empty);
            valorFormatado = valorFormatado.Trim();

            return valorFormatado;
        }

        /// <summary>
        /// Removes '.', '-' and '_' but does not trim, so surrounding spaces stay in the result.
        /// </summary>
        private static string RemoverMascaraCEP(string valor)
        {
            if (string.IsNullOrEmpty(valor))
                return string.Empty;

            string valorFormatado = string.Empty;

            valorFormatado += valor.Replace(".", string.Empty);
            valorFormatado = valorFormatado.Replace("-", string.Empty);
            valorFormatado = valorFormatado.Replace("_", string.Empty);

            return valorFormatado;
        }

        /// <summary>
        /// Removes '-', '_', '(' and ')' only; spaces and dots are kept, and the length checks in
        /// CriarMascaraFONE count them.
        /// </summary>
        private static string RemoverMascaraFONE(string valor)
        {
            if (string.IsNullOrEmpty(valor))
                return string.Empty;

            string valorFormatado = string.Empty;

            valorFormatado += valor.Replace("-", string.Empty);
            valorFormatado = valorFormatado.Replace("_", string.Empty);
            valorFormatado = valorFormatado.Replace("(", string.Empty);
            valorFormatado = valorFormatado.Replace(")", string.Empty);

            return valorFormatado;
        }

        /// <summary>
        /// Removes '/', '.', '-' and '_' in that order, covering the separators of every masked
        /// type except the phone parentheses.
        /// </summary>
        private static string RemoverQualquerMascara(string valor)
        {
            if (string.IsNullOrEmpty(valor))
                return string.Empty;

            string valorFormatado = string.Empty;

            valorFormatado += valor.Replace("/", string.Empty);
            valorFormatado = valorFormatado.Replace(".", string.Empty);
            valorFormatado = valorFormatado.Replace("-", string.Empty);
            valorFormatado = valorFormatado.Replace("_", string.Empty);

            return valorFormatado;
        }

        /// <summary>
        /// Adds the punctuation of the chosen type to an unmasked value. GERAL and any value
        /// without a case return string.Empty. A null valor throws on .Length for CPF, CNPJ and
        /// CEP.
        /// </summary>
        public static string CriarMascara(string valor, TipoMascara tipoMascara)
        {
            string valorFormatado = string.Empty;

            switch (tipoMascara)
            {
                case TipoMascara.CPF:
                    valorFormatado = TextoHelper.CriarMascaraCPF(valor);
                    break;
                case TipoMascara.CNPJ:
                    valorFormatado = TextoHelper.CriarMascaraCNPJ(valor);
                    break;
                case TipoMascara.CEP:
                    valorFormatado = TextoHelper.CriarMascaraCEP(valor);
                    break;
                case TipoMascara.FONE:
                    valorFormatado = TextoHelper.CriarMascaraFONE(valor);
                    break;
            }

            return valorFormatado;
        }

        /// <summary>
        /// Only an 11-character input is masked, as 3.3.3-2: "12345678901" becomes
        /// "123.456.789-01". Other lengths come back unchanged, and the characters are not checked
        /// to be digits.
        /// </summary>
        private static string CriarMascaraCPF(string valor)
        {
            if (valor.Length == 11)
            {
                System.Text.StringBuilder cpf = new System.Text.StringBuilder();
                cpf.Append(valor.Substring(0, 3));
                cpf.Append(".");
                cpf.Append(valor.Substring(3, 3));
                cpf.Append(".");
                cpf.Append(valor.Substring(6, 3));
                cpf.Append("-");
                cpf.Append(valor.Substring(9, 2));

                return cpf.ToString();
            }
            else
            {
                return valor;
            }
        }

        /// <summary>
        /// Only a 14-character input is masked, as 2.3.3/4-2: "12345678000195" becomes
        /// "12.345.678/0001-95". Other lengths are returned as given.
        /// </summary>
        private static string CriarMascaraCNPJ(string valor)
        {
            if (valor.Length == 14)
            {
                System.Text.StringBuilder cnpj = new System.Text.StringBuilder();
                cnpj.Append(valor.Substring(0, 2));
                cnpj.Append(".");
                cnpj.Append(valor.Substring(2, 3));
                cnpj.Append(".");
                cnpj.Append(valor.Substring(5, 3));
                cnpj.Append("/");
                cnpj.Append(valor.Substring(8, 4));
                cnpj.Append("-");
                cnpj.Append(valor.Substring(12, 2));

                return cnpj.ToString();
            }
            else
            {
                return valor;
            }
        }

        /// <summary>
        /// Only a 10-character input is rebuilt, from characters 0-1, 3-5 and 7-9 with '.' and '-'
        /// between them. An already masked "12.345-678" therefore comes back in the same layout,
        /// and other lengths are returned unchanged.
        /// </summary>
        private static string CriarMascaraCEP(string valor)
        {
            if (valor.Length == 10)
            {
                System.Text.StringBuilder cep = new System.Text.StringBuilder();
                cep.Append(valor.Substring(0, 2));
                cep.Append(".");
                cep.Append(valor.Substring(3, 3));
                cep.Append("-");
                cep.Append(valor.Substring(7, 3));

                return cep.ToString();
            }
            else
            {
                return valor;
            }
        }

        /// <summary>
        /// Masks a phone number by its length after unmasking. 9 characters give "(11)333-4444", 10
        /// give "(11)3333-4444", 11 give "(11)93333-4444", and any other length returns the
        /// stripped value.
        /// </summary>
        private static string CriarMascaraFONE(string valor)
        {
            // The mask is removed first so that already formatted input is measured without its
            // punctuation. This call also turns null into an empty string, so no exception is
            // thrown below.
            valor = TextoHelper.RemoverMascara(valor, TipoMascara.FONE);

            if (valor.Length == 9)
            {
                System.Text.StringBuilder fone = new System.Text.StringBuilder();
                fone.Append(string.Format("({0})", valor.Substring(0, 2)));
                fone.Append(valor.Substring(2, 3));
                fone.Append("-");
                fone.Append(valor.Substring(5, 4));
                return fone.ToString();
            }

            if (valor.Length == 10)
            {
                System.Text.StringBuilder fone = new System.Text.StringBuilder();
                fone.Append(string.Format("({0})", valor.Substring(0, 2)));
                fone.Append(valor.Substring(2, 4));
                fone.Append("-");
                fone.Append(valor.Substring(6, 4));
                return fone.ToString();
            }

            if (valor.Length == 11)
            {
                System.Text.StringBuilder fone = new System.Text.StringBuilder();
                fone.Append(string.Format("({0})", valor.Substring(0, 2)));
                fone.Append(valor.Substring(2, 5));
                fone.Append("-");
                fone.Append(valor.Substring(7, 4));
                return fone.ToString();
            }

            return valor;

        }

        /// <summary>
        /// Masks an NCM-style code after removing '.', '-' and '/'. Five characters give "1234.5",
        /// eight give "1234.56.78" and nine give "1234.56.789". Any length without a branch is
        /// returned stripped but unmasked.
        /// </summary>
        public static string FormatarNcm(string valor)
        {
            string valorParaComparar = string.Empty;
            string valorRetorno = string.Empty;

            valorParaComparar = valor.Replace(".", "").Replace("-", "").Replace("/", "");
            System.Text.StringBuilder ncm = new System.Text.StringBuilder();

            valorRetorno = valorParaComparar;

            if (valorParaComparar.Length == 5)
            {
                ncm.Append(valorParaComparar.Substring(0, 4));
                ncm.Append(".");
                ncm.Append(valorParaComparar.Substring(4));
            }

            if (valorParaComparar.Length == 6)
            {
                ncm.Append(valorParaComparar.Substring(0, 4));
                ncm.Append(".");
                ncm.Append(valorParaComparar.Substring(4, 2));
                ncm.Append(".");
                ncm.Append(valorParaComparar.Substring(6));
            }

            if (valorParaComparar.Length == 8)
            {
                ncm.Append(valorParaComparar.Substring(0, 4));
                ncm.Append(".");
                ncm.Append(valorParaComparar.Substring(4, 2));
                ncm.Append(".");
                ncm.Append(valorParaComparar.Substring(6, 2));
            }

            if (valorParaComparar.Length == 9)
            {
                ncm.Append(valorParaComparar.Substring(0, 4));
                ncm.Append(".");
                ncm.Append(valorParaComparar.Substring(4, 2));
                ncm.Append(".");
                ncm.Append(valorParaComparar.Substring(6, 3));
            }

            // An empty builder means no length branch matched, so the stripped value set earlier
            // is kept.
            if (ncm.ToString().Length > 0)
            {
                valorRetorno = ncm.ToString();
            }
            
            return valorRetorno;
        }

        /// <summary>
        /// Same 2.3.3/4-2 layout as CriarMascaraCNPJ, applied only to exactly 14 characters; the
        /// two must be changed together to keep their output equal.
        /// </summary>
        public static string FormatarCNPJ(string valor)
        {
            if (valor.Length == 14)
            {
                System.Text.StringBuilder s = new System.Text.StringBuilder();
                s.Append(valor.Substring(0, 2));
                s.Append(".");
                s.Append(valor.Substring(2, 3));
                s.Append(".");
                s.Append(valor.Substring(5, 3));
                s.Append("/");
                s.Append(valor.Substring(8, 4));
                s.Append("-");
                s.Append(valor.Substring(12, 2));

                return s.ToString();
            }

            return valor;
        }
        /// <summary>
        /// Only an 8-character input is masked, as 2.3-3: "12345678" becomes "12.345-678". Other
        /// lengths come back unchanged.
        /// </summary>
        public static string FormatarCEP(string valorCEP)
        {
            if (valorCEP.Length == 8)
            {
                System.Text.StringBuilder CEP = new System.Text.StringBuilder();
                CEP.Append(valorCEP.Substring(0, 2));
                CEP.Append(".");
                CEP.Append(valorCEP.Substring(2, 3));
                CEP.Append("-");
                CEP.Append(valorCEP.Substring(5, 3));
                return CEP.ToString();
            }
            return valorCEP;
        }
        /// <summary>
        /// Same 3.3.3-2 layout as CriarMascaraCPF, applied only to exactly 11 characters.
        /// </summary>
        public static string FormatarCPF(string valorCPF)
        {
            if (valorCPF.Length == 11)
            {
                System.Text.StringBuilder CPF = new System.Text.StringBuilder();
                CPF.Append(valorCPF.Substring(0, 3));
                CPF.Append(".");
                CPF.Append(valorCPF.Substring(3, 3));
                CPF.Append(".");
                CPF.Append(valorCPF.Substring(6, 3));
                CPF.Append("-");
                CPF.Append(valorCPF.Substring(9, 2));
                return CPF.ToString();
            }
            return valorCPF;
        }

        /// <summary>
        /// The lazy pattern deletes everything from a '&lt;' to the nearest following '&gt;'.
        /// Because '.' does not match '\n', tags that span lines stay. A stray "a &lt; b &gt; c"
        /// loses "&lt; b &gt;", and a '&lt;' with no closing '&gt;' is left as is.
        /// </summary>
        public static string HTMLRemoverTagsRegex(string source)
        {
            return Regex.Replace(source, "<.*?>", string.Empty);
        }

        /// <summary>
        /// Built once with RegexOptions.Compiled and shared by every call. It uses the same pattern
        /// as HTMLRemoverTagsRegex, so both methods give identical output.
        /// </summary>
        static Regex _htmlRegex = new Regex("<.*?>", RegexOptions.Compiled);
        public static string HTMLRemoverTagsRegexCompiled(string source)
        {
            return _htmlRegex.Replace(source, string.Empty);
        }

        /// <summary>
        /// Char.IsNumber accepts any Unicode numeric character, such as '²' or '½', not only 0-9.
        /// An empty string returns true because All holds over no elements, and null throws
        /// ArgumentNullException.
        /// </summary>
        public static bool StringPossuiApenasNumeros(string texto)
        {
            return texto.All(Char.IsNumber);
        }

        /// <summary>
        /// Removes diacritics by decomposing each letter into base plus combining marks, dropping
        /// the marks and recomposing. For example, "Ação" becomes "Acao" and "ü" becomes "u".
        /// </summary>
        public static string IgnorarAcentoCedilhaTrema(string texto)
        {
            string stFormD = texto.Normalize(NormalizationForm.FormD);
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < stFormD.Length; i++)
            {
                UnicodeCategory uc = CharUnicodeInfo.GetUnicodeCategory(stFormD[i]);
                // NonSpacingMark is the category of combining accents, cedillas and diaereses in
                // FormD, so only those are skipped; base letters and all other characters are
                // kept.
                if (uc != UnicodeCategory.NonSpacingMark)
                {
                    sb.Append(stFormD[i]);
                }
            }

            return (sb.ToString().Normalize(NormalizationForm.FormC));
        }

        /// <summary>
        /// Cuts a single string into lines of caracteresPorLinha characters, each ending with
        /// Environment.NewLine. For example, ("abcdefg", 3) gives "abc", "def" and "g" on separate
        /// lines. Existing line breaks are counted as ordinary characters.
        /// </summary>
        public static string QuebrarStringLinhaPorQuantidadeCaracteres(string texto, int caracteresPorLinha)
        {
            IEnumerable<string> linhasQuebradas = null;
            string textoQuebrado = texto;

            // Integer division counts the full-width chunks; a caracteresPorLinha of zero throws
            // DivideByZeroException. The query is lazy, so Count() and the foreach below each run
            // the Substring calls.
            linhasQuebradas = Enumerable.Range(0, texto.Length / caracteresPorLinha)
                            .Select(i => texto.Substring(i * caracteresPorLinha, caracteresPorLinha));

            // With no full chunk, meaning the text is shorter than one line, the original text is
            // returned without any newline added.
            if (linhasQuebradas.Count() > 0)
            {
                StringBuilder sb = new StringBuilder();
                foreach (string linha in linhasQuebradas)
                {
                    sb.AppendLine(linha);
                }
                // The leftover characters after the last full chunk become one final, shorter
                // line.
                if (texto.Length % caracteresPorLinha > 0)
                    sb.AppendLine(texto.Substring(texto.Length - texto.Length % caracteresPorLinha));

                textoQuebrado = sb.ToString();
            }

            return textoQuebrado;
        }

        /// <summary>
        /// Returns fixed-width pieces as list items rather than one string, keeping existing line
        /// breaks as boundaries. For example, ("abcde\r\nxy", 2) gives "ab", "cd", "e", "xy".
        /// </summary>
        public static List<string> RetornarLinhasStringQuebraPorQuantidadeCaracteres(string texto, int caracteresPorLinha)
        {
            IEnumerable<string> linhasQuebradas = null;
            List<string> retorno = new List<string>();
            
            string[] caracteresQuebraLinha = new string[] { "\r\n" };

            // Only "\r\n" is a break here; a lone '\n' stays inside its line and counts toward the
            // width.
            string[] linhasArray = texto.Split(caracteresQuebraLinha, StringSplitOptions.None);

            // More than one element means the text had at least one "\r\n", so each original line
            // is cut on its own and no piece crosses a break.
            if (linhasArray.Count() > 1)
            {
                foreach (string item in linhasArray)
                {
                    // caracteresPorLinha must be positive: zero throws DivideByZeroException here.
                    linhasQuebradas = Enumerable.Range(0, item.Length / caracteresPorLinha)
                            .Select(i => item.Substring(i * caracteresPorLinha, caracteresPorLinha));

                    if (linhasQuebradas.Count() > 0)
                    {
                        foreach (string linha in linhasQuebradas)
                        {
                            retorno.Add(linha);
                        }
                        if (item.Length % caracteresPorLinha > 0)
                            retorno.Add(item.Substring(item.Length - item.Length % caracteresPorLinha));
                    }
                    else
                    {
                        // Lines shorter than the width, including empty lines between consecutive
                        // breaks, are added whole, so blank lines survive as empty items.
                        retorno.Add(item);
                    }
                }
            }
            else
            {
                // For a text without "\r\n", Math.Min shortens the last piece. ("abcde", 2) gives
                // "ab", "cd", "e", and an empty text gives an empty list.
                for (int i = 0; i < texto.Length; i += caracteresPorLinha)
                    retorno.Add(texto.Substring(i, Math.Min(caracteresPorLinha, texto.Length - i)));
            }
            

            return retorno;
        }

        #region Confissao De Divida

        /// <summary>
        /// Fills the placeholder tags of a debt-confession template with the given client, company,
        /// amount, interest, fine and date values. An empty or null template returns string.Empty.
        /// </summary>
        public static string RetornarMensagemConfissaoDivida(string texto, string nomeCliente, string endCliente, string docCliente,
            string nomeEmpresa, string endEmpresa, string docEmpresa, decimal percentualJuro, decimal valorJuro, int diasJuro, decimal percentualMulta, decimal valorMulta, int diasMulta,
            decimal valorTotal, DateTime? dataVenda, DateTime? dataVencimento)
        {
            if (string.IsNullOrEmpty(texto))
                return string.Empty;
            else
            {
                #region Matches

                // The tags are matched literally and are case sensitive, so the template must use
                // exactly these spellings, such as "<ValolTotalJuros>" and "<ValolJurosDia>".
                string foundDataVenda = "<DataVenda>";
                string foundCliente = "<Cliente>";
                string foundEndCliente = "<EndCliente>";
                string foundCpfCnpj = "<CpfCnpjCliente>";
                string foundEmpresa = "<Empresa>";
                string foundEndEmpresa = "<EndEmpresa>";
                string foundCnpjEmpresa = "<CnpjEmpresa>";
                string foundValor = "<Valor>";
                string foundVencimento = "<Vencimento>";
                string foundPercentualJuros = "<PercJuros>";
                string foundValorTotalJuros = "<ValolTotalJuros>";
                string foundValorJuroDia = "<ValolJurosDia>";
                string foundDiasJuros = "<DiasJuros>";
                string foundValorTotalMulta = "<ValorTotalMulta>";
                string foundPercentualMulta = "<PercMulta>";
                string foundDiasMultas = "<DiasMulta>";

                #endregion

                #region Trocas

                // The replacements run in this fixed order on the growing text. A value that
                // itself contains a tag handled later, such as a name holding "<Valor>", gets that
                // tag replaced too.
                if (texto.Contains(foundCliente))
                    texto = texto.Replace(foundCliente, nomeCliente);
                if (texto.Contains(foundEndCliente))
                    texto = texto.Replace(foundEndCliente, endCliente);
                if (texto.Contains(foundCpfCnpj))
                    texto = texto.Replace(foundCpfCnpj, docCliente);
                if (texto.Contains(foundEmpresa))
                    texto = texto.Replace(foundEmpresa, nomeEmpresa);
                if (texto.Contains(foundEndEmpresa))
                    texto = texto.Replace(foundEndEmpresa, endEmpresa);
                if (texto.Contains(foundCnpjEmpresa))
                    texto = texto.Replace(foundCnpjEmpresa, docEmpresa);
                // "n2" uses the current culture's group and decimal separators: 1234.5 becomes
                // "1.234,50" under pt-BR and "1,234.50" under en-US.
                if (texto.Contains(foundValor))
                    texto = texto.Replace(foundValor, valorTotal.ToString("n2"));
                if (texto.Contains(foundPercentualJuros))
                    texto = texto.Replace(foundPercentualJuros, percentualJuro.ToString("n2"));
                if (texto.Contains(foundValorTotalJuros))
                    texto = texto.Replace(foundValorTotalJuros, valorJuro.ToString("n2"));
                // The daily interest is valorJuro divided by 30 and rounded to two places by
                // Math.Round's default to-even rule: 45 gives "1,50" under pt-BR, and 10 gives
                // "0,33".
                if (texto.Contains(foundValorJuroDia))
                    texto = texto.Replace(foundValorJuroDia, Math.Round((valorJuro / 30), 2).ToString("n2"));
                if (texto.Contains(foundDiasJuros))
                    texto = texto.Replace(foundDiasJuros, diasJuro.ToString("n0"));
                if (texto.Contains(foundValorTotalMulta))
                    texto = texto.Replace(foundValorTotalMulta, valorMulta.ToString("n2"));
                if (texto.Contains(foundPercentualMulta))
                    texto = texto.Replace(foundPercentualMulta, percentualMulta.ToString("n2"));
                if (texto.Contains(foundDiasMultas))
                    texto = texto.Replace(foundDiasMultas, diasMulta.ToString("n0"));

                // Unlike the other tags, a date tag is deleted when its date is null. In a custom
                // format, '/' becomes the current culture's date separator.
                if (texto.Contains(foundDataVenda) && dataVenda.HasValue)
                    texto = texto.Replace(foundDataVenda, dataVenda.Value.ToString("dd/MM/yyyy"));
                else
                    texto = texto.Replace(foundDataVenda, string.Empty);
                if (texto.Contains(foundVencimento) && dataVencimento.HasValue)
                    texto = texto.Replace(foundVencimento, dataVencimento.Value.ToString("dd/MM/yyyy"));
                else
                    texto = texto.Replace(foundVencimento, string.Empty);


                #endregion

                return texto;
            }
        }

        #endregion

        #region Valor Por Extenso

        /// <summary>
        /// Picks the wording toExtenso adds: Monetario adds REAL/REAIS and CENTAVO/CENTAVOS,
        /// Porcentagem adds VÍRGULA and PORCENTO, and Decimal adds no unit words.
        /// </summary>
        public enum TipoValorExtenso
        {
            Monetario, Porcentagem, Decimal
        }

        /// <summary>
        /// Converte um valor int decimal para o extenso em reais (R$)
        /// </summary>
        /// <param name="Valor">O valor</param>
        /// <param name="tipoValorExtenso">Forma como o valor por extenso deve ser retornado</param>
        /// <returns>Retorna o valor por extenso</returns>
        public static string ValorPorExtenso(double Valor, TipoValorExtenso tipoValorExtenso)
        {
            // Convert.ToDecimal throws OverflowException for NaN, infinities or doubles beyond
            // decimal's range, before toExtenso's own range check runs.
            return toExtenso(Convert.ToDecimal(Valor), tipoValorExtenso);
        }

        /// <summary>
        /// Writes a positive amount below one quadrillion in uppercase Portuguese words. It walks
        /// the 15 integer digits in five three-digit groups, then the fraction, and adds scale
        /// words, "E" connectors and the unit words of tipoValorExtenso.
        /// </summary>
        public static string toExtenso(decimal valor, TipoValorExtenso tipoValorExtenso)
        {

            // Zero, negatives and values of 10^15 or more throw ArgumentOutOfRangeException; note
            // that the message text is passed as the parameter-name argument.
            if (valor <= 0 | valor >= 1000000000000000)
                throw new ArgumentOutOfRangeException("Valor não suportado pelo sistema. Valor: " + valor.ToString());
            else
            {

                string strValor = String.Empty;
                // Always 15 integer digits, then the decimal separator, then two or three fraction
                // digits, rounded to three: 1234.56 becomes "000000000001234,56".
                strValor = valor.ToString("000000000000000.00#");

                string extenso = String.Empty;
                // Tam is the number of fraction digits, 2 or 3. The slicing assumes the current
                // culture writes ',' as the decimal separator, which then sits at index 15 with
                // the fraction starting at 16.
                int Tam = strValor.Substring(strValor.IndexOf(',') + 1, strValor.Length - (strValor.IndexOf(',') + 1)).Length;
                // True when there is a nonzero fraction. For Porcentagem this holds back the
                // PORCENTO after the integer part so that it is written once, after the fraction.
                bool apenasUmaVirgula = (Convert.ToInt32(strValor.Substring(16, Tam)) > 0);

                // i takes 0, 3, 6, 9 and 12 for the trillion, billion, million, thousand and unit
                // groups, and 15 for the fraction.
                for (int i = 0; i <= 15; i += 3)
                {

                    string s = strValor.Substring(i, 3);

                    // At i = 15 the three-character slice starts with the separator, so the
                    // fraction digits are read instead, as Tam characters from index 16.
                    if (s.Contains(','))
                    {
                        s = strValor.Substring(i + 1, Tam);
                    }

                    // A zero group yields an empty string, so empty groups add no words.
                    extenso += escreva_parte(Convert.ToDecimal(s));

                    // A scale word is added only if some words already exist and this group is
                    // nonzero. " E " follows it when any lower integer digit is nonzero, so
                    // 1000001 reads "UM MILHÃO E UM".
                    if (i == 0 & extenso != string.Empty)
                    {
                        if (Convert.ToInt32(strValor.Substring(0, 3)) == 1)
                            extenso += " TRILHÃO" + (Convert.ToDecimal(strValor.Substring(3, 12)) > 0 ? " E " : string.Empty);

                        else if (Convert.ToInt32(strValor.Substring(0, 3)) > 1)
                            extenso += " TRILHÕES" + (Convert.ToDecimal(strValor.Substring(3, 12)) > 0 ? " E " : string.Empty);
                    }

                    else if (i == 3 & extenso != string.Empty)
                    {
                        if (Convert.ToInt32(strValor.Substring(3, 3)) == 1)
                            extenso += " BILHÃO" + (Convert.ToDecimal(strValor.Substring(6, 9)) > 0 ? " E " : string.Empty);

                        else if (Convert.ToInt32(strValor.Substring(3, 3)) > 1)
                            extenso += " BILHÕES" + (Convert.ToDecimal(strValor.Substring(6, 9)) > 0 ? " E " : string.Empty);
                    }

                    else if (i == 6 & extenso != string.Empty)
                    {
                        if (Convert.ToInt32(strValor.Substring(6, 3)) == 1)
                            extenso += " MILHÃO" + (Convert.ToDecimal(strValor.Substring(9, 6)) > 0 ? " E " : string.Empty);

                        else if (Convert.ToInt32(strValor.Substring(6, 3)) > 1)
                            extenso += " MILHÕES" + (Convert.ToDecimal(strValor.Substring(9, 6)) > 0 ? " E " : string.Empty);
                    }

                    else if (i == 9 & extenso != string.Empty)
                    {
                        // The thousand scale has no plural form, so 1000 reads "UM MIL" and 1200
                        // reads "UM MIL E DUZENTOS".
                        if (Convert.ToInt32(strValor.Substring(9, 3)) > 0)
                            extenso += " MIL" + (Convert.ToDecimal(strValor.Substring(12, 3)) > 0 ? " E " : string.Empty);
                    }

                    // Runs after the unit group has been written, when the whole integer part is
                    // in words.
                    if (i == 12)
                    {
                        // When the integer text ends right at a scale word, because all lower
                        // groups were zero, " DE" is added. For example, 1000000 Monetario reads
                        // "UM MILHÃO DE REAIS" and 2000000 reads "DOIS MILHÕES DE REAIS".
                        if (extenso.Length > 8)
                        {
                            if (extenso.Substring(extenso.Length - 6, 6) == "BILHÃO" | extenso.Substring(extenso.Length - 6, 6) == "MILHÃO")
                                extenso += " DE";

                            else if (extenso.Substring(extenso.Length - 7, 7) == "BILHÕES" | extenso.Substring(extenso.Length - 7, 7) == "MILHÕES" | extenso.Substring(extenso.Length - 8, 7) == "TRILHÕES")
                                extenso += " DE";
                            else if (extenso.Substring(extenso.Length - 8, 8) == "TRILHÕES")
                                extenso += " DE";

                        }


                        // The unit word depends on the whole integer part: exactly 1 takes the
                        // singular, anything above 1 the plural, and 0 adds nothing, so 0.50 reads
                        // "CINQUENTA CENTAVOS" with no REAL.
                        if (Convert.ToInt64(strValor.Substring(0, 15)) == 1)
                        {
                            switch (tipoValorExtenso)
                            {
                                case TipoValorExtenso.Monetario:
                                    extenso += " REAL";
                                    break;
                                case TipoValorExtenso.Porcentagem:
                                    if (apenasUmaVirgula)
                                        extenso += string.Empty;
                                    else
                                        extenso += " PORCENTO";
                                    break;
                                case TipoValorExtenso.Decimal:
                                    break;
                                default:
                                    throw new ArgumentOutOfRangeException("tipoValorExtenso");
                            }
                        }
                        else if (Convert.ToInt64(strValor.Substring(0, 15)) > 1)
                        {
                            switch (tipoValorExtenso)
                            {
                                case TipoValorExtenso.Monetario:
                                    extenso += " REAIS";

                                    break;
                                case TipoValorExtenso.Porcentagem:
                                    if (apenasUmaVirgula)
                                        extenso += string.Empty;
                                    else
                                        extenso += " PORCENTO";
                                    break;
                                case TipoValorExtenso.Decimal:

                                    break;
                                default:
                                    throw new ArgumentOutOfRangeException("tipoValorExtenso");


                            }

                        }
                        
                        // Adds the connector between integer and fraction only when the first two
                        // fraction digits are nonzero and integer words exist, so 0.50 starts
                        // directly with the fraction.
                        if (Convert.ToInt32(strValor.Substring(16, 2)) > 0 && extenso != string.Empty)
                        {
                            switch (tipoValorExtenso)
                            {
                                case TipoValorExtenso.Monetario:
                                    extenso += " E ";
                                    break;
                                case TipoValorExtenso.Porcentagem:
                                    extenso += " VÍRGULA ";
                                    break;
                                case TipoValorExtenso.Decimal:

                                    break;
                                default:
                                    throw new ArgumentOutOfRangeException("tipoValorExtenso");
                            }
                        }
                    }

                    // The fraction is worded by escreva_parte as a whole number of hundredths or
                    // thousandths, then followed by its unit word. For example, 12.5 Porcentagem
                    // reads "DOZE VÍRGULA CINQUENTA PORCENTO".
                    if (i == 15)
                    {
                        if (Convert.ToInt32(strValor.Substring(16, Tam)) == 1)
                        {
                            switch (tipoValorExtenso)
                            {
                                case TipoValorExtenso.Monetario:
                                    extenso += " CENTAVO";
                                    break;
                                case TipoValorExtenso.Porcentagem:
                                    extenso += " CENTAVO";
                                    break;
                                case TipoValorExtenso.Decimal:

                                    break;
                                default:
                                    throw new ArgumentOutOfRangeException("tipoValorExtenso");
                            }
                        }
                        else if (Convert.ToInt32(strValor.Substring(16, Tam)) > 1)
                        {
                            switch (tipoValorExtenso)
                            {
                                case TipoValorExtenso.Monetario:
                                    extenso += " CENTAVOS";
                                    break;
                                case TipoValorExtenso.Porcentagem:
                                    extenso += " PORCENTO";
                                    break;
                                case TipoValorExtenso.Decimal:

                                    break;
                                default:
                                    throw new ArgumentOutOfRangeException("tipoValorExtenso");
                            }
                        }
                    }
                }

                // Trace for 1234.56 Monetario: group "001" gives "UM MIL E ", group "234" gives
                // "DUZENTOS E TRINTA E QUATRO", then " REAIS E ", then "CINQUENTA E SEIS
                // CENTAVOS".
                return extenso;
            }
        }

        /// <summary>
        /// Writes a value from 1 to 999 as hundreds, tens and units joined by " E ". Zero or below
        /// returns an empty string, and that empty result is what toExtenso relies on to skip empty
        /// groups.
        /// </summary>
        private static string escreva_parte(decimal valor)
        {
            if (valor <= 0)
                return string.Empty;

            string montagem = string.Empty;

            if (valor > 0 & valor < 1)
                valor *= 100;

            // Zero-padding to three digits lets the hundreds, tens and units be read by position:
            // 42 becomes "042", which gives centena 0, dezena 4 and unidade 2.
            string strValor = valor.ToString("000");
            int centena = Convert.ToInt32(strValor.Substring(0, 1));
            int dezena = Convert.ToInt32(strValor.Substring(1, 1));
            int unidade = Convert.ToInt32(strValor.Substring(2, 1));

            // Exactly 100 is "CEM"; any other value from 101 to 199 starts with "CENTO", so 101
            // reads "CENTO E UM".
            if (centena == 1) montagem += (dezena + unidade == 0) ? "CEM" : "CENTO";
            else if (centena == 2) montagem += ("DUZENTOS");
            else if (centena == 3) montagem += ("TREZENTOS");
            else if (centena == 4) montagem += ("QUATROCENTOS");
            else if (centena == 5) montagem += ("QUINHENTOS");
            else if (centena == 6) montagem += ("SEISCENTOS");
            else if (centena == 7) montagem += ("SETECENTOS");
            else if (centena == 8) montagem += ("OITOCENTOS");
            else if (centena == 9) montagem += ("NOVECENTOS");

            // Ten to nineteen have their own words, so the unit digit is not written separately
            // for them; 115 reads "CENTO E QUINZE".
            if (dezena == 1)
            {
                if (unidade == 0) montagem += ((centena > 0) ? " E " : string.Empty) + "DEZ";
                else if (unidade == 1) montagem += ((centena > 0) ? " E " : string.Empty) + "ONZE";
                else if (unidade == 2) montagem += ((centena > 0) ? " E " : string.Empty) + "DOZE";
                else if (unidade == 3) montagem += ((centena > 0) ? " E " : string.Empty) + "TREZE";
                else if (unidade == 4) montagem += ((centena > 0) ? " E " : string.Empty) + "QUATORZE";
                else if (unidade == 5) montagem += ((centena > 0) ? " E " : string.Empty) + "QUINZE";
                else if (unidade == 6) montagem += ((centena > 0) ? " E " : string.Empty) + "DEZESSEIS";
                else if (unidade == 7) montagem += ((centena > 0) ? " E " : string.Empty) + "DEZESSETE";
                else if (unidade == 8) montagem += ((centena > 0) ? " E " : string.Empty) + "DEZOITO";
                else if (unidade == 9) montagem += ((centena > 0) ? " E " : string.Empty) + "DEZENOVE";
            }
            else if (dezena == 2) montagem += ((centena > 0) ? " E " : string.Empty) + "VINTE";
            else if (dezena == 3) montagem += ((centena > 0) ? " E " : string.Empty) + "TRINTA";
            else if (dezena == 4) montagem += ((centena > 0) ? " E " : string.Empty) + "QUARENTA";
            else if (dezena == 5) montagem += ((centena > 0) ? " E " : string.Empty) + "CINQUENTA";
            else if (dezena == 6) montagem += ((centena > 0) ? " E " : string.Empty) + "SESSENTA";
            else if (dezena == 7) montagem += ((centena > 0) ? " E " : string.Empty) + "SETENTA";
            else if (dezena == 8) montagem += ((centena > 0) ? " E " : string.Empty) + "OITENTA";
            else if (dezena == 9) montagem += ((centena > 0) ? " E " : string.Empty) + "NOVENTA";


            // " E " goes before the unit word only when the tens digit is not 1, the unit is
            // nonzero and some word precedes it: 234 reads "DUZENTOS E TRINTA E QUATRO", and 4
            // reads just "QUATRO".
            if (strValor.Substring(1, 1) != "1" & unidade != 0 && montagem != string.Empty)
                montagem += " E ";

            if (strValor.Substring(1, 1) != "1")
            {
                if (unidade == 1) montagem += ("UM");
                else if (unidade == 2) montagem += ("DOIS");
                else if (unidade == 3) montagem += ("TRÊS");
                else if (unidade == 4) montagem += ("QUATRO");
                else if (unidade == 5) montagem += ("CINCO");
                else if (unidade == 6) montagem += ("SEIS");
                else if (unidade == 7) montagem += ("SETE");
                else if (unidade == 8) montagem += ("OITO");
                else if (unidade == 9) montagem += ("NOVE");
            }

            return montagem;
        }
        #endregion



        #region Pegar data por extenso

        /// <summary>
        /// Always uses pt-BR names whatever the current culture, title-casing the lowercase names
        /// that culture returns, for example "sábado" to "Sábado". The output is "weekday, dia D de
        /// Month de YYYY", with the day not zero-padded.
        /// </summary>
        public static string DataPorExtensoComDiaSemana(DateTime data)
        {
            string retorno = string.Empty;

            CultureInfo ci = new CultureInfo("pt-BR");
            DateTimeFormatInfo dfi = ci.DateTimeFormat;

            int dia = data.Day;
            int ano = data.Year;
            string mes = ci.TextInfo.ToTitleCase(dfi.GetMonthName(data.Month));
            string diaSemana = ci.TextInfo.ToTitleCase(dfi.GetDayName(data.DayOfWeek));

            retorno = diaSemana + ", dia " + dia.ToString() + " de " + mes + " de " + ano.ToString();

            return retorno;

        }

        /// <summary>
        /// Same pt-BR, title-cased month naming as the method above, but without the weekday
        /// prefix: "D de Month de YYYY".
        /// </summary>
        public static string DataPorExtensoSemDiaSemana(DateTime data)
        {
            string retorno = string.Empty;

            CultureInfo ci = new CultureInfo("pt-BR");
            DateTimeFormatInfo dfi = ci.DateTimeFormat;

            int dia = data.Day;
            int ano = data.Year;
            string mes = ci.TextInfo.ToTitleCase(dfi.GetMonthName(data.Month));
            string diaSemana = ci.TextInfo.ToTitleCase(dfi.GetDayName(data.DayOfWeek));

            retorno = dia.ToString() + " de " + mes + " de " + ano.ToString();

            return retorno;

        }

        #endregion



    }

    
}
