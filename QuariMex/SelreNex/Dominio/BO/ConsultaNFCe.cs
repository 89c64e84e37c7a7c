/*
 * Asks the authority for the current status of an NFCe by access key and applies the answer to the
 * given entity: situation, protocol, authorization time and, for accepted notes, the distribution
 * step. ConsultaSituacaoNFCe runs GerarXml and CriarEnvelopeConsultaSituacao, writes request and
 * reply through ProcessadorRegistros, transmits with TransmitirNFE4 and hands the reply to
 * ProcessarRetorno, which performs the only Salva. The caller's object is used as given, without
 * reloading it from the repository.
 */
using SelreNex.Dominio.Entidades;
using LogHelper = LorbeDex.FileLogPelvotia;
using SelreNex.Dominio.Enumerados;
using SelreNex.Dominio.Util;
using Lansazo.Framework.Repositorio;
using QuariMex;
using QuariMex.Schemas.v4.consSitNFe_v4;
using System;
using System.Diagnostics;
using System.Security.Cryptography.X509Certificates;
using System.Xml;

namespace SelreNex.Dominio.BO
{
    public class ConsultaNFCe
    {
        private IRepositorio<NFe> repNfe = RepositorioFactory<NFe>.CriarRepositorio();

        public void ConsultaSituacaoNFCe(NFe selreNex, X509Certificate2 certificado, string url)
        {
            try
            {
                string codUF = string.Empty;
                // GerarXml also returns the emitter UF code through its out parameter, and throws
                // before building anything when url is an empty string.
                XmlDocument xmlDoc = this.GerarXml(selreNex, url, out codUF);

                XmlDocument Soap = this.CriarEnvelopeConsultaSituacao(xmlDoc, codUF);

                selreNex.XML_ConsultaSituacao = ProcessadorRegistros.SalvarXML(Soap, selreNex, Tipo_Prefixo_Arquivo_NFE.con_);

                Transmissao transmissao = new Transmissao();
                // An empty SOAP method URI is passed here for every UF.
                XmlDocument xmlRetorno = transmissao.TransmitirNFE4(Soap, certificado, url, selreNex.Ide_CodUFEmitente, "", 0);
                selreNex.XML_ConsultaSituacao_Ret = ProcessadorRegistros.SalvarXML(xmlRetorno, selreNex, Tipo_Prefixo_Arquivo_NFE.con_ret_);

                ProcessarRetorno(selreNex, xmlRetorno);
            }
            catch (Exception ex)
            {
                // Frame 0 is the method running this catch, so the log line names this class and
                // ConsultaSituacaoNFCe.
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
        /// Every status field on the entity is overwritten from the reply, so absent elements store
        /// empty strings or null; e.g. Protocolo becomes null when no protNFe is returned.
        /// </summary>
        private void ProcessarRetorno(NFe selreNex, XmlDocument xmlRetorno)
        {
            string cStatus = string.Empty;
            if (xmlRetorno.GetElementsByTagName("cStat").Count > 0)
                cStatus = xmlRetorno.GetElementsByTagName("cStat")[0].InnerText;

            int situacao = 3; //NFE_Situacao.NotaRejeitada;
            if (cStatus.Equals("100"))
                situacao = 2; //NFE_Situacao.NotaAprovada;

            string xMotivo = string.Empty;
            if (xmlRetorno.GetElementsByTagName("xMotivo").Count > 0)
                xMotivo = xmlRetorno.GetElementsByTagName("xMotivo")[0].InnerText;

            string xMsg = string.Empty;
            if (xmlRetorno.GetElementsByTagName("xMsg").Count > 0)
                xMsg = xmlRetorno.GetElementsByTagName("xMsg")[0].InnerText;

            string protocolo = null;
            string DataHoraEnvio = null;
            if (xmlRetorno.GetElementsByTagName("protNFe").Count > 0)
            {
                XmlElement protNFe = (XmlElement)xmlRetorno.GetElementsByTagName("protNFe")[0];
                if (protNFe.GetElementsByTagName("nProt").Count > 0)
                    protocolo = protNFe.GetElementsByTagName("nProt")[0].InnerText;

                if (protNFe.GetElementsByTagName("dhRecbto").Count > 0)
                    DataHoraEnvio = protNFe.GetElementsByTagName("dhRecbto")[0].InnerText;
            }

            // Code "150" counts as approved only when protNFe carried an nProt; "150" without one
            // keeps situation 3.
            if (cStatus.Equals("150") && !string.IsNullOrEmpty(protocolo))
                situacao = 2; //NFE_Situacao.NotaAprovada;

            string motivo = string.Format("{0} - {1}", cStatus, xMotivo);

            selreNex.Protocolo = protocolo;
            selreNex.Situacao = situacao;
            selreNex.Motivo = motivo;
            selreNex.CodMotivo = cStatus;
            selreNex.Info_Fisco = xMsg;

            DateTime dtRetorno;
            // dhRecbto is parsed with DateTime.TryParse; when it is missing or unparsable the
            // current local time is stored instead.
            var dataHoraAutorizacao = DateTime.TryParse(DataHoraEnvio, out dtRetorno) ? dtRetorno : DateTime.Now;
            selreNex.DataHoraAutorizacao = dataHoraAutorizacao;

            // Distribution runs for "100", "101" and "150" with a protocol, using the repository's
            // session; "101" therefore reaches distribution while situation stays 3.
            if (cStatus == "100" || cStatus == "101" || (cStatus == "150" && !string.IsNullOrEmpty(protocolo)))
            {
                var _distribuicao = new DitribuicaoNFE(repNfe.RepositorioSession);
                _distribuicao.ProcessarDocumentoParaDistribuicao(selreNex, "");
            }

            // This single save persists the XML paths set by the caller together with the status
            // fields written above.
            repNfe.Salva(selreNex);
        }

        /// <summary>
        /// Wraps the serialized request in the SOAP template, setting cUF and versaoDados to "3.10"
        /// and moving the body into nfeDadosMsg; any of those elements missing from the template is
        /// skipped.
        /// </summary>
        public XmlDocument CriarEnvelopeConsultaSituacao(XmlDocument xml, string codUF)
        {

            XmlDocument Soap = new XmlDocument();

            Soap.LoadXml(SOAP_Envelopes.SOAP_Request_ConsultaSituacaoNFe_4_00);

            if (Soap.GetElementsByTagName("cUF").Count > 0)
            {
                XmlNode cUF = Soap.GetElementsByTagName("cUF")[0];
                cUF.InnerText = codUF;
            }

            if (Soap.GetElementsByTagName("versaoDados").Count > 0)
            {
                XmlNode versaoDados = Soap.GetElementsByTagName("versaoDados")[0];
                versaoDados.InnerText = "3.10";
            }

            if (Soap.GetElementsByTagName("nfeDadosMsg").Count > 0)
            {
                XmlNode nfeDadosMsg = Soap.GetElementsByTagName("nfeDadosMsg")[0];
                // Drops the request document's first child, such as an XML declaration, before
                // copying its markup; the caller's document is changed.
                xml.RemoveChild(xml.FirstChild);

                nfeDadosMsg.InnerXml = xml.InnerXml;
            }

            return Soap;
        }

        /// <summary>
        /// Serializes a TConsSitNFe CONSULTAR request for the note's access key and environment;
        /// codUF is assigned before the url check so the out parameter has a value on every normal
        /// return.
        /// </summary>
        private XmlDocument GerarXml(NFe selreNex, string url, out string codUF)
        {
            codUF = string.Empty;
            // Only an empty string is rejected here; a null url passes this check.
            if (url == "")
            {
                throw new Exception("Não foi configurada a URL do webservice de retorno da recepção dos lotes.");
            }

            TConsSitNFe consulta = new TConsSitNFe();
            // The environment member is found by name, e.g. Ide_Ambiente 1 parses Item1; an
            // unmatched value makes Enum.Parse throw.
            string ambiente = string.Format("Item{0}", selreNex.Ide_Ambiente);
            consulta.tpAmb = (TAmb)Enum.Parse(typeof(TAmb), ambiente);
            consulta.xServ = TConsSitNFeXServ.CONSULTAR;
            consulta.versao = TVerConsSitNFe.Item400;
            consulta.chNFe = selreNex.Ide_ChaveAcessoNFe;
            codUF = selreNex.Ide_CodUFEmitente.ToString();

            var xml = Serializacao.Serializar<TConsSitNFe>(consulta, "http://www.portalfiscal.inf.br/nfe");

            if (xml.InnerXml == string.Empty)
                throw new Exception("Não foi possível gerar o xml");

            return xml;
        }
    }
}
