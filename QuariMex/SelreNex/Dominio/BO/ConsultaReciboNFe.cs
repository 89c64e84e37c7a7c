/*
 * Queries a web service for the outcome of an NF-e by its receipt number and writes the reply onto
 * the NFe entity. ConsultaReciboNFE drives the flow: GerarXml serializes the request,
 * CriarEnvelopeConsultaRecibo wraps it in a SOAP template, ProcessadorRegistros saves each request
 * and reply, and ProcessarRetorno copies status, message and protocol into the entity. The
 * constructor's NHibernate session is shared by these steps, and the entity is saved and flushed
 * after every reply, so the caller owns the session's transaction and lifetime.
 */
using System;
using System.Linq;
using System.Threading;
using System.Xml;

using SelreNex.Dominio.Entidades;
using SelreNex.Dominio.Enumerados;
using SelreNex.Dominio.Schemas.v3_10.consReciNFe_v3_10;
using SelreNex.Dominio.Util;
using NHibernate;
using System.Security.Cryptography.X509Certificates;

namespace SelreNex.Dominio.BO
{
    public class ConsultaReciboNFe
    {
        /// <summary>
        /// Supplied by the caller; every reply is persisted through it, and nothing here opens or
        /// disposes it.
        /// </summary>
        private ISession Session { get; set; }

        public ConsultaReciboNFe(ISession session)
        {
            Session = session;
        }

        /// <summary>
        /// Returns the same nfe instance it received. Exceptions don't propagate: Motivo becomes
        /// "Erro: " plus the exception message, and fields set by an earlier reply stay in place.
        /// </summary>
        public NFe ConsultaReciboNFE(NFe nfe, X509Certificate2 certificado, string url)
        {
            try
            {
           
                XmlDocument xmlNFe = GerarXml(nfe, url);
                XmlDocument _soapEnvelopeXml = CriarEnvelopeConsultaRecibo(xmlNFe, nfe.Ide_CodUFEmitente.ToString());
                ProcessadorRegistros.SalvarXML(_soapEnvelopeXml, nfe,
                                               Tipo_Prefixo_Arquivo_NFE.rec_);
                // Tenta consultar até 4 vezes
                int i = 1;
                // Codes 105 and 106 raise i and wait 5 s; any other code sets i to 5, which ends
                // the loop. Four replies of 105 give i = 2, 3, 4, 5, so there are at most four
                // requests and four waits (20 s) before returning.
                do
                {
                    Transmissao transmissao = new Transmissao();
                    string actionWS = "";
                    // A SOAP action is sent only for UF code 26; other states get an empty string.
                    if (nfe.Ide_CodUFEmitente.Equals(26))
                        actionWS = "http://www.portalfiscal.inf.br/nfe/wsdl/NFeRetAutorizacao4/NFeRetAutorizacaoLote";
                    XmlDocument xmlRetorno = transmissao.TransmitirNFE4(_soapEnvelopeXml, certificado, url, nfe.Ide_CodUFEmitente, actionWS, 0);
                    nfe.XML_ConsultaSituacao_Ret = ProcessadorRegistros.SalvarXML(xmlRetorno, nfe,
                                                                                  Tipo_Prefixo_Arquivo_NFE.
                                                                                      rec_ret_);
                    ProcessarRetorno(nfe, xmlRetorno);
                    Session.SaveOrUpdate(nfe);
                    // CodMotivo is set by ProcessarRetorno. If the reply had no cStat, it is an
                    // empty string, and the loop ends.
                    if (nfe.CodMotivo.Equals("105") || nfe.CodMotivo.Equals("106"))
                    {
                        i++;
                        Thread.Sleep(5000);
                    }
                    else
                        i = 5;
                } while (i <= 4);
            }
            catch (Exception ex)
            {
                nfe.Motivo = "Erro: " + ex.Message;
            }

            return nfe;
        }

        /// <summary>
        /// Gera o xml para consultar o status do lote da NF-e
        /// </summary>
        public XmlDocument GerarXml(NFe nfe, string url)
        {
            TConsReciNFe xmlInfo = new TConsReciNFe();
            xmlInfo.nRec = nfe.NumeroRecibo;
            // The environment code selects an enum member by name, so Ide_Ambiente 2 gives
            // "Item2". A value with no such member makes Enum.Parse throw.
            string tpAmb = string.Format("Item{0}", nfe.Ide_Ambiente);
            xmlInfo.tpAmb =
                (SelreNex.Dominio.Schemas.v3_10.consReciNFe_v3_10.TAmb)
                Enum.Parse(typeof(SelreNex.Dominio.Schemas.v3_10.consReciNFe_v3_10.TAmb), tpAmb);
            xmlInfo.versao = "4.00";

            XmlDocument retorno = Serializacao.Serializar(xmlInfo, "http://www.portalfiscal.inf.br/nfe");
            // An empty serialization becomes an exception, so no empty request reaches the
            // envelope.
            if (retorno.InnerXml == string.Empty)
                throw new Exception("Não foi possível gerar o xml");
            return retorno;
        }

        private void ProcessarRetorno(NFe nfe, XmlDocument xmlRetorno)
        {
            string codMotivo = string.Empty;

            // This takes the first match in document order anywhere in the reply. A protNFe block
            // may overwrite these values below.
            if (xmlRetorno.GetElementsByTagName("cStat").Count > 0)
            {
                codMotivo = xmlRetorno.GetElementsByTagName("cStat")[0].InnerText;
            }

            string motivo = string.Empty;
            if (xmlRetorno.GetElementsByTagName("xMotivo").Count > 0)
            {
                motivo = xmlRetorno.GetElementsByTagName("xMotivo")[0].InnerText;
            }

            string cMsg = string.Empty;
            if (xmlRetorno.GetElementsByTagName("cMsg ").Count > 0)
            {
                cMsg = xmlRetorno.GetElementsByTagName("cMsg ")[0].InnerText;
            }

            string xMsg = string.Empty;
            if (xmlRetorno.GetElementsByTagName("xMsg").Count > 0)
            {
                xMsg = xmlRetorno.GetElementsByTagName("xMsg")[0].InnerText;
            }
            string protocolo = null;
            string dataRecbto = null;
            // The protocol, receipt time, status and messages inside protNFe take precedence over
            // the top-level ones. Without protNFe, Protocolo becomes null and DataHoraAutorizacao
            // is left untouched.
            if (xmlRetorno.GetElementsByTagName("protNFe").Count > 0)
            {
                XmlElement protNFe = (XmlElement)xmlRetorno.GetElementsByTagName("protNFe")[0];
                if (protNFe.GetElementsByTagName("nProt").Count > 0)
                {
                    protocolo = protNFe.GetElementsByTagName("nProt")[0].InnerText;
                }
                if (protNFe.GetElementsByTagName("dhRecbto").Count > 0)
                {
                    dataRecbto = protNFe.GetElementsByTagName("dhRecbto")[0].InnerText;
                }
                if (protNFe.GetElementsByTagName("cStat").Count > 0)
                {
                    codMotivo = protNFe.GetElementsByTagName("cStat")[0].InnerText;
                }
                if (protNFe.GetElementsByTagName("xMotivo").Count > 0)
                {
                    motivo = protNFe.GetElementsByTagName("xMotivo")[0].InnerText;
                }
                if (protNFe.GetElementsByTagName("xMsg").Count > 0)
                {
                    xMsg = protNFe.GetElementsByTagName("xMsg")[0].InnerText;
                }
                DateTime dtRecbto;
                // A missing or unparsable dhRecbto stores the fixed fallback date built here
                // instead of throwing; TryParse also returns false for null.
                dtRecbto = DateTime.TryParse(dataRecbto, out dtRecbto) ? dtRecbto : new DateTime(1900, 1, 1);
                nfe.DataHoraAutorizacao = dtRecbto;

            }
            
            // For example, cStat "106" and xMotivo "abc" give "106 - abc"; with neither present,
            // the text is " - ".
            string resultmotivo = string.Format("{0} - {1}", codMotivo, motivo);

            nfe.CodMotivo = codMotivo;
            nfe.Protocolo = protocolo;
            nfe.Motivo = resultmotivo;
            nfe.Info_Fisco = xMsg;

            // Pending changes are sent to the database at once, before any further attempt or the
            // caller's own save.
            this.Session.SaveOrUpdate(nfe);
            this.Session.Flush();
        }

        public XmlDocument CriarEnvelopeConsultaRecibo(XmlDocument xml, string codUF)
        {
            // Count here is LINQ over the template's characters, so an empty template throws
            // before parsing.
            if (QuariMex.SOAP_Envelopes.SOAP_ConsultaRecibo_4_00.Count() == 0)
                throw new Exception(
                    "O envelope SOAP da Consulta Recibo NF-e de envio não foi localizado"
                    );
            XmlDocument xmlWS = new XmlDocument();
            xmlWS.LoadXml(QuariMex.SOAP_Envelopes.SOAP_ConsultaRecibo_4_00);

            // Each placeholder is filled only if the template contains it; missing tags are
            // skipped without error.
            if (xmlWS.GetElementsByTagName("cUF").Count > 0)
            {
                XmlNode nodexml = xmlWS.GetElementsByTagName("cUF")[0];
                nodexml.InnerText = codUF;
            }

            if (xmlWS.GetElementsByTagName("versaoDados").Count > 0)
            {
                XmlNode node1xml = xmlWS.GetElementsByTagName("versaoDados")[0];
                node1xml.InnerText = "4.00";
            }

            if (xmlWS.GetElementsByTagName("nfeDadosMsg").Count > 0)
            {
                // Insere o xml de dados
                XmlNode nodenfexml = xmlWS.GetElementsByTagName("nfeDadosMsg")[0];
                // The data document's first child node is removed before its markup is copied in,
                // which changes the document passed by the caller.
                xml.RemoveChild(xml.FirstChild);
                nodenfexml.InnerXml = xml.InnerXml;
            }
            return xmlWS;
        }


    }
}
