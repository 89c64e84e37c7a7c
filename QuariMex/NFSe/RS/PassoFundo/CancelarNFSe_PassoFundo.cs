/*
 * Cancels a service invoice for Passo Fundo: it builds a cancel request from the provider data on
 * the note, signs it, wraps it in a SOAP envelope, saves a copy and sends it to the cancel URL for
 * the note's city and environment. CancelarNFSe drives these steps in order. GerarXmlCancelamento
 * builds and signs the request. ProcessarRetornoCancelamentoNFSe reads the reply, which arrives as
 * XML text inside ns:return, then sets the note's status and saves the note through the repository
 * field.
 */
using System;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Serialization;
using System.Xml;

using SelreNex.Dominio.Util;

using QuariMex.Entidades.NFSe;

using Lansazo.Framework.Repositorio;

using SelreNex.Dominio.Enumerados;
using SelreNex.Dominio.BO;

namespace QuariMex.NFSe.RS.PassoFundo
{
	public class CancelarNFSe_PassoFundo : ICancelaNFSe
	{
		/// <summary>
		/// Used only to persist the note after a reply has been read.
		/// </summary>
		private IRepositorio<GRS_NFSe> repNFSe = RepositorioFactory<GRS_NFSe>.CriarRepositorio();

		#region ICancelaNFSe Members

		public SelreNex.Dominio.Enumerados.StatusNFSe CancelarNFSe(Entidades.NFSe.GRS_NFSe nfse, X509Certificate2 certificado)
		{
			// The request is signed before enveloping, so the envelope wraps a body that is
			// already signed.
			XmlDocument xmlEnvio = GerarXmlCancelamento(nfse, certificado);

			xmlEnvio = QuariMex.Util.SoapHelper.CriarEnvelope(xmlEnvio, "cancelarNfse", nfse.Prest_Cod_Ibge_Cidade.Value);

			int cod_ibge_cidade = nfse.Prest_Cod_Ibge_Cidade.HasValue ? nfse.Prest_Cod_Ibge_Cidade.Value : 0;
			// Any Ambiente value other than Producao, including unknown ones, is sent to
			// Homologacao.
			Tipo_AmbienteNFe tpAmbiente = nfse.Ambiente == (int)Tipo_AmbienteNFe.Producao ? Tipo_AmbienteNFe.Producao : Tipo_AmbienteNFe.Homologacao;

			string url = NFSe_WebServices.Retorna_URLCancelarNFSe(cod_ibge_cidade, tpAmbiente);

			// The outgoing envelope is saved with the can_ prefix before sending, so the copy
			// exists even if the transmission throws.
			SelreNex.Dominio.BO.ProcessadorRegistros.SalvarXMLNFSe(xmlEnvio, nfse, SelreNex.Dominio.Enumerados.Tipo_Prefixo_Arquivo_NFSe.can_);

            Transmissao transmissao = new Transmissao();
            XmlDocument xmlRetorno = transmissao.TransmitirNFSe(xmlEnvio, certificado, url, null, "text/xml; charset=utf-8");

			return ProcessarRetornoCancelamentoNFSe(xmlRetorno, nfse);
		}

		#endregion

		public XmlDocument GerarXmlCancelamento(GRS_NFSe nfse, X509Certificate2 certificado)
		{
			Schemas.SchemaPassoFundo.CancelarNfseEnvio envio = new Schemas.SchemaPassoFundo.CancelarNfseEnvio();
			envio.Pedido = new QuariMex.NFSe.Schemas.SchemaPassoFundo.tcPedidoCancelamento();

			Schemas.SchemaPassoFundo.tcInfPedidoCancelamento consulta = new QuariMex.NFSe.Schemas.SchemaPassoFundo.tcInfPedidoCancelamento();
			envio.Pedido.InfPedidoCancelamento = consulta;

			// The same fixed code is sent for every cancellation.
			consulta.CodigoCancelamento = "E506";

			Schemas.SchemaPassoFundo.tcIdentificacaoNfse idneNFSe = new QuariMex.NFSe.Schemas.SchemaPassoFundo.tcIdentificacaoNfse();
			consulta.IdentificacaoNfse = idneNFSe;

			idneNFSe.Cnpj = nfse.Prest_Cnpj;
			// When the city code is absent, CodigoMunicipio keeps its default value.
			if (nfse.Prest_Cod_Ibge_Cidade.HasValue)
				idneNFSe.CodigoMunicipio = nfse.Prest_Cod_Ibge_Cidade.Value;
			idneNFSe.InscricaoMunicipal = nfse.Prest_Im;
			// The number is sent as text, so note 1234 becomes "1234".
			idneNFSe.Numero = nfse.Numero_NFSe.ToString();

			XmlDocument xmlNfse = Serializacao.Serializar<Schemas.SchemaPassoFundo.CancelarNfseEnvio>(envio, Encoding.GetEncoding("ISO-8859-1"), "http://www.abrasf.org.br/ABRASF/arquivos/nfse.xsd");

			// The signature covers the Pedido element and is then appended as its last child; if
			// no Pedido is found, the document is returned without it.
			XmlElement elementAssinado = AssinarXML.AssinarXmlNFSe(xmlNfse, "Pedido", certificado);

           XmlNode elementPedido = xmlNfse.GetElementsByTagName("Pedido")[0];
           if (elementPedido != null)
           {
               elementPedido.AppendChild(elementAssinado);
           }
            

			return xmlNfse;
		}

		public SelreNex.Dominio.Enumerados.StatusNFSe ProcessarRetornoCancelamentoNFSe(XmlDocument xmlRetorno, GRS_NFSe nfse)
		{
			// The status stays Aguardando when Confirmacao is missing, and when ns:return is
			// missing the note is not saved at all.
			SelreNex.Dominio.Enumerados.StatusNFSe status = SelreNex.Dominio.Enumerados.StatusNFSe.Aguardando;

			if (xmlRetorno.GetElementsByTagName("ns:return").Count > 0)
			{
				// The service nests its own XML as text, so it is parsed into a second document.
				string xmlNFSe = xmlRetorno.GetElementsByTagName("ns:return")[0].InnerText;

				XmlDocument xmlNFSeRetorno = new XmlDocument();
				xmlNFSeRetorno.LoadXml(xmlNFSe);

				SelreNex.Dominio.BO.ProcessadorRegistros.SalvarXMLNFSe(xmlNFSeRetorno, nfse, SelreNex.Dominio.Enumerados.Tipo_Prefixo_Arquivo_NFSe.can_ret_);


				string motivo = string.Empty;
				if (xmlNFSeRetorno.GetElementsByTagName("Confirmacao").Count > 0)
				{
					//Se houve sucesso no cancelamento, vai ter esta tag <Confirmacao>
					status = SelreNex.Dominio.Enumerados.StatusNFSe.Cancelada;
					DateTime dtCancelamento;
					if (DateTime.TryParse(xmlNFSeRetorno.GetElementsByTagName("DataHoraCancelamento")[0].InnerText, out dtCancelamento))
					{
						nfse.Data_Hora_Cancelamento = dtCancelamento;
					}

					//Se o cancelamento ocorreu, encontra a tag com a mensagem de cancelamento <Mensagem>

					if (xmlNFSeRetorno.GetElementsByTagName("Mensagem").Count > 0)
					{
						motivo = xmlNFSeRetorno.GetElementsByTagName("Mensagem")[0].InnerText;
						// A Mensagem turns the status from Cancelada into RetornoAtualizado, and
						// its text becomes Motivo.
						status = SelreNex.Dominio.Enumerados.StatusNFSe.RetornoAtualizado;
					}
				}

				nfse.StatusNFSe = status;
				// An existing Motivo is kept when the reply carried no message.
				if (!string.IsNullOrEmpty(motivo))
					nfse.Motivo = motivo;

				repNFSe.Salva(nfse);
			}

			return status;
		}
	}
}
