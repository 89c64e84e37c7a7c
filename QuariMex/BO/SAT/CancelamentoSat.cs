/*
 * Builds a cancellation request for a sale already issued through the SAT device, sends it through
 * SatFacede and records the answer. GerarXml turns the stored NFe into cancCFe objects and
 * serializes them, and only the inner XML of LoteCFeCanc goes to CancelarUltimaVenda. The first
 * CancelarSat works on the copy read from the repository, copies the answer into it through
 * ProcessarRetorno and saves it. The second overload touches no repository and returns the answer
 * with the request attached in Base64.
 */
using System;
using System.Text;
using SelreNex.Dominio;
using System.Xml;
using SelreNex.Dominio.Entidades;
using QuariMex.BO.SAT.SatFacede;
using SelreNex.Dominio.Schemas.SAT.Cancelamento_V1_1;
using SelreNex.Dominio.Util;

using SelreNex.Dominio.Enumerados;
using Lansazo.Framework.Repositorio;

namespace QuariMex.BO.SAT
{
	public class CancelamentoSat
	{
		/// <summary>
		/// Built once per instance by the factory and used both for the read and for the final save
		/// in the first CancelarSat.
		/// </summary>
		private IRepositorio<NFe> repNfe = RepositorioFactory<NFe>.CriarRepositorio();

		public void CancelarSat(ModeloSAT modeloSat, NFe nfe, string codigoAtivacao)
		{

			try
			{

				NFe nfeSalva = repNfe.Retorna(nfe.Id);

				XmlDocument xmlCanc = GerarXml(nfeSalva);

				// The request XML is stored on the entity with the can_ prefix before the device
				// is called, but it reaches the repository only if the call and ProcessarRetorno
				// succeed, because Salva runs last.
				nfeSalva.XML_Cancelamento = SelreNex.Dominio.BO.ProcessadorRegistros.SalvarXmlSAT(xmlCanc, nfe, Tipo_Prefixo_Arquivo_NFE.can_);

				// Only the first LoteCFeCanc element is used, and its InnerXml, without the
				// wrapping tag, is what the device receives.
				XmlNode elemento = xmlCanc.GetElementsByTagName("LoteCFeCanc")[0];

				SatFacede.SatFacede sfa = new SatFacede.SatFacede(modeloSat);


				SatFacede.SATRetorno res = sfa.CancelarUltimaVenda(nfeSalva.Sat_Sessao, codigoAtivacao, nfeSalva.Sat_ChaveConsulta, elemento.InnerXml);

				ProcessarRetorno(res, nfeSalva);

				repNfe.Salva(nfeSalva);
			}
			catch (Exception ex)
			{
				throw ex;
			}

		}


		/// <summary>
		/// The caller picks the session number here. This overload neither reads nor saves the
		/// entity and skips ProcessarRetorno.
		/// </summary>
		public SATRetorno CancelarSat(int sessao, ModeloSAT modeloSat, NFe nfe, string codigoAtivacao)
		{

			try
			{
				XmlDocument xmlCanc = GerarXml(nfe);

				XmlNode elemento = xmlCanc.GetElementsByTagName("LoteCFeCanc")[0];


				SatFacede.SatFacede sfa = new SatFacede.SatFacede(modeloSat);


				SatFacede.SATRetorno res = sfa.CancelarUltimaVenda(sessao, codigoAtivacao, nfe.Sat_ChaveConsulta, elemento.InnerXml);

				System.Text.UnicodeEncoding enc = new System.Text.UnicodeEncoding();

				// UnicodeEncoding produces UTF-16 little-endian bytes with no byte order mark, so
				// readers must decode with the same encoding after FromBase64String.
				res.XML_Cancelamento = Convert.ToBase64String(enc.GetBytes(xmlCanc.InnerXml));

				return res;
			}
			catch (Exception ex)
			{
				throw ex;
			}

		}



		private void ProcessarRetorno(SATRetorno retorno, NFe nfe)
		{
			nfe.CodMotivo = retorno.EEEEE;
			nfe.Motivo = retorno.Mensagem;

			nfe.Sat_Can_TimeStamp = retorno.TimeStamp;
			nfe.Sat_Can_AssinaturaQRCode = retorno.AssinaturaQRCODE;
			nfe.Sat_Can_ChaveConsulta = retorno.ChaveConsulta;


			if (!String.IsNullOrEmpty(retorno.Arquivo_CF_e_SAT_base64))
			{

				byte[] bytes = Convert.FromBase64String(retorno.Arquivo_CF_e_SAT_base64);

				using (System.IO.MemoryStream memory = new System.IO.MemoryStream(bytes))
				{
					XmlDocument xmlRetorno = new XmlDocument();

					xmlRetorno.Load(memory);

					XmlNode elemento = xmlRetorno.GetElementsByTagName("ide")[0];

					nfe.Sat_Can_NumeroNF = ConverterInt(elemento["nCFe"].InnerText);

					// dEmi and hEmi are joined into one 14-character string, eight date digits
					// followed by six time digits, matching the yyyyMMddHHmmss pattern below.
					String datastr = elemento["dEmi"].InnerText + elemento["hEmi"].InnerText;

					DateTime data = DateTime.Now;

					DateTime.TryParseExact(datastr, "yyyyMMddHHmmss", null, System.Globalization.DateTimeStyles.None, out data);

					nfe.Sat_Can_DataHoraEmissao = data;

					nfe.XML_Cancelamento_Ret = SelreNex.Dominio.BO.ProcessadorRegistros.SalvarXML(xmlRetorno, nfe, Tipo_Prefixo_Arquivo_NFE.can_ret_);


				}
			}
		}


		public XmlDocument GerarXml(SelreNex.Dominio.Entidades.NFe selreNex)
		{
			cancCFe cancCfe = new cancCFe();

			cancCFeCFeCanc cancCfeCfeCanc = new cancCFeCFeCanc();
			// The lote array holds exactly one cancellation entry. ide carries the CNPJ, signAC
			// and cashier number and chCanc the stored key, while emit, dest and total stay empty
			// objects.
			cancCfe.LoteCFeCanc = new cancCFeCFeCanc[1];
			cancCfe.LoteCFeCanc[0] = cancCfeCfeCanc;

			//infCFe
			cancCFeCFeCancInfCFe infCfe = cancCfeCfeCanc.infCFe = new cancCFeCFeCancInfCFe();

			infCfe.chCanc = selreNex.Sat_ChaveConsulta;
			infCfe.ide = CriarTag_cancCFeCFeCancInfCFeIde(selreNex);
			infCfe.emit = CriarTag_cancCFeCFeCancInfCFeEmit(selreNex);
			infCfe.dest = new cancCFeCFeCancInfCFeDest();
			infCfe.total = CriarTag_cancCFeCFeCancInfCFeTotal(selreNex);

			XmlDocument xmlLC = Serializacao.Serializar(cancCfe, "http://www.portalfiscal.inf.br/nfe");

			if (String.IsNullOrEmpty(xmlLC.InnerXml)) throw new Exception("Não foi possível gerar o xml");

			return xmlLC;
		}

		#region Tags

		private cancCFeCFeCancInfCFeIde CriarTag_cancCFeCFeCancInfCFeIde(SelreNex.Dominio.Entidades.NFe selreNex)
		{
			cancCFeCFeCancInfCFeIde lcIde = new cancCFeCFeCancInfCFeIde();

			lcIde.CNPJ = selreNex.Sat_CnpjAC;
			lcIde.signAC = selreNex.Sat_AssinaturaAC;
			// The cashier number is left-padded to three digits, so "7" becomes "007", and a
			// longer value is kept as it is.
			lcIde.numeroCaixa = selreNex.Sat_NumeroCaixa.PadLeft(3, '0');

			return lcIde;

		}

		private cancCFeCFeCancInfCFeEmit CriarTag_cancCFeCFeCancInfCFeEmit(SelreNex.Dominio.Entidades.NFe selreNex)
		{
			cancCFeCFeCancInfCFeEmit emit = new cancCFeCFeCancInfCFeEmit();

			return emit;
		}

		/// <summary>
		/// A CNPJ above zero wins even when a CPF is present. If both are empty or zero, dest stays
		/// empty. An empty string counts as zero.
		/// </summary>
		private cancCFeCFeCancInfCFeDest CriarTag_cancCFeCFeCancInfCFeDest(SelreNex.Dominio.Entidades.NFe selreNex)
		{
			decimal CPF = selreNex.Dest_CPF == "" ? 0 : Convert.ToDecimal(selreNex.Dest_CPF);
			decimal CNPJ = selreNex.Dest_CNPJ == "" ? 0 : Convert.ToDecimal(selreNex.Dest_CNPJ);

			cancCFeCFeCancInfCFeDest dest = new cancCFeCFeCancInfCFeDest();

			//Prioriza os dados com o CNPJ
			if (CNPJ > 0)
			{
				dest.ItemElementName = ItemChoiceType.CNPJ;
				dest.Item = selreNex.Dest_CNPJ.ToString().PadLeft(14, '0');
			}
			else if (CPF > 0)
			{
				dest.ItemElementName = ItemChoiceType.CPF;
				dest.Item = selreNex.Dest_CPF.ToString().PadLeft(11, '0');
			}

			return dest;


		}

		private cancCFeCFeCancInfCFeTotal CriarTag_cancCFeCFeCancInfCFeTotal(SelreNex.Dominio.Entidades.NFe selreNex)
		{
			cancCFeCFeCancInfCFeTotal total = new cancCFeCFeCancInfCFeTotal();

			return total;
		}

		#region Auxiliares

		/// <summary>
		/// Returns 0 for null, empty or unparsable text, since TryParse leaves value at 0 when it
		/// fails.
		/// </summary>
		public static int ConverterInt(string valor)
		{
			int value = 0;
			if (!String.IsNullOrEmpty(valor))
				int.TryParse(valor, out value);

			return value;
		}


		#endregion

		#endregion


	}
}
