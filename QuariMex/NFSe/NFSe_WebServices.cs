using System;
using SelreNex.Dominio.Enumerados;

namespace QuariMex.NFSe
{
    /// <summary>
    /// Endereços dos web services de NFS-e por município (código IBGE) e ambiente.
    /// Caxias do Sul atende todas as operações num só serviço (a operação vai no envelope SOAP 1.2);
    /// Passo Fundo (ABRASF) separa remessa, consulta e cancelamento.
    /// </summary>
    public class NFSe_WebServices
    {
        /// <summary>
        /// Seven-digit IBGE municipality codes, compared with GRS_NFSe.Prest_Cod_Ibge_Cidade.
        /// </summary>
        public const int CaxiasDoSul = 4305108;
        public const int PassoFundo = 4314100;

        /// <summary>
        /// Any city without a case throws NotSupportedException, and the query and cancel lookups
        /// inherit this through their fallback. Any ambiente other than Producao resolves to
        /// homologation.
        /// </summary>
        public static string Retorna_URLEnvioLoteNFSe(int codIbgeCidade, Tipo_AmbienteNFe ambiente)
        {
            switch (codIbgeCidade)
            {
                case CaxiasDoSul:
                    return ambiente == Tipo_AmbienteNFe.Producao
                        ? "https://nfse.caxias.rs.gov.br/services/nfse"
                        : "https://nfse-hml.caxias.rs.gov.br/services/nfse";
                case PassoFundo:
                    return UrlPassoFundo(ambiente, "NFSEremessa");
                default:
                    throw new NotSupportedException(string.Format("Município {0} sem web service de NFS-e cadastrado.", codIbgeCidade));
            }
        }

        public static string Retorna_URLConsultaNFSe(int codIbgeCidade, Tipo_AmbienteNFe ambiente)
        {
            return codIbgeCidade == PassoFundo ? UrlPassoFundo(ambiente, "NFSEconsulta") : Retorna_URLEnvioLoteNFSe(codIbgeCidade, ambiente);
        }

        public static string Retorna_URLCancelarNFSe(int codIbgeCidade, Tipo_AmbienteNFe ambiente)
        {
            return codIbgeCidade == PassoFundo ? UrlPassoFundo(ambiente, "NFSEcancelamento") : Retorna_URLEnvioLoteNFSe(codIbgeCidade, ambiente);
        }

        /// <summary>
        /// The service name is appended to a base that already ends with a slash, so e.g.
        /// "NFSEconsulta" becomes the last path segment.
        /// </summary>
        private static string UrlPassoFundo(Tipo_AmbienteNFe ambiente, string servico)
        {
            return (ambiente == Tipo_AmbienteNFe.Producao
                       ? "https://nfse.pmpf.rs.gov.br/thema-nfse/services/"
                       : "https://nfsehml.pmpf.rs.gov.br/thema-nfse/services/") + servico;
        }
    }
}
