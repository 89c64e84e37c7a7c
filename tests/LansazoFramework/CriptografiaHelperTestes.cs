/*
 * Runs the same contract checks on the Lansazo CriptografiaHelper: CryptoV and CryptoX return
 * their input after a round trip, and GeraHashMD5 gives the standard MD5 hex of "abc".
 */
using Lansazo.Framework.Criptografia;
using Xunit;

namespace Testes.LansazoFramework
{
    public class CriptografiaHelperTestes
    {
        [Fact]
        public void CryptoV_e_CryptoX_voltam_ao_texto_e_CryptoX_alterado_e_recusado()
        {
            string cifrado = CriptografiaHelper.CryptoV("senha@123");
            Assert.NotEqual("senha@123", cifrado);
            Assert.Equal("senha@123", CriptografiaHelper.DecryptoV(cifrado));
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", CriptografiaHelper.GeraHashMD5("abc"));

            string x = CriptografiaHelper.CryptoX("Lansazo 2024");
            Assert.Equal("Lansazo 2024", CriptografiaHelper.DecryptoX(x));
            // Raising the sixth character by one must make DecryptoX return an empty string.
            Assert.Equal("", CriptografiaHelper.DecryptoX(x.Substring(0, 5) + (char)(x[5] + 1) + x.Substring(6)));
        }
    }
}
