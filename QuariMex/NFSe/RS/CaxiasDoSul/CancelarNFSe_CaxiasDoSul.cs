/*
 * Builds, signs and sends a cancellation request for one NFS-e, then records the service's answer
 * on the note. CancelarNFSe drives the flow. GerarXmlCancelamento serializes and signs the
 * request, and SoapHelper wraps it in an envelope for the cancelarNotaFiscal operation. The
 * envelope is saved, posted with the certificate, and handed to ProcessarRetornoCancelamentoNFSe.
 * That method saves the embedded reply and writes protocol, situation and status onto the note,
 * persisting it through the repository field.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using QuariMex.NFSe.SchemasCaxiasDoSul;
using SelreNex.Dominio.BO;
using SelreNex.Dominio;
using SelreNex.Dominio.Util;
using SelreNex.Dominio.Enumerados;
using QuariMex.NFSe.RS.CaxiasDoSul;
using QuariMex.Util;
using Lansazo.Framework.Repositorio;

namespace QuariMex.NFSe.RS.CaxiasDoSul
{
    public class CancelarNFSe_CaxiasDoSul : ICancelaNFSe
    {
        /// <summary>
        /// Repository used by the processing step to persist the note once a reply has been read.
        /// </summary>
        IRepositorio<Entidades.NFSe.GRS_NFSe> repNFSe = RepositorioFactory<Entidades.NFSe.GRS_NFSe>.CriarRepositorio();

        #region ICancelaNFSe Members

        public SelreNex.Dominio.Enumerados.StatusNFSe CancelarNFSe(Entidades.NFSe.GRS_NFSe nfse, X509Certificate2 certificado)
        {

            XmlDocument xml = GerarXmlCancelamento(nfse, certificado);                        
            XmlDocument xmlCompleto = SoapHelper.CriarEnvelope(xml, "cancelarNotaFiscal", nfse.Prest_Cod_Ibge_Cidade.Value);
            int idCidade = nfse.Prest_Cod_Ibge_Cidade == null ? 0 : nfse.Prest_Cod_Ibge_Cidade.Value;
            // Ambiente is stored as a number and compared with the integer value of Producao; any
            // other value, including an unset one, selects Homologacao.
            Tipo_AmbienteNFe ambiente = nfse.Ambiente == Tipo_AmbienteNFe.Producao.GetHashCode() ? Tipo_AmbienteNFe.Producao : Tipo_AmbienteNFe.Homologacao;
            string url = NFSe_WebServices.Retorna_URLEnvioLoteNFSe(idCidade, ambiente);
            // The envelope is saved with the can_ prefix before sending, so a copy exists even if
            // the transmission throws.
            ProcessadorRegistros.SalvarXMLNFSe(xmlCompleto, nfse, Tipo_Prefixo_Arquivo_NFSe.can_);

            Transmissao transmissao = new Transmissao();
            XmlDocument xmlRetorno = transmissao.TransmitirNFSe(xmlCompleto, certificado, url, null, "application/soap+xml; charset=utf-8");
            SelreNex.Dominio.Enumerados.StatusNFSe retorno = this.ProcessarRetornoCancelamentoNFSe(xmlRetorno, nfse);

            return retorno;
        }

        public XmlDocument GerarXmlCancelamento(Entidades.NFSe.GRS_NFSe nfse, X509Certificate2 certificado)
        {
            pedCancelaNFSe pedCancelaNFSe = new pedCancelaNFSe();
            
            pedCancelaNFSe.versao = "1.0";
            pedCancelaNFSe.CNPJ = nfse.Prest_Cnpj;
            pedCancelaNFSe.chvAcessoNFSe = nfse.Chave_Documento_Fiscal;
            // Fixed reason code sent with every cancellation; callers have no way to pass another
            // one.
            pedCancelaNFSe.motivo = "2";

            //Tenta serializar apara XML
            XmlDocument xmlDocumentoFiscal = Serializacao.Serializar<pedCancelaNFSe>(pedCancelaNFSe, "http://www.portalfiscal.inf.br/nfe");
            // The signature is built from the already serialized document and only then appended
            // as the last child of pedCancelaNFSe; if that element is not found the document is
            // returned without it.
            XmlElement xmlAssinado = AssinarXML.AssinarXmlNFSe(xmlDocumentoFiscal, "pedCancelaNFSe", certificado);
            XmlNode nodeNFSe = xmlDocumentoFiscal.GetElementsByTagName("pedCancelaNFSe")[0];
            if (nodeNFSe != null)
            {
                nodeNFSe.AppendChild(xmlAssinado);
            }
            return xmlDocumentoFiscal;
        }

        public SelreNex.Dominio.Enumerados.StatusNFSe ProcessarRetornoCancelamentoNFSe(XmlDocument xmlRetorno, Entidades.NFSe.GRS_NFSe nfse)
        {
            SelreNex.Dominio.Enumerados.StatusNFSe statusRetorno = SelreNex.Dominio.Enumerados.StatusNFSe.Aguardando;

            // A reply without a return element leaves the note unchanged and the method returns
            // Aguardando.
            if (xmlRetorno.GetElementsByTagName("return").Count > 0)
            {
                // The service sends its result as XML text inside return, so it is parsed into a
                // second document; XmlResolver is null so no external resources are fetched while
                // loading.
                string strRetorno = xmlRetorno.GetElementsByTagName("return")[0].InnerText;
                XmlDocument xmlRetornoNFSe = new XmlDocument();
                xmlRetornoNFSe.XmlResolver = null;
                xmlRetornoNFSe.LoadXml(strRetorno);
                ProcessadorRegistros.SalvarXMLNFSe(xmlRetornoNFSe, nfse, Tipo_Prefixo_Arquivo_NFSe.can_ret_);

                string status = string.Empty;
                if (xmlRetornoNFSe.GetElementsByTagName("sit").Count > 0)
                    status = xmlRetornoNFSe.GetElementsByTagName("sit")[0].InnerText;
                string nProt = string.Empty;
                if (xmlRetornoNFSe.GetElementsByTagName("nProt").Count > 0)
                    nProt = xmlRetornoNFSe.GetElementsByTagName("nProt")[0].InnerText;

                // Only sit equal to "100" keeps Cancelada; any other value, including a missing
                // sit (empty string), turns the result into RetornoAtualizado with the first mot
                // text as reason.
                statusRetorno = SelreNex.Dominio.Enumerados.StatusNFSe.Cancelada;
                string motivo = string.Empty;

                if (!status.Equals("100"))
                {
                    if (xmlRetornoNFSe.GetElementsByTagName("mot").Count > 0)
                        motivo = xmlRetornoNFSe.GetElementsByTagName("mot")[0].InnerText;
                    statusRetorno = SelreNex.Dominio.Enumerados.StatusNFSe.RetornoAtualizado;
                }
                nfse.Numero_Protocolo = nProt;
                nfse.Situacao = status;
                nfse.StatusNFSe = statusRetorno;
                // Motivo is overwritten only when the reply carries a reason, so an accepted
                // cancellation keeps whatever reason the note already had.
                if (!string.IsNullOrEmpty(motivo))
                    nfse.Motivo = motivo;

                repNFSe.Salva(nfse);

            }

            return statusRetorno;
        }
        #endregion

    }
}
