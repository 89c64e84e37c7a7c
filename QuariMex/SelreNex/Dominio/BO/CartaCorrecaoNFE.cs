/*
 * Builds, signs and sends a correction-letter event for a stored NFe, records the authority's
 * answer on that NFe, and renders a correction letter to a PDF file on disk.
 * SolicitarCartaCorrecao drives the send path. It reloads the note, has GerarXml build and sign
 * the envEvento batch, and wraps the batch with CriarEnvelopeCartaCorrecao. It then writes request
 * and reply through ProcessadorRegistros and lets ProcessarRetorno copy status code and reason
 * onto the entity before saving it. The print path is separate: GerarImpressaoCartaCorrecao
 * renders a report into memory with GerarCartaCorrecao and hands the bytes to
 * SalvarCartaCorrecaoPDF.
 */
using SelreNex.Dominio.BO;
using LogHelper = LorbeDex.FileLogPelvotia;
using SelreNex.Dominio.Entidades;
using SelreNex.Dominio.Enumerados;
using SelreNex.Dominio.Schemas.v3_10.leiauteCCe_v1_00;
using SelreNex.Dominio.Util;
using Lansazo.Framework.Repositorio;
using Microsoft.Reporting.WinForms;
using QuariMex;
using QuariMex.Danfe;
using QuariMex.Danfe.ModelView;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Xml;

namespace SelreNex.Dominio.BO
{
    public class CartaCorrecaoNFE
    {
        /// <summary>
        /// Repository created per instance by the factory; both SolicitarCartaCorrecao and
        /// ProcessarRetorno persist the entity through it.
        /// </summary>
        private IRepositorio<NFe> repNfe = RepositorioFactory<NFe>.CriarRepositorio();

        public void SolicitarCartaCorrecao(NFe nfEletronica, X509Certificate2 certificado, string correcao, string url, int seqEvento)
        {
            try
            {
                // The note is reloaded by Id, so the event is built from the stored record; the
                // caller's instance is not updated by anything below.
                NFe selreNex = repNfe.Retorna(nfEletronica.Id);
                XmlDocument xmlDoc = this.GerarXml(selreNex, certificado, correcao, seqEvento);
                // The UF code is passed as text because the envelope's cUF element is filled
                // through plain InnerText.
                XmlDocument Soap = this.CriarEnvelopeCartaCorrecao(xmlDoc, selreNex.Ide_CodUFEmitente.ToString());

                // The request envelope is written out before transmission; its returned path
                // reaches the database only through the Salva calls further down, so a failed send
                // leaves it unsaved on the record.
                selreNex.XML_CartaCorrecao = ProcessadorRegistros.SalvarXML(Soap, selreNex, Tipo_Prefixo_Arquivo_NFE.cart_);

                string dsMetodoWebservice = "";
                // Only emitter UF code 26 gets an explicit SOAP method URI; every other UF passes
                // an empty string to TransmitirNFE4.
                if (selreNex.Ide_CodUFEmitente.Equals(26))
                    dsMetodoWebservice = "http://www.portalfiscal.inf.br/nfe/wsdl/NFeRecepcaoEvento4/nfeRecepcaoEvento";

                var transmissao = new Transmissao();
                XmlDocument xmlRetorno = transmissao.TransmitirNFE4(Soap, certificado, url, selreNex.Ide_CodUFEmitente, dsMetodoWebservice, 0);
                selreNex.XML_CartaCorrecao_Ret = ProcessadorRegistros.SalvarXML(xmlRetorno, selreNex, Tipo_Prefixo_Arquivo_NFE.cart_ret_);

                // ProcessarRetorno already saves the entity; the Salva after it runs again, so the
                // request and reply paths and the status fields are stored together.
                ProcessarRetorno(selreNex, xmlRetorno);

                repNfe.Salva(selreNex);
            }
            catch (Exception ex)
            {
                // Frame 0 of a StackTrace built inside this catch is the method running it, so the
                // logged message names this class and SolicitarCartaCorrecao.
                var className = this.GetType().Name;
                var st = new StackTrace();
                var sf = st.GetFrame(0);
                var currentMethodName = sf.GetMethod();

                var msg = string.Format("Erro: {0} - {1}", className, currentMethodName.Name);
                LogHelper.GravarLog(ex, msg);

                throw ex;
            }


        }

        /// <summary>
        /// Wraps a serialized event document in the SOAP template: cUF receives codUF and the event
        /// body replaces the contents of nfeDadosMsg. A template lacking either element is returned
        /// without that step; an empty template string throws before parsing.
        /// </summary>
        public XmlDocument CriarEnvelopeCartaCorrecao(XmlDocument xml, string codUF)
        {
            if (SOAP_Envelopes.SOAP_Request_Evento4_00.Count() == 0) throw new Exception("O envelope SOAP da Carta de Correcao não foi localizado");

            XmlDocument Soap = new XmlDocument();

            Soap.LoadXml(SOAP_Envelopes.SOAP_Request_Evento4_00);

            if (Soap.GetElementsByTagName("cUF").Count > 0)
            {
                XmlNode cUF = Soap.GetElementsByTagName("cUF")[0];
                cUF.InnerText = codUF;
            }

            if (Soap.GetElementsByTagName("nfeDadosMsg").Count > 0)
            {
                XmlNode nfeDadosMsg = Soap.GetElementsByTagName("nfeDadosMsg")[0];
                // The first child of the event document, such as a leading XML declaration, is
                // dropped because a declaration cannot sit inside nfeDadosMsg; this changes the
                // caller's document.
                xml.RemoveChild(xml.FirstChild);

                nfeDadosMsg.InnerXml = xml.InnerXml;
            }

            return Soap;
        }

        /// <summary>
        /// Builds an envEvento batch holding exactly one event with idLote "0", serializes it,
        /// signs infEvento with the certificate and appends the signed node to the evento element.
        /// </summary>
        private XmlDocument GerarXml(NFe selreNex, X509Certificate2 certificado, string correcaoStr, int seqEvento)
        {
            var envEvento = new TEnvEvento();
            envEvento.evento = new TEvento[1];
            envEvento.versao = "1.00";
            envEvento.idLote = "0";

            var evento = new TEvento();
            evento.versao = "1.00";

            envEvento.evento[0] = evento;

            var infEvento = evento.infEvento = new TEventoInfEvento();
            // The Id joins "ID", the same 110110 code used for tpEvento below, the access key and
            // the sequence number left-padded to two digits: seqEvento 3 ends in "03", 12 stays
            // "12", and 100 would add a third digit.
            string infEventoId = string.Format("ID{0}{1}{2}", "110110", selreNex.Ide_ChaveAcessoNFe, seqEvento.ToString().PadLeft(2, '0'));
            infEvento.Id = infEventoId;

            string cOrgao = string.Format("Item{0}", selreNex.Ide_CodUFEmitente);
            // Enum members are found by name as "Item" plus the numeric code, so UF and
            // environment codes must have a matching member; e.g. Ide_Ambiente 2 parses Item2, and
            // an unmatched value makes Enum.Parse throw.
            infEvento.cOrgao = (TCOrgaoIBGE)Enum.Parse(typeof(TCOrgaoIBGE), cOrgao);
            string tpAmb = string.Format("Item{0}", selreNex.Ide_Ambiente);
            infEvento.tpAmb = (TAmb)Enum.Parse(typeof(TAmb), tpAmb);
            infEvento.ItemElementName = ItemChoiceType.CNPJ;
            infEvento.Item = selreNex.Emit_CNPJ;
            infEvento.verEvento = TEventoInfEventoVerEvento.Item100;
            infEvento.chNFe = selreNex.Ide_ChaveAcessoNFe;
            // Local clock time without an offset, followed by the suffix returned by
            // FusoHorarioHelper.RetornaUTC, so both must describe the same zone.
            infEvento.dhEvento = (DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss") + QuariMex.Util.FusoHorarioHelper.RetornaUTC()); //"2010-10-20T08:30:30-03:00";
            infEvento.tpEvento = TEventoInfEventoTpEvento.Item110110;
            infEvento.nSeqEvento = seqEvento.ToString();
            infEvento.verEvento = TEventoInfEventoVerEvento.Item100;

            var detEvento = infEvento.detEvento = new TEventoInfEventoDetEvento();
            detEvento.descEvento = TEventoInfEventoDetEventoDescEvento.CartadeCorrecao;
            detEvento.versao = TEventoInfEventoDetEventoVersao.Item100;
            detEvento.xCorrecao = correcaoStr;
            // xCondUso is a fixed enum value whose text the serializer emits; only xCorrecao
            // carries the caller's text.
            detEvento.xCondUso = TEventoInfEventoDetEventoXCondUso.ACartadeCorrecaoedisciplinadapeloparagrafo1oAdoart7odoConvenioSNde15dedezembrode1970epodeserutilizadapararegularizacaodeerroocorridonaemissaodedocumentofiscaldesdequeoerronaoestejarelacionadocomIasvariaveisquedeterminamovalordoimpostotaiscomobasedecalculoaliquotadiferencadeprecoquantidadevalordaoperacaooudaprestacaoIIacorrecaodedadoscadastraisqueimpliquemudancadoremetenteoudodestinatarioIIIadatadeemissaooudesaida;

            var xml = Serializacao.Serializar<TEnvEvento>(envEvento, "http://www.portalfiscal.inf.br/nfe");
            // The signing call returns a signed infEvento node, which is appended to the first
            // evento element; when no evento element is found the indexer yields null and the node
            // is not attached.
            var infEventoAssinado = AssinarXML.AssinarXmlNfe(xml, "infEvento", certificado);

            XmlNode eventoNode = xml.GetElementsByTagName("evento")[0];

            if (eventoNode != null)
                eventoNode.AppendChild(infEventoAssinado);

            string xmlLoteStr = xml.InnerXml;

            if (xmlLoteStr == string.Empty)
                throw new Exception("Não foi possível gerar o xml");

            return xml;
        }

        /// <summary>
        /// Starts from the first cStat and xMotivo; when a retEvento element exists it switches to
        /// the second cStat and xMotivo in document order, which requires the reply to hold at
        /// least two of each. The chosen code goes to CodMotivo, "code - reason" to Motivo, and the
        /// entity is saved.
        /// </summary>
        private void ProcessarRetorno(NFe selreNex, XmlDocument xmlRetorno)
        {
            string cStatusEvt = string.Empty;
            if (xmlRetorno.GetElementsByTagName("cStat").Count > 0)
                cStatusEvt = xmlRetorno.GetElementsByTagName("cStat")[0].InnerText;

            string xMotivoEvt = string.Empty;
            if (xmlRetorno.GetElementsByTagName("xMotivo").Count > 0)
                xMotivoEvt = xmlRetorno.GetElementsByTagName("xMotivo")[0].InnerText;

            string motivo = string.Format("{0} - {1}", cStatusEvt, xMotivoEvt);

            if (xmlRetorno.GetElementsByTagName("retEvento").Count > 0)
            {
                cStatusEvt = xmlRetorno.GetElementsByTagName("cStat")[1].InnerText;
                xMotivoEvt = xmlRetorno.GetElementsByTagName("xMotivo")[1].InnerText;
                motivo = string.Format("{0} - {1}", cStatusEvt, xMotivoEvt);
            }

            selreNex.CodMotivo = cStatusEvt;
            selreNex.Motivo = motivo;

            repNfe.Salva(selreNex);
        }

        /// <summary>
        /// Returns the full path of the written PDF, or an empty string after logging when no view
        /// model is given.
        /// </summary>
        public string GerarImpressaoCartaCorrecao(MV_Impressao_Carta_Correcao mvCartaCorrecao)
        {
            string strDanfe = string.Empty;
            if (mvCartaCorrecao == null)
            {
                LogHelper.GravarLog("Carta de correção não localizada - CartaCorrecaoNFE.GerarImpressaoCartaCorrecao");
                return string.Empty;
            }

            MemoryStream msDanfe = null;
            msDanfe = GerarCartaCorrecao(mvCartaCorrecao);
            strDanfe = SalvarCartaCorrecaoPDF(msDanfe, mvCartaCorrecao);

            return strDanfe;
        }

        /// <summary>
        /// Renders the CartaCorrecao report layout embedded in Rec_Danfe to PDF bytes, with the
        /// view model as its only data row.
        /// </summary>
        private MemoryStream GerarCartaCorrecao(MV_Impressao_Carta_Correcao mvCartaCorrecao)
        {
            var reportViewer = new ReportViewer
            {
                Visible = true
            };
            try
            {
                var reportLayout = new MemoryStream(Rec_Danfe.CartaCorrecao);
                reportViewer.LocalReport.LoadReportDefinition(reportLayout);

                reportViewer.LocalReport.DataSources.Clear();
                IList<MV_Impressao_Carta_Correcao> parameters = new List<MV_Impressao_Carta_Correcao>();
                parameters.Add(mvCartaCorrecao);
                // The data source name has to match the dataset name defined in the report layout,
                // or the report has nothing to bind.
                reportViewer.LocalReport.DataSources.Add(new ReportDataSource("dts_relatorio", parameters));
                reportViewer.LocalReport.DisplayName = mvCartaCorrecao.ChaveNota + "_" + DateTime.Now.ToString("dd/MM/yyyy");
                reportViewer.LocalReport.Refresh();
                reportViewer.RefreshReport();

                string mimeType = string.Empty;
                string encoding = string.Empty;
                string extension = string.Empty;
                Warning[] warnings = null;
                string[] streams = null;
                // Rendering "PDF" with null device info returns the whole document as one byte
                // array; the out values are not used afterwards.
                var bytesReport =
                    reportViewer.LocalReport.Render(
                        "PDF",
                        null,
                        out mimeType,
                        out encoding,
                        out extension,
                        out streams,
                        out warnings);

                var msCartaCorrecao = new MemoryStream(bytesReport);
                return msCartaCorrecao;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Writes the PDF to &lt;assembly
        /// folder&gt;\XML_NFe\&lt;CNPJ&gt;\&lt;year-month&gt;\&lt;access
        /// key&gt;\carta_correcao_&lt;key&gt;_&lt;ddMMyy_HH_mm_ss&gt;.pdf and returns that path,
        /// creating the folders when missing.
        /// </summary>
        public string SalvarCartaCorrecaoPDF(MemoryStream msCartaCorrecao, MV_Impressao_Carta_Correcao mvCartaCorrecao)
        {
            string diretorioXmlSalvar = Assembly.GetExecutingAssembly().Location;
            diretorioXmlSalvar = Path.GetDirectoryName(diretorioXmlSalvar);

            // The month is padded to two digits, so an emission in March gives "<year>-03" and the
            // folders sort in month order.
            string periodo = string.Format("{0}-{1}", mvCartaCorrecao.DataHoraEmissao.Year, mvCartaCorrecao.DataHoraEmissao.Month.ToString().PadLeft(2, '0'));

            var result = string.Format(@"{0}\{1}\{2}\{3}\{4}", diretorioXmlSalvar, "XML_NFe", mvCartaCorrecao.CnpjEmitente, periodo, mvCartaCorrecao.ChaveNota);

            if (!Directory.Exists(result))
                Directory.CreateDirectory(result);

            var nomeArquivo = string.Format(@"carta_correcao_{0}_{1}.pdf", mvCartaCorrecao.ChaveNota, mvCartaCorrecao.DataHoraEmissao.ToString("ddMMyy_HH_mm_ss"));
            result += "\\";
            result += nomeArquivo;

            // An existing file of that name is deleted first because FileMode.CreateNew throws
            // when the file exists; a second letter with the same emission time replaces the
            // first.
            if (File.Exists(result)) File.Delete(result);

            var pdfBytes = msCartaCorrecao.ToArray();
            FileStream stream = new FileStream(result, FileMode.CreateNew, FileAccess.ReadWrite);
            stream.Write(pdfBytes, 0, pdfBytes.Length);
            stream.Close();
            return result;
        }

    }
}
