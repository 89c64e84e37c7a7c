/*
 * Checks the ERP CriptografiaHelper primitives: CryptoV and CryptoX must return their input after
 * a round trip, and GeraHashMD5 must give the standard lowercase hex MD5 of "abc".
 */
using ERP.API.Framework.Criptografia;
using Xunit;

namespace Testes.ERPFramework
{
    public class CriptografiaTestes
    {
        [Fact]
        public void CryptoV_e_DecryptoV_devolvem_o_texto_e_o_hash_MD5_e_o_conhecido()
        {
            string cifrado = CriptografiaHelper.CryptoV("senha@123");

            Assert.NotEqual("", cifrado);
            Assert.NotEqual("senha@123", cifrado);
            Assert.Equal("senha@123", CriptografiaHelper.DecryptoV(cifrado));
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", CriptografiaHelper.GeraHashMD5("abc"));
        }

        [Fact]
        public void CryptoX_e_DecryptoX_devolvem_o_texto_e_recusam_o_texto_alterado()
        {
            string cifrado = CriptografiaHelper.CryptoX("Senha 2024");

            Assert.NotEqual("Senha 2024", cifrado);
            Assert.Equal("Senha 2024", CriptografiaHelper.DecryptoX(cifrado));
            // Raising the fifth character by one code point simulates a tampered value, and
            // DecryptoX must then return an empty string.
            Assert.Equal("", CriptografiaHelper.DecryptoX(cifrado.Substring(0, 4) + (char)(cifrado[4] + 1) + cifrado.Substring(5)));
        }
    }
}
