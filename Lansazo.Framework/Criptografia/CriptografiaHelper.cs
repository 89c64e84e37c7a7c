/*
 * String transforms used across the framework: an MD5 hex digest, a reversible Triple DES pair
 * (CryptoV/DecryptoV) producing Base64, and a reversible byte-shifting pair (CryptoX/DecryptoX)
 * that embeds its key and a checksum letter. CryptoV and DecryptoV return an empty string when any
 * step throws. DecryptoX returns an empty string for input that is too short or fails the
 * checksum.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System;
using System.Security.Cryptography;

namespace Lansazo.Framework.Criptografia
{
    public static class CriptografiaHelper
    {
        /// <summary>
        /// The digest is 16 bytes written as 32 lowercase hex characters. The input bytes come from
        /// Encoding.Default, so the hash of non-ASCII text depends on that encoding.
        /// </summary>
        public static string GeraHashMD5(string var)
        {
            byte[] texto = System.Text.Encoding.Default.GetBytes(var);
            byte[] result;

            System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
            result = md5.ComputeHash(texto);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < result.Length; i++)
            {
                sb.Append(result[i].ToString("x2"));
            }
            return sb.ToString();
        }


        /// <summary>
        /// Text is encoded as ISO-8859-1, encrypted with a fixed key and returned as Base64.
        /// DecryptoV must use the same key, mode and padding, or stored values become unreadable.
        /// </summary>
        public static string CryptoV(string palavra)
        {
            try
            {
                TripleDESCryptoServiceProvider TDES = new TripleDESCryptoServiceProvider();
                TDES.Key = ASCIIEncoding.ASCII.GetBytes("AAABBBCCCDDDEEEFFFGGGHHH");
                TDES.Mode = CipherMode.ECB;
                TDES.Padding = PaddingMode.PKCS7;
                // Characters outside ISO-8859-1 are encoded as '?', so they do not survive the
                // round trip.
                byte[] data = Encoding.GetEncoding("ISO-8859-1").GetBytes(palavra);
                return Convert.ToBase64String(TDES.CreateEncryptor().TransformFinalBlock(data, 0, data.Length));
            }
            catch (Exception)
            {
            }
            return "";
        }

        public static string DecryptoV(string palavraCodificada)
        {
            try
            {
                // Blank input returns empty without decrypting; null input throws in Trim, which
                // is caught and also gives an empty string.
                if (string.IsNullOrEmpty(palavraCodificada.Trim()))
                {
                    return string.Empty;
                }
                TripleDESCryptoServiceProvider TDES = new TripleDESCryptoServiceProvider();
                TDES.Key = ASCIIEncoding.ASCII.GetBytes("AAABBBCCCDDDEEEFFFGGGHHH");
                TDES.Mode = CipherMode.ECB;
                TDES.Padding = PaddingMode.PKCS7;
                byte[] data = Convert.FromBase64String(palavraCodificada);
                byte[] resultado = TDES.CreateDecryptor().TransformFinalBlock(data, 0, data.Length);
                return Encoding.GetEncoding("ISO-8859-1").GetString(resultado);
            }
            catch (System.Exception)
            {
            }
            return "";
        }

        /// <summary>
        /// Output layout: three key characters (key bytes 0, 2 and 1, each plus 48), one shifted
        /// byte per input character, key byte 3 plus 48, and a checksum letter from 'A' to 'K'.
        /// </summary>
        public static string CryptoX(string palavra)
        {
            byte[] var = new byte[4];
            // The seed is the number of seconds since midnight, so calls within the same second
            // get the same key bytes, each between 17 and 24.
            Random rnd = new Random(DateTime.Now.Hour * 3600 + DateTime.Now.Minute * 60 + DateTime.Now.Second);
            var[0] = (byte)(rnd.Next(1, 9) + 16);
            var[1] = (byte)(rnd.Next(1, 9) + 16);
            var[2] = (byte)(rnd.Next(1, 9) + 16);
            var[3] = (byte)(rnd.Next(1, 9) + 16);
            List<byte> newpalavra = new List<byte>();
            newpalavra.Add((byte)(var[0] + 48));
            newpalavra.Add((byte)(var[2] + 48));
            newpalavra.Add((byte)(var[1] + 48));
            int chksum = 0;

            // j cycles 0, 1, 2, 3, so characters are shifted by key bytes 0, 2, 1 and 3 in turn,
            // wrapping modulo 256 through the byte cast. With key bytes 17, 18, 19 and 20, "ab"
            // (97, 98) becomes 114, 117.
            short j = 0;
            for (int i = 0; i < palavra.Length; i++)
            {
                byte cara;
                if (j == 1)
                {
                    cara = (byte)(var[2] + (byte)palavra[i]);
                }
                else if (j == 2)
                {
                    cara = (byte)(var[1] + (byte)palavra[i]);
                }
                else
                {
                    cara = (byte)(var[j] + (byte)palavra[i]);
                }
                newpalavra.Add(cara);
                chksum += cara;
                j = j >= 3 ? (short)0 : (short)(j + 1);
            }
            newpalavra.Add((byte)(var[3] + 48));
            // The checksum is the sum of the shifted bytes modulo 11, mapped to 'A'..'K'.
            newpalavra.Add((byte)(chksum % 11 + 65));
            return Encoding.GetEncoding("ISO-8859-1").GetString(newpalavra.ToArray());
        }

        public static string DecryptoX(string palavraCodificada)
        {
            List<byte> palavraDecod = new List<byte>();

            // Five characters is the minimum: three leading key characters, the trailing key
            // character and the checksum, with zero or more encoded characters between them.
            if (palavraCodificada.Length >= 5)
            {
                byte[] k = new byte[4];
                int i;
                short j;
                // k ends up equal to CryptoX's key array, because the second written character
                // holds key byte 2 and the third holds key byte 1.
                k[0] = (byte)((byte)palavraCodificada[0] - 48);
                k[1] = (byte)((byte)palavraCodificada[2] - 48);
                k[2] = (byte)((byte)palavraCodificada[1] - 48);
                k[3] = (byte)((byte)palavraCodificada[palavraCodificada.Length - 2] - 48);
                int chksum = 0;
                j = 0;
                byte cara;

                for (i = 3; i < palavraCodificada.Length - 2; i++)
                {
                    if (j == 1)
                    {
                        cara = (byte)((byte)palavraCodificada[i] - k[2]);
                    }
                    else if (j == 2)
                    {
                        cara = (byte)((byte)palavraCodificada[i] - k[1]);
                    }
                    else
                    {
                        cara = (byte)((byte)palavraCodificada[i] - k[j]);
                    }
                    palavraDecod.Add(cara);
                    // Sums the encoded bytes, the same values CryptoX summed, so an altered
                    // character usually changes the expected checksum letter.
                    chksum += (byte)palavraCodificada[i];
                    j = j >= 3 ? (short)0 : (short)(j + 1);
                }

                // A checksum mismatch returns empty rather than a partly decoded string.
                if ((byte)palavraCodificada[palavraCodificada.Length - 1] == (byte)(chksum % 11 + 65))
                {
                    return Encoding.GetEncoding("ISO-8859-1").GetString(palavraDecod.ToArray());
                }

            }
            return "";
        }
    }
}
