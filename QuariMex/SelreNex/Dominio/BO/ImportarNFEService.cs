/*
 * Cancels an issued NF-e by building and signing a cancellation event, wrapping it in a SOAP
 * envelope, sending it, and recording the reply on the note. SolicitarCancelamento drives the
 * flow. It reloads the note, gets the signed event and the UF code from GerarXml, and wraps the
 * event with CriarEnvelopeCancelamento. It then sends the envelope through Mfe when UF is 23 and
 * the model is 65, or through Transmissao in every other case. Last, ProcessarRetorno reads the
 * status and reason and saves the note. The repository field is the only shared state, and the
 * note is saved only at that final step.
 */
using System;
using LogHelper = LorbeDex.FileLogPelvotia;
using System.Linq;
using SelreNex.Dominio.Entidades;
using SelreNex.Dominio.Util;
using SelreNex.Dominio.Enumerados;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using QuariMex;
using BarcodeLib;
using System.Drawing.Imaging;
using Lansazo.Framework.Repositorio;
using QuariMex.Entidades;
using QuariMex.BO;
using QuariMex.BO.SAT;
using System.Diagnostics;
using QuariMex.Util;

namespace SelreNex.Dominio.BO
{
    public class CancelamentoNFE
    {
        /// <summary>
        /// One repository per instance, used both to reload the note and to save it in
        /// ProcessarRetorno.
        /// </summary>
        IRepositorio<NFe> repNfe = RepositorioFactory<NFe>.CriarRepositorio();
        public void SolicitarCancelamento(
                                          NFe selreNex,
                                          string justificativa,
                                          X509Certificate2 certificado,
                                          string url)
        {

            // Only the Id of the argument is used; every other value comes from the reloaded
            // entity.
            NFe nfe = repNfe.Retorna(selreNex.Id);

            XmlDocument xmlRetorno = new XmlDocument();
            try
            {
                string res = String.Empty;
                // res receives the emitter UF code as text, for example 23 becomes "23", and
                // CriarEnvelopeCancelamento compares it against string literals.
                XmlDocument xml = this.GerarXml(nfe, justificativa, certificado, url, out res);

                // criar o envelope manualmente, pois o XMl de cancelimento com x509data não passa na validaçai quando gerado pela função CriarEnvelope
                // E o xml da NFe sem a tag X509data não pode ser utilizado, pois a assinatura deve ser validada 
                XmlDocument xEnvelope = CriarEnvelopeCancelamento(xml, res, nfe.Ide_ModeloDocumento);

                // This test and the one further down are exact complements, so exactly one sender
                // runs and xmlRetorno is always reassigned.
                if (nfe.Ide_CodUFEmitente.Equals(23) && nfe.Ide_ModeloDocumento == "65")
                {
                    Mfe mfe = new Mfe();
                    xmlRetorno = mfe.CancelarNfceIntegrador(xEnvelope,nfe);
                }

                // The envelope is stored on the note before transmission. If sending throws, the
                // catch rethrows before ProcessarRetorno, so this class never saves that
                // assignment.
                nfe.XML_Cancelamento = ProcessadorRegistros.SalvarXML(xEnvelope, nfe, Tipo_Prefixo_Arquivo_NFE.can_);

                var servico = "";
                // The service value stays empty for every other UF and is passed to TransmitirNFE4
                // as is.
                if (nfe.Ide_CodUFEmitente.Equals(26))
                    servico = "http://www.portalfiscal.inf.br/nfe/wsdl/NFeRecepcaoEvento4/nfeRecepcaoEvento";

                if (!nfe.Ide_CodUFEmitente.Equals(23) || (nfe.Ide_CodUFEmitente.Equals(23) && nfe.Ide_ModeloDocumento != "65"))
                {
                    Transmissao transmissao = new Transmissao();

                    xmlRetorno = transmissao.TransmitirNFE4(xEnvelope, certificado, url, nfe.Ide_CodUFEmitente, servico, 0);
                }

                nfe.XML_Cancelamento_Ret = ProcessadorRegistros.SalvarXML(xmlRetorno, nfe, Tipo_Prefixo_Arquivo_NFE.can_ret_);
                this.ProcessarRetorno(nfe, xmlRetorno);
            }
            catch (Exception ex)
            {
                string namespaceName = this.GetType().Name;
                StackTrace stackTrace = new StackTrace();
                // Frame 0 of a trace taken here is this method itself, so the log label reads
                // "Erro: CancelamentoNFE - SolicitarCancelamento".
                StackFrame sf = stackTrace.GetFrame(0);
                System.Reflection.MethodBase methodBase = sf.GetMethod();
                string nomeClasseMetodo = string.Format("Erro: {0} - {1}", namespaceName, methodBase.Name);
                LogHelper.GravarLog(ex, nomeClasseMetodo);
                throw ex;
            }
        }

        public void ProcessarRetorno(NFe nfe, XmlDocument xmlRetorno)
        {
            string motivo = "Retorno do cancelamento não processado.";
            string cStat = String.Empty;

            XmlDocument xmlTmp = new XmlDocument();
            // When the reply has no infEvento, cStat stays empty, the default message is kept, and
            // the note is still saved.
            int totalRetorno = xmlRetorno.GetElementsByTagName("infEvento").Count;

            if (totalRetorno > 0)
            {
                // Loading the first infEvento into its own document limits the cStat and xMotivo
                // lookups to that event. A cStat elsewhere in the reply is not picked up.
                xmlTmp.LoadXml(xmlRetorno.GetElementsByTagName("infEvento")[0].OuterXml);
                if (xmlTmp.GetElementsByTagName("cStat").Count > 0)
                    cStat = xmlTmp.GetElementsByTagName("cStat")[0].InnerText;

                string xMotivo = String.Empty;
                if (xmlTmp.GetElementsByTagName("xMotivo").Count > 0)
                    xMotivo = xmlTmp.GetElementsByTagName("xMotivo")[0].InnerText;

                // For example, cStat "135" with xMotivo "abc" gives "135 - abc". A missing xMotivo
                // still leaves the trailing " - ".
                motivo = String.Format("{0} - {1}", cStat, xMotivo);
            }

            nfe.Motivo = motivo;
            nfe.CodMotivo = cStat;

            repNfe.Salva(nfe);
        }

        public XmlDocument CriarEnvelopeCancelamento(XmlDocument xml, string codUF, string modelo)
        {
            // Count() on the template string is zero only when it is empty. The check applies even
            // when the integrator template is chosen below.
            if (QuariMex.SOAP_Envelopes.SOAP_Request_Evento4_00.Count() == 0)
                throw new Exception("O envelope SOAP do Cancelamento NF-e de envio não foi localizado");
     

            XmlDocument xEnvelope = new XmlDocument();
            if (codUF.Equals("23") && modelo.Equals("65"))
                xEnvelope.LoadXml(QuariMex.SOAP_Envelopes.SOAP_Cancelamento_Integrador);
            else
                xEnvelope.LoadXml(QuariMex.SOAP_Envelopes.SOAP_Request_Evento4_00);

            if (codUF.Equals("23") && modelo.Equals("65"))
            {
                if (xEnvelope.GetElementsByTagName("envEvento").Count > 0)
                {
                    XmlNode codigoValorNode = xEnvelope.GetElementsByTagName("envEvento")[0];
                    // Removes the first child of the caller's document and copies only its inner
                    // markup, so the xml argument is changed by this call.
                    xml.RemoveChild(xml.FirstChild);
                    codigoValorNode.InnerXml = xml.InnerXml;
                }

                // The inserted content is itself an envEvento, which leaves one nested inside the
                // template's own. Dropping the template's opening tag and merging the doubled
                // closing tag keeps only the inserted element, and the result is reparsed.
                var xmlString = xEnvelope.InnerXml.ToString().Replace(@"<envEvento versao=""1.00"">", "");
                xmlString = xmlString.Replace(@"</envEvento></envEvento>", "</envEvento>");

                xEnvelope = new XmlDocument();
                xEnvelope.LoadXml(xmlString);

            }
            else
            {
                if (xEnvelope.GetElementsByTagName("nfeDadosMsg").Count > 0)
                {
                    XmlNode codigoValorNode = xEnvelope.GetElementsByTagName("nfeDadosMsg")[0];
                    xml.RemoveChild(xml.FirstChild);
                    codigoValorNode.InnerXml = xml.InnerXml;
                }
            }

            return xEnvelope;
        }

        /// <summary>
        /// Gera o XML assinado do evento de cancelamento da NF-e
        /// </summary>
        private XmlDocument GerarXml(NFe selreNex, string justificativa, X509Certificate2 certificado, string url, out string codUF)
        {
            // codUF is set before the URL check so the out parameter is assigned on every path.
            // Only an empty string is rejected here.
            codUF = String.Empty;

            if (url == "")
            {
                throw new Exception("Não foi configurada a URL do webservice de retorno da recepção dos lotes.");
            }

            SelreNex.Dominio.Schemas.v3_10.leiauteCancNFe_v2_00.TEnvEvento evento = new SelreNex.Dominio.Schemas.v3_10.leiauteCancNFe_v2_00.TEnvEvento();
            evento.evento = new SelreNex.Dominio.Schemas.v3_10.leiauteCancNFe_v2_00.TEvento[1];
            evento.idLote = "0";
            evento.versao = "1.00";
            SelreNex.Dominio.Schemas.v3_10.leiauteCancNFe_v2_00.TEvento e = new SelreNex.Dominio.Schemas.v3_10.leiauteCancNFe_v2_00.TEvento();
            e.versao = "1.00";
            evento.evento[0] = e;
            SelreNex.Dominio.Schemas.v3_10.leiauteCancNFe_v2_00.TEventoInfEvento infEvento = e.infEvento = new SelreNex.Dominio.Schemas.v3_10.leiauteCancNFe_v2_00.TEventoInfEvento();
            String chNFe = selreNex.Ide_ChaveAcessoNFe;
            // The event type 110111 and the suffix 01 match tpEvento and nSeqEvento "1" below. A
            // 44-digit key gives a 54-character Id.
            String Id = String.Format("ID{0}{1}{2}", "110111", chNFe, "01");

            infEvento.Id = Id;

            codUF = selreNex.Ide_CodUFEmitente.ToString();

            String item = String.Format("Item{0}", selreNex.Ide_CodUFEmitente);
            // The UF code is matched to an enum member by name, so 23 parses as "Item23". A code
            // with no matching member makes Enum.Parse throw.
            infEvento.cOrgao = (SelreNex.Dominio.Schemas.v3_10.leiauteCancNFe_v2_00.TCOrgaoIBGE)Enum.Parse(typeof(SelreNex.Dominio.Schemas.v3_10.leiauteCancNFe_v2_00.TCOrgaoIBGE), item);

            String item1 = String.Format("Item{0}", selreNex.Ide_Ambiente);
            infEvento.tpAmb = (SelreNex.Dominio.Schemas.v3_10.leiauteCancNFe_v2_00.TAmb)Enum.Parse(typeof(SelreNex.Dominio.Schemas.v3_10.leiauteCancNFe_v2_00.TAmb), item1);

            infEvento.ItemElementName = SelreNex.Dominio.Schemas.v3_10.leiauteCancNFe_v2_00.ItemChoiceType.CNPJ;
            infEvento.Item = selreNex.Emit_CNPJ;
            infEvento.chNFe = chNFe;

            // Local time without fractional seconds, followed by whatever suffix
            // FusoHorarioHelper.RetornaUTC returns.
            infEvento.dhEvento = String.Format("{0}{1}", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss"), FusoHorarioHelper.RetornaUTC());

            infEvento.tpEvento = SelreNex.Dominio.Schemas.v3_10.leiauteCancNFe_v2_00.TEventoInfEventoTpEvento.Item110111;
            infEvento.nSeqEvento = "1";
            infEvento.verEvento = SelreNex.Dominio.Schemas.v3_10.leiauteCancNFe_v2_00.TEventoInfEventoVerEvento.Item100;

            SelreNex.Dominio.Schemas.v3_10.leiauteCancNFe_v2_00.TEventoInfEventoDetEvento det = infEvento.detEvento = new SelreNex.Dominio.Schemas.v3_10.leiauteCancNFe_v2_00.TEventoInfEventoDetEvento();
            det.descEvento = SelreNex.Dominio.Schemas.v3_10.leiauteCancNFe_v2_00.TEventoInfEventoDetEventoDescEvento.Cancelamento;
            det.nProt = selreNex.Protocolo;

            // Caracteres especiais são removidos, pois a rotina de contingência retorna erro quando o xml os contém
            justificativa = Texto.RemoverCaracteresEspeciais(justificativa);
            justificativa = justificativa.Trim();
            // If nothing is left after cleaning and trimming, the text falls back to "Cancelamento
            // da NFe " plus the access key.
            if (string.IsNullOrEmpty(justificativa))
                justificativa = string.Format("Cancelamento da NFe {0}", chNFe);
            det.xJust = justificativa;

            XmlDocument xml = Serializacao.Serializar<SelreNex.Dominio.Schemas.v3_10.leiauteCancNFe_v2_00.TEnvEvento>(evento, "http://www.portalfiscal.inf.br/nfe");

            // The signature covers the infEvento element. It is appended to the first evento node,
            // and if no evento node exists the document is returned unsigned.
            XmlElement xmlAssinado = AssinarXML.AssinarXmlNfe(xml, "infEvento", certificado);

            XmlNode n = xml.GetElementsByTagName("evento")[0];
            if (n != null) n.AppendChild(xmlAssinado);

            var texto = xml.InnerXml;

            if (texto == String.Empty) throw new Exception("Não foi possível gerar o xml");

            return xml;
        }


    }
}
