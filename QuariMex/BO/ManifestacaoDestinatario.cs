/*
 * Sends recipient manifestation events for an NF-e and reports whether they were accepted. The
 * four public operations differ only in the event type they pass to GerarXml, which builds a
 * single-event TEnvEvento, serializes it and signs infEvento with the certificate. CriarEnvelope
 * places the result and the state code into the SOAP_Request_Evento4_00 template, Transmissao
 * sends it, and ProcessarRetorno turns the response into a boolean and a reason. codUf must be
 * numeric and must also name a TCOrgaoIBGE member, because it is parsed both as an int and as an
 * enum.
 */
using SelreNex.Dominio.Util;
using System;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using QuariMex.Schemas.v3_10.leiauteConfRecebto_v1_00;
using QuariMex.Util;

namespace QuariMex.BO
{
    public class ManifestacaoDestinatario
    {
        /// <summary>
        /// Returns true only when the event-level status is accepted. motivo is then empty;
        /// otherwise it holds "cStat - xMotivo".
        /// </summary>
        public bool ConfirmarOperacao(X509Certificate2 certificado, string chave, string url, short ambiente, string cnpj, string codUf, out string motivo)
        {
            motivo = string.Empty;
            XmlDocument xmlEnvio = GerarXml(certificado, chave, ambiente,codUf, cnpj, TEventoInfEventoDetEventoDescEvento.ConfirmacaodaOperacao);
            XmlDocument envelopeSOAP = CriarEnvelope(xmlEnvio, codUf);

            Transmissao transmissao = new Transmissao();
            // int.Parse throws FormatException for a non-numeric codUf, after the event has
            // already been built and signed.
            XmlDocument xmlRetorno = transmissao.TransmitirNFE4(envelopeSOAP, certificado, url, int.Parse(codUf),"", 0);
            return ProcessarRetorno(xmlRetorno, out motivo);
        }

        public bool CienciaOperacao(X509Certificate2 certificado, string chave, string url, short ambiente, string cnpj, string codUf, out string motivo)
        {
            motivo = string.Empty;
            XmlDocument xmlEnvio = GerarXml(certificado, chave, ambiente, codUf, cnpj, TEventoInfEventoDetEventoDescEvento.CienciadaOperacao);
            XmlDocument envelopeSOAP = CriarEnvelope(xmlEnvio, codUf);

            Transmissao transmissao = new Transmissao();
            XmlDocument xmlRetorno = transmissao.TransmitirNFE4(envelopeSOAP, certificado, url, int.Parse(codUf), "", 0);
            return ProcessarRetorno(xmlRetorno, out motivo);
        }

        public bool DesconhecimentoOperacao(X509Certificate2 certificado, string chave, string url, short ambiente, string cnpj, string codUf, out string motivo)
        {
            motivo = string.Empty;
            XmlDocument xmlEnvio = GerarXml(certificado, chave, ambiente, codUf, cnpj, TEventoInfEventoDetEventoDescEvento.DesconhecimentodaOperacao);
            XmlDocument envelopeSOAP = CriarEnvelope(xmlEnvio, codUf);

            Transmissao transmissao = new Transmissao();
            XmlDocument xmlRetorno = transmissao.TransmitirNFE4(envelopeSOAP, certificado, url, int.Parse(codUf), "", 0);
            return ProcessarRetorno(xmlRetorno, out motivo);
        }

        /// <summary>
        /// The only operation whose event carries a justification text, which GerarXml sets.
        /// </summary>
        public bool OperacaoNaoRealizada(X509Certificate2 certificado, string chave, string url, short ambiente, string cnpj, string codUf, out string motivo)
        {
            motivo = string.Empty;
            XmlDocument xmlEnvio = GerarXml(certificado, chave, ambiente, codUf, cnpj, TEventoInfEventoDetEventoDescEvento.OperacaonaoRealizada);
            XmlDocument envelopeSOAP = CriarEnvelope(xmlEnvio, codUf);

            Transmissao transmissao = new Transmissao();
            XmlDocument xmlRetorno = transmissao.TransmitirNFE4(envelopeSOAP, certificado, url, int.Parse(codUf), "", 0);
            return ProcessarRetorno(xmlRetorno, out motivo);
        }

        /// <summary>
        /// Starts from the batch-level cStat and xMotivo. When an infEvento is present, it replaces
        /// them with the values read from a copy of that element, so the event result decides.
        /// </summary>
        public bool ProcessarRetorno(XmlDocument xmlRetorno, out string motivo)
        {
            motivo = string.Empty;
            var cStat = string.Empty;
            var xMotivo = string.Empty;
            if (xmlRetorno.GetElementsByTagName("cStat").Count > 0)
                cStat = xmlRetorno.GetElementsByTagName("cStat")[0].InnerText;
            if (xmlRetorno.GetElementsByTagName("xMotivo").Count > 0)
                xMotivo = xmlRetorno.GetElementsByTagName("xMotivo")[0].InnerText;

            XmlDocument retEvento = new XmlDocument();
            if (xmlRetorno.GetElementsByTagName("infEvento").Count > 0)
            {
                retEvento.LoadXml(xmlRetorno.GetElementsByTagName("infEvento")[0].OuterXml);
                
                if (retEvento.GetElementsByTagName("cStat").Count > 0)
                    cStat = retEvento.GetElementsByTagName("cStat")[0].InnerText;
                if (retEvento.GetElementsByTagName("xMotivo").Count > 0)
                    xMotivo = retEvento.GetElementsByTagName("xMotivo")[0].InnerText;

                // 135 - Evento registrado e vinculado a NF-e
                if (cStat.Equals("135"))
                    return true;
                // 573 is treated as success as well, alongside 135.
                if (cStat.Equals("573"))
                    return true;
            }

            // Without an infEvento, the batch-level status only feeds motivo, and the result is
            // always false.
            motivo = string.Format("{0} - {1}", cStat, xMotivo);
            return false;
        }

        /// <summary>
        /// Builds a batch with idLote "0" that holds exactly one event, of version 1.00 and
        /// sequence 1.
        /// </summary>
        private XmlDocument GerarXml(X509Certificate2 certificado, string chave, short ambiente, string codUF, 
            string cnpj, TEventoInfEventoDetEventoDescEvento tipoEvento)
        {
            TEnvEvento enviaEvento = new TEnvEvento();
            enviaEvento.evento = new TEvento[1];
            enviaEvento.idLote = "0";
            enviaEvento.versao = "1.00";

            TEvento tEvento = new TEvento();
            tEvento.versao = "1.00";
            enviaEvento.evento[0] = tEvento;

            TEventoInfEvento infEvento = tEvento.infEvento = new TEventoInfEvento();

            var codeItem = string.Empty;
            // Maps the event type to its numeric code for the Id; any enum value outside the four
            // known ones falls back to 210210.
            switch (tipoEvento)
            {
                case TEventoInfEventoDetEventoDescEvento.ConfirmacaodaOperacao:
                    codeItem = "210200";
                    break;
                case TEventoInfEventoDetEventoDescEvento.CienciadaOperacao:
                    codeItem = "210210";
                    break;
                case TEventoInfEventoDetEventoDescEvento.DesconhecimentodaOperacao:
                    codeItem = "210220";
                    break;
                case TEventoInfEventoDetEventoDescEvento.OperacaonaoRealizada:
                    codeItem = "210240";
                    break;
                default:
                    codeItem = "210210";
                    break;
            }
            // The Id is "ID", then the event code, the access key and "01". With code 210200 and a
            // 44-digit key it is 54 characters long, and the "01" matches nSeqEvento "1".
            var id = string.Format("ID{0}{1}{2}", codeItem, chave, "01");
            infEvento.Id = id;
            var cUF = string.Format("Item{0}", codUF); //  Item41
            // Enum.Parse throws ArgumentException when codUF or ambiente has no matching "Item"
            // member.
            infEvento.cOrgao = (TCOrgaoIBGE)Enum.Parse(typeof(TCOrgaoIBGE), cUF);
            var tpAmb = string.Format("Item{0}", ambiente); //  Item2
            infEvento.tpAmb = (TAmb)Enum.Parse(typeof(TAmb), tpAmb);
            infEvento.ItemElementName = ItemChoiceType.CNPJ; //CNPJ / CPF
            infEvento.Item = cnpj;
            infEvento.chNFe = chave;
            // Local time with no offset, followed by the text from FusoHorarioHelper.RetornaUTC();
            // the "T" in the format string is copied literally.
            infEvento.dhEvento = 
                DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss")+ FusoHorarioHelper.RetornaUTC();
            // tpEvento repeats the switch above, but for a type outside the four it keeps the enum
            // default instead of falling back to 210210.
            if (tipoEvento == TEventoInfEventoDetEventoDescEvento.CienciadaOperacao)
                infEvento.tpEvento = TEventoInfEventoTpEvento.Item210210;
            else if (tipoEvento == TEventoInfEventoDetEventoDescEvento.ConfirmacaodaOperacao)
                infEvento.tpEvento = TEventoInfEventoTpEvento.Item210200;
            else if (tipoEvento == TEventoInfEventoDetEventoDescEvento.DesconhecimentodaOperacao)
                infEvento.tpEvento = TEventoInfEventoTpEvento.Item210220;
            else if (tipoEvento == TEventoInfEventoDetEventoDescEvento.OperacaonaoRealizada)
                infEvento.tpEvento = TEventoInfEventoTpEvento.Item210240;
            infEvento.nSeqEvento = "1";
            infEvento.verEvento = "1.00";
            TEventoInfEventoDetEvento detEvento = infEvento.detEvento = new TEventoInfEventoDetEvento();
            detEvento.descEvento = tipoEvento;
            // Only OperacaonaoRealizada carries xJust, with a fixed text.
            if (tipoEvento == TEventoInfEventoDetEventoDescEvento.OperacaonaoRealizada)
                detEvento.xJust = "Operacao nao realizada";

            XmlDocument confirmaEventoXML = Serializacao.Serializar(enviaEvento, "http://www.portalfiscal.inf.br/nfe");
            // Signing works on the already serialized document. The element it returns is appended
            // to the first evento element, and nothing is appended if none exists.
            XmlElement elementXml = AssinarXML.AssinarXmlNfe(confirmaEventoXML, "infEvento", certificado);

            XmlNode nEventos = confirmaEventoXML.GetElementsByTagName("evento")[0];
            if (nEventos != null)
                nEventos.AppendChild(elementXml);
            return confirmaEventoXML;
        }

        /// <summary>
        /// Fills the template's first cUF element with codUF, then copies the request, minus its
        /// first child, into nfeDadosMsg. The passed document loses that child, and a template
        /// lacking either element keeps that part unchanged.
        /// </summary>
        public XmlDocument CriarEnvelope(XmlDocument xml, string codUF)
        {
            XmlDocument soapDoc = new XmlDocument();
            soapDoc.LoadXml(SOAP_Envelopes.SOAP_Request_Evento4_00);
            if (soapDoc.GetElementsByTagName("cUF").Count > 0)
            {
                XmlNode nodeCuf = soapDoc.GetElementsByTagName("cUF")[0];
                nodeCuf.InnerText = codUF;
            }
            if (soapDoc.GetElementsByTagName("nfeDadosMsg").Count > 0)
            {
                XmlNode nodeSoap = soapDoc.GetElementsByTagName("nfeDadosMsg")[0];
                xml.RemoveChild(xml.FirstChild);
                nodeSoap.InnerXml = xml.InnerXml;
            }
            return soapDoc;
        }
    }
}
