/*
 * Maps an environment code to the MDF-e web service endpoints. Each static method returns the
 * production address when ambiente is 1 and the homologation address for any other value, so 2, 0
 * or any unexpected code all select homologation.
 */
namespace QuariMex.BO
{
	public class MDFe_WebServices
	{
		/// <summary>
		/// ambiente is not validated: the homologation address is assigned first and is replaced
		/// only on an exact match with 1.
		/// </summary>
		public static string Retorna_URLRecepcao(short ambiente)
		{
			var result = "https://mdfe-homologacao.svrs.rs.gov.br/ws/MDFeRecepcao/MDFeRecepcao.asmx";
			if (ambiente == 1) result = "https://mdfe.svrs.rs.gov.br/ws/MDFeRecepcao/MDFeRecepcao.asmx";

			return result;
		}

		public static string Retorna_URLRetRecepcao(short ambiente)
		{
			var result = "https://mdfe-homologacao.svrs.rs.gov.br/ws/MDFeRetRecepcao/MDFeRetRecepcao.asmx";
			if (ambiente == 1) result = "https://mdfe.svrs.rs.gov.br/ws/MDFeRetRecepcao/MDFeRetRecepcao.asmx";

			return result;
		}

        public static string Retorna_URLRecepcaoEvento(short ambiente)
        {
            var result = "https://mdfe-homologacao.svrs.rs.gov.br/ws/MDFeRecepcaoEvento/MDFeRecepcaoEvento.asmx";
            if (ambiente == 1) result = "https://mdfe.svrs.rs.gov.br/ws/MDFeRecepcaoEvento/MDFeRecepcaoEvento.asmx";

            return result;
        }

		public static string Retorna_URLConsulta(short ambiente)
		{
			var result = "https://mdfe-homologacao.svrs.rs.gov.br/ws/MDFeConsulta/MDFeConsulta.asmx";
			if (ambiente == 1) result = "https://mdfe.svrs.rs.gov.br/ws/MDFeConsulta/MDFeConsulta.asmx";

			return result;
		}

		public static string Retorna_URLStatusServico(short ambiente)
		{
			var result = "https://mdfe-homologacao.svrs.rs.gov.br/ws/MDFeStatusServico/MDFeStatusServico.asmx";
			if (ambiente == 1) result = "https://mdfe.svrs.rs.gov.br/ws/MDFeStatusServico/MDFeStatusServico.asmx";

			return result;
		}

		public static string Retorna_URLConsNaoEnc(short ambiente)
		{
			var result = "https://mdfe-homologacao.svrs.rs.gov.br/ws/MDFeConsNaoEnc/MDFeConsNaoEnc.asmx";
			if (ambiente == 1) result = "https://mdfe.svrs.rs.gov.br/ws/MDFeConsNaoEnc/MDFeConsNaoEnc.asmx";

			return result;
        }

        /// <summary>
        /// The distribution endpoint follows the same rule and returns the homologation address
        /// unless ambiente equals 1.
        /// </summary>
        public static string Retorna_URLDistribuicao(short ambiente)
        {
            var result = "https://mdfe-homologacao.svrs.rs.gov.br/ws/MDFeDistribuicaoDFe/MDFeDistribuicaoDFe.asmx";
            if (ambiente == 1) result = "https://mdfe.svrs.rs.gov.br/ws/MDFeDistribuicaoDFe/MDFeDistribuicaoDFe.asmx";

            return result;
        }
    }
}
