/*
 * Loads a branch's digital certificate from its stored configuration. RetornaCertificadoDigital
 * looks up the FIL_Configuracao_Filial row for the branch through a static repository that all
 * calls share. When certificate bytes are stored, it builds an X509Certificate2 from them with the
 * decrypted password. Otherwise it passes the configured file path and password to a helper.
 * Validar adds no rules and returns _inconformidades as it is.
 */
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using ERP.API.Dominio;
using ERP.API.Dominio.Entidades.Geral.Filial;
using static ERP.API.Dominio.Enumerados;
using ERP.API.Dominio.Models;
using ERP.API.Framework.Repositorio;

namespace ERP.API.RegraDeNegocio.Regras.Fiscal
{
    public class FIS_Certificado_DigitalRN : EntidadeRN
    {
        /// <summary>
        /// Created once for the type and reused by every call to RetornaCertificadoDigital.
        /// </summary>
        private static IRepositorio<IEntidade> repositorio = RepositorioFactory<IEntidade>.CriarRepositorio();

        public FIS_Certificado_DigitalRN(IModel model, TipoDeValidacao tipoVal, IList<RegraInvalida> inconformidades) : base(model, tipoVal, inconformidades)
        {
        }

        public override IList<RegraInvalida> Validar()
        {
            return _inconformidades;
        }

        /// <summary>
        /// Returns null when the branch is null or has no configuration row. Only the first row
        /// whose Id_Filial matches is used.
        /// </summary>
        public static X509Certificate2 RetornaCertificadoDigital(FIL_Filial filial)
        {
            if (filial == null)
                return null;

            var fil_config = repositorio.Consulta<FIL_Configuracao_Filial>
                (x => x.Id_Filial == filial.Id_Filial).FirstOrDefault();

            if (fil_config == null)
                return null;

            var cer = new X509Certificate2();
            if (fil_config.Certificado_Digital != null)
            {
                // The stored password is decrypted before it is used. Exportable lets the private
                // key be exported from the loaded certificate later.
                cer = new X509Certificate2(fil_config.Certificado_Digital, ERP.API.Framework.Criptografia.CriptografiaHelper.DecryptoV(fil_config.Senha_Certificado_Digital), X509KeyStorageFlags.Exportable); // o Import não existe no Mono (certificado imutável)
                if (cer != null)
                    return cer;
            }
            // Reached when no certificate bytes are stored. The helper's result is returned
            // without any further checks.
            cer = SelreNex.Dominio.Util.CertificadoHelper.SelecionarCertificadoPorArquivo(fil_config.Arquivo_Certificado_Digital, fil_config.Senha_Certificado_Digital);
            return cer;
        }
    }
}
