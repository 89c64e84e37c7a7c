/*
 * Requests the NF-e service status from a state web service and reports the status code and
 * message through out parameters. Consultar runs GerarXml, CriarEnvelopeConsultaStatus, the
 * transmission and ProcessarRetorno in that order, and saves the request and reply through
 * ProcessadorRegistros. An exception anywhere in that chain is logged and reported as code 999
 * with its message instead of being thrown.
 */
using System;
using LogHelper = LorbeDex.FileLogPelvotia;
using System.Xml;

using SelreNex.Dominio.Schemas.v2.leiauteConsStatServ_v2_00;
using SelreNex.Dominio.Util;
using System.Security.Cryptography.X509Certificates;

namespace SelreNex.Dominio.BO
{
    public class ConsultaStatusServico
    {
        /// <summary>
        /// Both out values are assigned on every path: by ProcessarRetorno on success, or in the
        /// catch block.
        /// </summary>
        public void Consultar(X509Certificate2 certificado, string codUf, short ambiente, string url, int timeout, out int codStatus, out string motivo)
        {

            try
            {
                XmlDocument xmlNFe = this.GerarXml(codUf, ambiente);

                XmlDocument envelope = CriarEnvelopeConsultaStatus(xmlNFe, codUf);

                ProcessadorRegistros.SalvarXML(envelope, "consultaServico");

                string actionWS = "";
                // codUf is compared as the string "26", so a value written as "026" gets no SOAP
                // action even though it parses to the same number below.
                if (codUf.Equals("26"))
                    actionWS = "http://www.portalfiscal.inf.br/nfe/wsdl/NFeStatusServico4/nfeStatusServicoNF";
                Transmissao transmissao = new Transmissao();
                // int.Parse throws on a non-numeric codUf, and the catch turns that into code 999.
                XmlDocument xmlRetorno = transmissao.TransmitirNFE4(envelope, certificado, url, int.Parse(codUf), actionWS, timeout);
                ProcessadorRegistros.SalvarXML(xmlRetorno, "consultaServico_ret");
                this.ProcessarRetorno(xmlRetorno, out codStatus, out motivo);
            }
            catch (Exception ex)
            {
                codStatus = 999;
                motivo = ex.Message;
                LogHelper.GravarLog(ex, "ConsultaStatusServico.Consultar()");
            }
        }

        /// <summary>
        /// Cria o xml com a solicitacao de status do webservice
        /// </summary>
        public XmlDocument CriarEnvelopeConsultaStatus(XmlDocument xml, string codUF)
        {
            XmlDocument estXML = new XmlDocument();
            // The template is not checked for emptiness here. If it isn't valid XML, LoadXml
            // throws and Consultar reports 999.
            estXML.LoadXml(QuariMex.SOAP_Envelopes.SOAP_Request_ConsultaServico4);

            if (estXML.GetElementsByTagName("cUF").Count > 0)
            {
                XmlNode nodexml = estXML.GetElementsByTagName("cUF")[0];
                nodexml.InnerText = codUF;
            }

            if (estXML.GetElementsByTagName("versaoDados").Count > 0)
            {
                XmlNode node1xml = estXML.GetElementsByTagName("versaoDados")[0];
                node1xml.InnerText = "3.10";
            }

            if (estXML.GetElementsByTagName("nfeDadosMsg").Count > 0)
            {
                // Insere o xml de dados
                XmlNode nodenfexml = estXML.GetElementsByTagName("nfeDadosMsg")[0];
                // Removing the first child changes the caller's document before its remaining
                // markup is embedded.
                xml.RemoveChild(xml.FirstChild);
                nodenfexml.InnerXml = xml.InnerXml;
            }
            return estXML;
        }

        public XmlDocument GerarXml(string codUF, short ambiente)
        {
            TConsStatServ xmlInfo = new TConsStatServ();
            // Enum members are named as text. For example, ambiente 1 gives "Item1" and codUF "35"
            // gives "Item35". An unknown name makes Enum.Parse throw.
            string item = string.Format("Item{0}", ambiente);
            xmlInfo.tpAmb = (SelreNex.Dominio.Schemas.v2.leiauteConsStatServ_v2_00.TAmb)Enum.Parse(typeof(SelreNex.Dominio.Schemas.v2.leiauteConsStatServ_v2_00.TAmb), item);
            xmlInfo.versao = "4.00";
            xmlInfo.xServ = TConsStatServXServ.STATUS;
            item = string.Format("Item{0}", codUF);
            xmlInfo.cUF = (SelreNex.Dominio.Schemas.v2.leiauteConsStatServ_v2_00.TCodUfIBGE)Enum.Parse(typeof(SelreNex.Dominio.Schemas.v2.leiauteConsStatServ_v2_00.TCodUfIBGE), item);
            XmlDocument xmlRetorno = Serializacao.Serializar(xmlInfo, "http://www.portalfiscal.inf.br/nfe");
            if (string.IsNullOrEmpty(xmlRetorno.InnerXml))
                throw new Exception("Não foi possivel gerar o xml.");
            return xmlRetorno;
        }

        private void ProcessarRetorno(XmlDocument xmlRetorno, out int codStatus, out string motivo)
        {
            // codStatus stays 0 when the reply has no cStat or its text isn't an integer, because
            // TryParse writes 0 on failure. motivo stays empty when there is no xMotivo.
            codStatus = 0;
            motivo = "";
            string strCodigo = string.Empty;
            if (xmlRetorno.GetElementsByTagName("cStat").Count > 0)
            {
                strCodigo = xmlRetorno.GetElementsByTagName("cStat")[0].InnerText;
                int.TryParse(strCodigo, out codStatus);
            }
            if (xmlRetorno.GetElementsByTagName("xMotivo").Count > 0) motivo = xmlRetorno.GetElementsByTagName("xMotivo")[0].InnerText;
        }
    }
}
