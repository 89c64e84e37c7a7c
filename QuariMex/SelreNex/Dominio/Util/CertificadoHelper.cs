using System.Security.Cryptography.X509Certificates;

namespace SelreNex.Dominio.Util
{
    public static class CertificadoHelper
    {
        /// <summary>
        /// Abre o certificado A1 (arquivo PFX) com a senha; a chave privada fica disponível para assinar e para o TLS.
        /// </summary>
        public static X509Certificate2 SelecionarCertificadoPorArquivo(string arquivo, string senha)
        {
            // Exportable keeps the private key exportable from the loaded certificate. A wrong
            // password throws CryptographicException.
            return new X509Certificate2(arquivo, senha, X509KeyStorageFlags.Exportable);
        }
    }
}
