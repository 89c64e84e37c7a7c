/*
 * Contracts that each municipal NFS-e integration implements, split by operation: sending,
 * querying, cancelling and voiding. Every method takes the same GRS_NFSe record and
 * X509Certificate2, and every method except BaixarPDFNFSe returns a StatusNFSe.
 */
using System.Security.Cryptography.X509Certificates;
using QuariMex.Entidades.NFSe;
using SelreNex.Dominio.Enumerados;

namespace QuariMex.NFSe
{
    /// <summary>
    /// Envio da NFS-e ao web service da prefeitura, uma implementação por município
    /// </summary>
    public interface IEnvioNFSe
    {
        StatusNFSe EnviarNFSe(GRS_NFSe nfse, X509Certificate2 certificado);
    }

    public interface IConsultaNFSe
    {
        StatusNFSe ConsultarNFSe(GRS_NFSe nfse, X509Certificate2 certificado);
        StatusNFSe ConsultarLoteNFSe(GRS_NFSe nfse, X509Certificate2 certificado);
        StatusNFSe ConsultaStatusNFSe(GRS_NFSe nfse, X509Certificate2 certificado);
        /// <summary>
        /// Unlike the other members it returns a string rather than a StatusNFSe.
        /// </summary>
        string BaixarPDFNFSe(GRS_NFSe nfse, X509Certificate2 certificado);
    }

    public interface ICancelaNFSe
    {
        StatusNFSe CancelarNFSe(GRS_NFSe nfse, X509Certificate2 certificado);
    }

    public interface IInutilizaNFSe
    {
        StatusNFSe InutilizarNFSe(GRS_NFSe nfse, X509Certificate2 certificado);
    }
}
