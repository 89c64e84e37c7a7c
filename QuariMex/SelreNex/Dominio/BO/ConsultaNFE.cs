/*
 * Queries the authority for an NFe's status by access key and stores the request, reply, protocol
 * and reason on the stored record. ConsultaSituacaoNFE reloads the note by Id, builds the request
 * with GerarXml and wraps it with CriarEnvelopeConsultaSituacao. It writes both XML documents,
 * transmits, saves the entity, and then lets ProcessarRetorno copy the reply fields and save
 * again. It leaves situation and authorization time untouched and starts no distribution.
 */
using SelreNex.Dominio.Entidades;
using LogHelper = LorbeDex.FileLogPelvotia;
using SelreNex.Dominio.Enumerados;
using SelreNex.Dominio.Util;
using Lansazo.Framework.Repositorio;
using QuariMex;
using System;
using System.Diagnostics;
using System.Security.Cryptography.X509Certificates;
using System.Xml;

namespace SelreNex.Dominio.BO
{
    public class ConsultaNFE
    {
        private IRepositorio<NFe> repNfe = RepositorioFactory<NFe>.CriarRepositorio();

        public void ConsultaSituacaoNFE(NFe selreNex, X509Certificate2 certificado, string url)
        {
            try
            {
                // All work is done on the freshly loaded copy; the caller's selreNex supplies only
                // the Id and the UF code handed to the transmitter.
                NFe selreNex2 = repNfe.Retorna(selreNex.Id);

                XmlDocument xmlDoc = this.GerarXml(selreNex2);

                XmlDocument Soap = this.CriarEnvelopeConsultaSituacao(xmlDoc, selreNex2.Ide_CodUFEmitente.ToString());

                selreNex2.XML_ConsultaSituacao = ProcessadorRegistros.SalvarXML(Soap, selreNex2, Tipo_Prefixo_Arquivo_NFE.con_);

                string dsMetodoWebservice = "";
                // Only emitter UF code 26 gets an explicit SOAP method URI; any other UF passes an
                // empty string.
                if (selreNex2.Ide_CodUFEmitente.Equals(26))
                    dsMetodoWebservice = "http://www.portalfiscal.inf.br/nfe/wsdl/NFeConsultaProtocolo4/nfeConsultaNF";

                var transmissao = new Transmissao();
                XmlDocument xmlRetorno = transmissao.TransmitirNFE4(Soap, certificado, url, selreNex.Ide_CodUFEmitente, dsMetodoWebservice, 0);
                selreNex2.XML_ConsultaSituacao_Ret = ProcessadorRegistros.SalvarXML(xmlRetorno, selreNex2, Tipo_Prefixo_Arquivo_NFE.con_ret_);

                // Saving before ProcessarRetorno keeps the request and reply paths stored even
                // when reading the reply throws.
                repNfe.Salva(selreNex2);

                ProcessarRetorno(selreNex2, xmlRetorno);
            }
            catch (Exception ex)
            {
                var className = this.GetType().Name;
                var st = new StackTrace();
                var sf = st.GetFrame(0);
                var currentMethodName = sf.GetMethod();

                // Frame 0 is the method running this catch, so the log line names this class and
                // ConsultaSituacaoNFE.
                var msg = string.Format("Erro: {0} - {1}", className, currentMethodName.Name);
                LogHelper.GravarLog(ex, msg);

                throw ex;
            }
        }

        /// <summary>
        /// cStat and xMotivo come from their first occurrence anywhere in the reply, while nProt
        /// and xMsg are read only inside the first protNFe; without a protNFe both become null and
        /// replace earlier values on the entity.
        /// </summary>
        private void ProcessarRetorno(NFe selreNex, XmlDocument xmlRetorno)
        {
            string cStatus = string.Empty;
            if (xmlRetorno.GetElementsByTagName("cStat").Count > 0)
                cStatus = xmlRetorno.GetElementsByTagName("cStat")[0].InnerText;

            string xMotivo = string.Empty;
            if (xmlRetorno.GetElementsByTagName("xMotivo").Count > 0)
                xMotivo = xmlRetorno.GetElementsByTagName("xMotivo")[0].InnerText;

            string protocolo = null;
            string xMsg = null;
            if (xmlRetorno.GetElementsByTagName("protNFe").Count > 0)
            {
                XmlElement protNFe = (XmlElement)xmlRetorno.GetElementsByTagName("protNFe")[0];
                if (protNFe.GetElementsByTagName("nProt").Count > 0)
                    protocolo = protNFe.GetElementsByTagName("nProt")[0].InnerText;

                if (protNFe.GetElementsByTagName("xMsg").Count > 0)
                    xMsg = protNFe.GetElementsByTagName("xMsg")[0].InnerText;
            }

            // Motivo is stored as "code - reason"; with no cStat or xMotivo in the reply it
            // becomes " - ".
            string motivo = string.Format("{0} - {1}", cStatus, xMotivo);
            selreNex.Protocolo = protocolo;
            selreNex.Motivo = motivo;
            selreNex.CodMotivo = cStatus;
            selreNex.Info_Fisco = xMsg;

            repNfe.Salva(selreNex);
        }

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
                // versaoDados is set to "4.00", matching the Item400 version GerarXml puts on the
                // request.
                versaoDados.InnerText = "4.00";
            }

            if (Soap.GetElementsByTagName("nfeDadosMsg").Count > 0)
            {
                XmlNode nfeDadosMsg = Soap.GetElementsByTagName("nfeDadosMsg")[0];
                // Drops the request document's first child, such as an XML declaration, so the
                // body can be placed inside nfeDadosMsg; the caller's document is changed.
                xml.RemoveChild(xml.FirstChild);

                nfeDadosMsg.InnerXml = xml.InnerXml;
            }

            return Soap;
        }

        /// <summary>
        /// Serializes a TConsSitNFe CONSULTAR request from the note's access key and environment,
        /// throwing when serialization yields empty markup; unlike the NFCe version it takes no url
        /// and returns no UF code.
        /// </summary>
        private XmlDocument GerarXml(NFe selreNex)
        {
            QuariMex.Schemas.v4.consSitNFe_v4.TConsSitNFe consulta = new QuariMex.Schemas.v4.consSitNFe_v4.TConsSitNFe();
            string ambiente = string.Format("Item{0}", selreNex.Ide_Ambiente);
            // The environment member is found by name as "Item" plus Ide_Ambiente; a value with no
            // such member makes Enum.Parse throw.
            consulta.tpAmb = (QuariMex.Schemas.v4.consSitNFe_v4.TAmb)Enum.Parse(typeof(QuariMex.Schemas.v4.consSitNFe_v4.TAmb), ambiente);
            consulta.xServ = QuariMex.Schemas.v4.consSitNFe_v4.TConsSitNFeXServ.CONSULTAR;
            consulta.versao = QuariMex.Schemas.v4.consSitNFe_v4.TVerConsSitNFe.Item400;
            consulta.chNFe = selreNex.Ide_ChaveAcessoNFe;

            var xml = Serializacao.Serializar<QuariMex.Schemas.v4.consSitNFe_v4.TConsSitNFe>(consulta, "http://www.portalfiscal.inf.br/nfe");

            if (xml.InnerXml == string.Empty)
                throw new Exception("Não foi possível gerar o xml");

            return xml;
        }
    }
}
