/*
 * Provides three unrelated string transforms. The first is an MD5 hex digest. The second is
 * reversible TripleDES in ECB mode with a fixed key and Base64 output (CryptoV/DecryptoV), which
 * ConexaoHelper uses for stored passwords. The third is a byte-shifting scheme with a time-seeded
 * salt and a trailing checksum character (CryptoX/DecryptoX). Each pair only round-trips while
 * decoding keeps the same key, mode, padding, text encoding and salt layout as encoding. CryptoV,
 * DecryptoV and DecryptoX return an empty string instead of throwing when they fail.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace ERP.API.Framework.Criptografia
{
    /// <summary>
    /// Class helper que contém métodos para criptografia
    /// </summary>
    public static class CriptografiaHelper
    {
        #region GeraHashMD5
        /// <summary>
        /// Gera a hash MD5
        /// </summary>
        public static string GeraHashMD5(string var)
        {
            var md5 = MD5.Create();
            byte[] hash;

            // Encoding.Default depends on the runtime and system settings, so non-ASCII input can
            // hash differently across machines. The 16 hash bytes become 32 lowercase hex digits,
            // e.g. byte 10 as 0a.
            hash = md5.ComputeHash(Encoding.Default.GetBytes(var));
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                sb.Append(hash[i].ToString("x2"));
            }
            return sb.ToString();
        }
        #endregion

        #region CryptoV

        public static string CryptoV(string palavra)
        {
            try
            {
                System.Security.Cryptography.TripleDESCryptoServiceProvider DES = new
                System.Security.Cryptography.TripleDESCryptoServiceProvider();
                // The key comes from a fixed ASCII string that DecryptoV repeats. ECB needs no IV,
                // and equal 8-byte plaintext blocks give equal ciphertext blocks.
                DES.Key = System.Text.ASCIIEncoding.ASCII.GetBytes("AAABBBCCCDDDEEEFFFGGGHHH");
                DES.Mode = System.Security.Cryptography.CipherMode.ECB;
                // PKCS7 pads to a multiple of 8 bytes. A 5-byte password becomes one 8-byte block,
                // which is 12 Base64 characters, and an empty string still yields a full padding
                // block.
                DES.Padding = System.Security.Cryptography.PaddingMode.PKCS7;

                // ISO-8859-1 gives one byte per character. Characters above U+00FF cannot be
                // represented and are replaced by the encoding's fallback character.
                System.Text.Encoding encoding = System.Text.Encoding.GetEncoding("ISO-8859-1");
                byte[] byteMessage = encoding.GetBytes(palavra);

                return Convert.ToBase64String(DES.CreateEncryptor().TransformFinalBlock(byteMessage, 0, byteMessage.Length));
            }
            catch
            {
            }


            // Reached only when an exception, e.g. from a null input, was swallowed above.
            return "";

        }

        #endregion

        #region DecryptoV

        public static string DecryptoV(string palavraCodificada)
        {
            try
            {
                // Only this emptiness test uses the trimmed value. A null input throws here, is
                // caught, and gives an empty string.
                if (string.IsNullOrEmpty(palavraCodificada.Trim()))
                {
                    return string.Empty;
                }

                System.Security.Cryptography.TripleDESCryptoServiceProvider DES = new System.Security.Cryptography.TripleDESCryptoServiceProvider();
                DES.Key = System.Text.ASCIIEncoding.ASCII.GetBytes("AAABBBCCCDDDEEEFFFGGGHHH");
                DES.Mode = System.Security.Cryptography.CipherMode.ECB;
                DES.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
                // Text that is not valid Base64, or whose padding does not check out under this
                // key, throws and is caught below, giving an empty string.
                byte[] byteBuff = Convert.FromBase64String(palavraCodificada);
                byte[] outBytes = DES.CreateDecryptor().TransformFinalBlock(byteBuff, 0, byteBuff.Length);
                return System.Text.Encoding.GetEncoding("ISO-8859-1").GetString(outBytes);

            }
            catch (Exception)
            {
            }
            return "";
        }

        #endregion

        #region CryptoX

        public static string CryptoX(string palavra)
        {
            byte[] salt = new byte[4];
            // The seed is the number of seconds since midnight, so calls within the same second
            // get the same salts.
            Random rnd = new Random((DateTime.Now.Hour * 3600) + (DateTime.Now.Minute * 60) + DateTime.Now.Second);
            // Each salt is 17 to 24, since Next(1, 9) returns 1 to 8.
            salt[0] = (byte)(rnd.Next(1, 9) + 16);
            salt[1] = (byte)(rnd.Next(1, 9) + 16);
            salt[2] = (byte)(rnd.Next(1, 9) + 16);
            salt[3] = (byte)(rnd.Next(1, 9) + 16);

            List<byte> lstRetorno = new List<byte>();
            // The header holds the salts plus 48, letters A to H, in the order salt 0, salt 2,
            // salt 1. DecryptoX reads them back in the same crossed order.
            lstRetorno.Add((byte)(salt[0] + 48));
            lstRetorno.Add((byte)(salt[2] + 48));
            lstRetorno.Add((byte)(salt[1] + 48));
            int somaBites = 0;
            short iSalt = 0;
            byte mTemp;
            // Characters are shifted by salts in the cycle salt 0, salt 2, salt 1, salt 3. The
            // byte casts keep only the low 8 bits, so sums wrap modulo 256.
            for (int i = 0; i < palavra.Length; i++)
            {
                if (iSalt == 1)
                {
                    mTemp = (byte)(salt[2] + (byte)palavra[i]);
                }
                else if (iSalt == 2)
                {
                    mTemp = (byte)(salt[1] + (byte)palavra[i]);

                }
                else
                {
                    mTemp = (byte)(salt[iSalt] + (byte)palavra[i]);
                }
                lstRetorno.Add(mTemp);
                // The checksum sums the encoded bytes, not the input characters.
                somaBites = somaBites + mTemp;

                iSalt = 3 <= iSalt ? (short)0 : (short)(iSalt + 1);
            }
            // The trailer is salt 3 plus 48, then the checksum as a letter A to K, so the output
            // is 5 characters longer than the input. Example: "ab" with salts 17, 18, 19, 20 gives
            // header ACB, body r (97+17) and u (98+19), and sum 231. Since 231 % 11 = 0, the
            // result is ACBruDA.
            lstRetorno.Add((byte)(salt[3] + 48));
            lstRetorno.Add((byte)((somaBites % 11) + 65));

            // ISO-8859-1 maps each byte to the character with the same code, so the bytes survive
            // the trip through a string.
            return Encoding.GetEncoding("ISO-8859-1").GetString(lstRetorno.ToArray());
        }

        #endregion

        #region DecryptoX

        public static string DecryptoX(string palavraCodificada)
        {
            List<byte> lstRetorno = new List<byte>();
            // Input shorter than the 3 header and 2 trailer characters yields an empty string.
            if (palavraCodificada.Length >= 5)
            {
                byte[] salt = new byte[4];

                salt[0] = (byte)(((byte)palavraCodificada[0]) - 48);
                salt[1] = (byte)(((byte)palavraCodificada[2]) - 48);
                salt[2] = (byte)(((byte)palavraCodificada[1]) - 48);
                salt[3] = (byte)(((byte)palavraCodificada[palavraCodificada.Length - 2]) - 48);

                int somaBytes = 0;
                byte tmpPassword;
                short iSalt = 0;
                // The body runs from index 3 up to the salt 3 character and undoes the shifts with
                // the same salt cycle. For ACBruDA it gives 114-17 = 97 and 117-19 = 98, i.e. ab.
                for (int i = 3; i < palavraCodificada.Length - 2; i++)
                {
                    if (iSalt == 1)
                    {
                        tmpPassword = (byte)(((byte)palavraCodificada[i]) - salt[2]);
                    }
                    else if (iSalt == 2)
                    {
                        tmpPassword = (byte)(((byte)palavraCodificada[i]) - salt[1]);
                    }
                    else
                    {
                        tmpPassword = (byte)(((byte)palavraCodificada[i]) - salt[iSalt]);
                    }

                    lstRetorno.Add(tmpPassword);
                    // Recomputed over the encoded characters, matching what CryptoX summed.
                    somaBytes += (byte)palavraCodificada[i];
                    iSalt = 3 <= iSalt ? (short)0 : (short)(iSalt + 1);
                }
                // A checksum mismatch returns an empty string rather than partly decoded text.
                if (((byte)palavraCodificada[palavraCodificada.Length - 1]) == (byte)((somaBytes % 11) + 65))
                {
                    return Encoding.GetEncoding("ISO-8859-1").GetString(lstRetorno.ToArray());
                }

            }

            return "";
        }

        #endregion
    }
}
