/*
 * Builds, signs, wraps and sends electronic fiscal documents held in an NFe entity, then records
 * the server's answer on that entity. The public Transmitir methods call GerarXml, which computes
 * the access key, fills the schema object tree through the CriarTag builders, serializes and signs
 * it. CriarEnvelope then places the result inside a SOAP request template, and the envelope is
 * saved to disk, validated and sent through Transmissao. ProcessarRetorno parses the response into
 * the entity. Every method persists through the one NHibernate session given to the constructor,
 * and ListIcmsDeson must be assigned before GerarXml runs because it is read there without a null
 * check.
 */
using SelreNex.Dominio;
using ValidarCampo = SelreNex.Dominio.Util.ValidarCampo;
using FileLog = LorbeDex.FileLogPelvotia;
using SelreNex.Dominio.BO;
using SelreNex.Dominio.BO.Calculos;
using SelreNex.Dominio.Entidades;
using SelreNex.Dominio.Enumerados;
using SelreNex.Dominio.Util;
using QuariMex.Schemas.v4;
using QuariMex.Schemas.v4.leiauteNFe_v4;
using QuariMex.BO.SAT;
using QuariMex.Util;
using Lansazo.Framework.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NHibernate;
using NHibernate.Criterion;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using System.Xml.Schema;

namespace QuariMex.BO.v4 {
    public partial class Envio {
        /// <summary>
        /// Every save in the class goes through this session; only ProcessarRetorno flushes it, so
        /// earlier SaveOrUpdate calls may stay pending until a response is processed.
        /// </summary>
        private ISession Session { get; set; }
        private string _dataFormat = "yyyy-MM-dd";
        private string _decimal2casasFormat = "n2";

        private int _decimal2casas = 2;
        private int _decimal3casas = 3;
        private int _decimal4casas = 4;
        private int _decimal10casas = 10;

        public Envio(ISession session) {
            Session = session;
        }
        /// <summary>
        /// GerarXml compares each entry with the first attribute of every serialized det element;
        /// matching items lose their motDesICMS and motDesICMSST elements.
        /// </summary>
        public IList<string> ListIcmsDeson { get; set; }

        #region Contigência
        /// <summary>
        /// Resends an envelope already written to disk at nfe.XML_Envio. It checks service status
        /// first and only proceeds on code 107; any other code sets emContingencia and returns
        /// without touching the entity.
        /// </summary>
        public void TransmitirNFCeContigencia(NFe nfe,
                                              X509Certificate2 certificado,
                                              string url,
                                              int timeout,
                                              out bool emContingencia) {
            try {
                emContingencia = false;
                // The status URL is chosen from the emitter's UF code and the environment, both
                // cast from the entity's numeric fields into the web-service enums.
                string urServidor = NFCe_WebServices.Retorna_URConsultaStatus((Tipo_Cod_Estados_IBGE)(short)nfe.Ide_CodUFEmitente, (Tipo_AmbienteNFe)nfe.Ide_Ambiente);

                int codStatus = 0;
                string msg = "";
                new ConsultaStatusServico().Consultar(certificado,
                                                    nfe.Ide_CodUFEmitente.ToString(),
                                                    (short)nfe.Ide_Ambiente,
                                                    urServidor,
                                                    timeout,
                                                    out codStatus,
                                                    out msg);

                // Any status other than 107, including the initial 0 left in place if Consultar
                // does not set it, is treated as contingency.
                if (!codStatus.Equals(107)) {
                    emContingencia = true;
                    return;
                }

                // A missing envelope file is recorded as code 999 on the entity, and nothing is
                // sent.
                if (!File.Exists(nfe.XML_Envio)) {
                    nfe.CodMotivo = "999";
                    nfe.Motivo = "Não foi localizado o arquivo de envio.";
                    Session.SaveOrUpdate(nfe);
                    return;
                }

                XmlDocument xmlEnvia = new XmlDocument();
                xmlEnvia.Load(nfe.XML_Envio);

                // A copy of the outgoing envelope is saved under the status_ prefix; the returned
                // path is not stored on the entity.
                ProcessadorRegistros.SalvarXML(xmlEnvia, nfe, Tipo_Prefixo_Arquivo_NFE.status_);

                Transmissao objTransmissao = new Transmissao();
                // An empty SOAP method and 0 are passed here, the same as in TransmitirNFCe; only
                // TransmitirNFe supplies a method, for UF code 26.
                XmlDocument resultado = objTransmissao.TransmitirNFE4(xmlEnvia, certificado, url, nfe.Ide_CodUFEmitente,"",0);

                nfe.XML_Envio_Ret = ProcessadorRegistros.SalvarXML(resultado, nfe, Tipo_Prefixo_Arquivo_NFE.env_ret_);

                ProcessarRetorno(nfe, xmlEnvia, resultado);
            }
            catch (Exception e) {
                throw e;
            }
        }

        /// <summary>
        /// For emitters whose SiglaUF is not "SP", the service status is queried first; "SP" skips
        /// the query and always transmits. On a status other than 107, the note is switched to
        /// contingency and its XML is regenerated and saved but not sent. Otherwise the XML is
        /// generated, wrapped, saved, validated, transmitted and processed.
        /// </summary>
        public void TransmitirNFCe(NFe nfe, X509Certificate2 certificado, string url, int timeout, string listaPrefixosGtin, out bool emContigencia) {
            try {
                emContigencia = false;
                var mfeBO = new Mfe();
                string urServidor = NFCe_WebServices.Retorna_URConsultaStatus((Tipo_Cod_Estados_IBGE)(short)nfe.Ide_CodUFEmitente, (Tipo_AmbienteNFe)nfe.Ide_Ambiente);

                int codStatus = 0;
                string msg = "";
                if (nfe.Emit_SiglaUF != "SP") {
                    new ConsultaStatusServico().Consultar(certificado,
                                                            nfe.Ide_CodUFEmitente.ToString(),
                                                            (short)nfe.Ide_Ambiente,
                                                            urServidor,
                                                            timeout,
                                                            out codStatus,
                                                            out msg);
                    FileLog.GravarLog("codStatus:" + codStatus.ToString());
                    if (!codStatus.Equals(107)) {
                        emContigencia = true;
                        // Situacao becomes 4 just below, so a repeat call for the same note skips
                        // regeneration. This keeps the first contingency XML, entry time and key.
                        if (!nfe.Situacao.Equals(4)) {
                            nfe.CodMotivo = "004";
                            nfe.Motivo = "004 - NFe em Contingencia";
                            nfe.Ide_DataHoraEntradaContig = DateTime.Now;
                            nfe.Ide_TipoEmissao = 9;
                            nfe.Ide_JustificativaContig = "Erro de Comunicacao com o servidor da SEFAZ";
                            nfe.Situacao = 4;

                            // GerarXml must run after Ide_TipoEmissao is set to 9. The emission
                            // type is one digit of the access key and of tpEmis, and a type other
                            // than Item1 makes CriarTag_TNFeInfNFeIde write dhCont and xJust from
                            // the fields set above.
                            var xmlContig = GerarXml(nfe, certificado, listaPrefixosGtin);
                            var xml = CriarEnvelope(xmlContig);
                            nfe.XML_Envio = ProcessadorRegistros.SalvarXML(xml, nfe, Tipo_Prefixo_Arquivo_NFE.env_);

                            // The saved file is validated before the entity is persisted, so an
                            // exception from validation leaves the contingency fields unsaved in
                            // this call.
                            QuariMex.Util.ValidarXml.ValidarXmlEnvio(nfe.XML_Envio);
                            Session.SaveOrUpdate(nfe);

                        }
                        return;

                    }
                }

                var xmlv3_10 = GerarXml(nfe, certificado, listaPrefixosGtin);

                var xmlEnvio = CriarEnvelope(xmlv3_10);
                nfe.XML_Envio = ProcessadorRegistros.SalvarXML(xmlEnvio, nfe, Tipo_Prefixo_Arquivo_NFE.env_);

                QuariMex.Util.ValidarXml.ValidarXmlEnvio(nfe.XML_Envio);
                Transmissao transmitir = new Transmissao();
                XmlDocument retorno = transmitir.TransmitirNFE4(xmlEnvio, certificado, url, nfe.Ide_CodUFEmitente, "", 0);

                nfe.XML_Envio_Ret = ProcessadorRegistros.SalvarXML(retorno, nfe, Tipo_Prefixo_Arquivo_NFE.env_ret_);

                ProcessarRetorno(nfe, xmlEnvio, retorno);
            }
            catch (Exception exception) {
               throw exception;
            }
        }

        /// <summary>
        /// Marks the note as contingency unconditionally, with no status check. It then builds,
        /// saves and validates the envelope and persists the entity without transmitting.
        /// </summary>
        public void TransmitirNFCeContigencia(NFe nfe, X509Certificate2 certificado, string url, string listaPrefixosGtin) {
            try {
                nfe.CodMotivo = "004";
                nfe.Motivo = "004 - NFe em Contingencia";
                nfe.Ide_DataHoraEntradaContig = DateTime.Now;
                nfe.Ide_TipoEmissao = 9;
                nfe.Ide_JustificativaContig = "Erro de Comunicacao com o servidor da SEFAZ";
                nfe.Situacao = 4;

                var xmlv3_10 = GerarXml(nfe, certificado, listaPrefixosGtin);

                var xmlEnvio = CriarEnvelope(xmlv3_10);
                nfe.XML_Envio = ProcessadorRegistros.SalvarXML(xmlEnvio, nfe, Tipo_Prefixo_Arquivo_NFE.env_);
                QuariMex.Util.ValidarXml.ValidarXmlEnvio(nfe.XML_Envio);

                Session.SaveOrUpdate(nfe);
            }
            catch (Exception exception) {
                throw exception;
            }
        }
        /// <summary>
        /// Generates and sends without any status check or contingency handling. The entity, with
        /// both file paths, is saved before the response is parsed.
        /// </summary>
        public void TransmitirNFe(NFe nfe, X509Certificate2 certificado, string url, string listaPrefixosGtin) {

            var xmlv3_10 = GerarXml(nfe, certificado, listaPrefixosGtin);

            var xmlEnvio = CriarEnvelope(xmlv3_10);

            nfe.XML_Envio = ProcessadorRegistros.SalvarXML(xmlEnvio, nfe, Tipo_Prefixo_Arquivo_NFE.env_);
            QuariMex.Util.ValidarXml.ValidarXmlEnvio(nfe.XML_Envio);

            String metodo = "";
            // Only UF code 26 gets an explicit SOAP method; every other emitter passes an empty
            // string.
            if (nfe.Ide_CodUFEmitente.Equals(26))
                metodo = "http://www.portalfiscal.inf.br/nfe/wsdl/NFeAutorizacao4/nfeAutorizacaoLote";

            Transmissao transmitir = new Transmissao();
            XmlDocument retorno = transmitir.TransmitirNFE4(xmlEnvio, certificado, url, nfe.Ide_CodUFEmitente, metodo, 0);

            nfe.XML_Envio_Ret = ProcessadorRegistros.SalvarXML(retorno, nfe, Tipo_Prefixo_Arquivo_NFE.env_ret_);

            Session.SaveOrUpdate(nfe);

            ProcessarRetorno(nfe, xmlEnvio, retorno);
        }
        #endregion


        /// <summary>
        /// Reads the first cStat, xMotivo and nRec found anywhere in the response. Only when that
        /// cStat is "104" does it look inside the first protNFe, whose cStat and xMotivo then
        /// replace the outer ones and whose nProt, dhRecbto and xMsg are also taken. For example,
        /// outer 104 with inner cStat 100 stores CodMotivo "100".
        /// </summary>
        private void ProcessarRetorno(NFe nfe, XmlDocument xmlEnvio, XmlDocument xmlRetorno) {

            var codMotivo = string.Empty;
            if (xmlRetorno.GetElementsByTagName("cStat").Count > 0) {
                codMotivo = xmlRetorno.GetElementsByTagName("cStat")[0].InnerText;
            }

            var motivo = string.Empty;
            if (xmlRetorno.GetElementsByTagName("xMotivo").Count > 0) {
                motivo = xmlRetorno.GetElementsByTagName("xMotivo")[0].InnerText;
            }

            var nRec = string.Empty;
            if (xmlRetorno.GetElementsByTagName("nRec").Count > 0) {
                nRec = xmlRetorno.GetElementsByTagName("nRec")[0].InnerText;
            }

            string dataAut = null;
            var protocolo = string.Empty;
            var fisco = string.Empty;

            if (codMotivo.Equals("104")) {

                if (xmlRetorno.GetElementsByTagName("protNFe").Count > 0) {
                    var protNfe = (XmlElement)xmlRetorno.GetElementsByTagName("protNFe")[0];

                    if (protNfe.GetElementsByTagName("nProt").Count > 0) {
                        protocolo = protNfe.GetElementsByTagName("nProt")[0].InnerText;
                    }

                    if (protNfe.GetElementsByTagName("dhRecbto").Count > 0) {
                        dataAut = protNfe.GetElementsByTagName("dhRecbto")[0].InnerText;
                    }

                    if (protNfe.GetElementsByTagName("cStat").Count > 0) {
                        codMotivo = protNfe.GetElementsByTagName("cStat")[0].InnerText;
                    }

                    if (protNfe.GetElementsByTagName("xMotivo").Count > 0) {
                        motivo = protNfe.GetElementsByTagName("xMotivo")[0].InnerText;
                    }

                    if (protNfe.GetElementsByTagName("xMsg").Count > 0) {
                        fisco = protNfe.GetElementsByTagName("xMsg")[0].InnerText;
                    }

					// A missing dhRecbto leaves dataAut null; TryParse then fails and the
					// authorization time becomes 1900-01-01. The same fallback applies to any
					// value that cannot be parsed.
					DateTime dtAut; dtAut = (DateTime.TryParse(dataAut, out DateTime aut) ? aut : new DateTime(1900, 1, 1));
					nfe.DataHoraAutorizacao = dtAut;
                }
            }

            string mot = string.Format("{0} - {1}", codMotivo, motivo);
            // A combined text of up to 255 characters is kept whole; a longer one is cut to its
            // first 254 characters.
            nfe.Motivo = mot.Length <= 255 ? mot : (mot.Substring(0, 254));
            nfe.CodMotivo = codMotivo;
            nfe.NumeroRecibo = nRec;
            // Situacao is set to 3 for every response, whatever cStat says; the flush then writes
            // this and all earlier pending saves.
            nfe.Situacao = 3;
            nfe.Protocolo = protocolo;
            nfe.Info_Fisco = fisco;
            Session.SaveOrUpdate(nfe);
            Session.Flush();
        }

        #region CriarXML

        /// <summary>
        /// The order of steps matters. Dates and the numeric code are defaulted before the access
        /// key is built, and the key and check digit are stored before ide is built. Totals are
        /// calculated before the item and total tags, and the document is serialized before
        /// desonerated fields are stripped and before signing. The QR code is computed only after
        /// the signature supplies its digest.
        /// </summary>
        public XmlDocument GerarXml(SelreNex.Dominio.Entidades.NFe nfe, X509Certificate2 certificado, string listaPrefixosGtin) {

            // The batch id is always "0". indSinc starts at Item0 and becomes Item1 only for model
            // "65".
            TEnviNFe enviNFe = new TEnviNFe {
                idLote = "0",
                versao = "4.00",
                indSinc = TEnviNFeIndSinc.Item0
            };
            if (nfe.Ide_ModeloDocumento.Equals("65"))
                enviNFe.indSinc = TEnviNFeIndSinc.Item1;

            var tNfe = new TNFe();
            enviNFe.NFe = new TNFe[1];
            enviNFe.NFe[0] = tNfe;
            var infNfe = new TNFeInfNFe();
            tNfe.infNFe = infNfe;

            // Unset dates (DateTime.MinValue) become the current time, so the key's yyMM part and
            // dhEmi come from a real date.
            nfe.DataHoraAutorizacao = nfe.DataHoraAutorizacao == DateTime.MinValue ? DateTime.Now : nfe.DataHoraAutorizacao;
            nfe.Ide_DataHoraEntradaContig = nfe.Ide_DataHoraEntradaContig == DateTime.MinValue ? DateTime.Now : nfe.Ide_DataHoraEntradaContig;
            nfe.Issqn_DataServico = nfe.Issqn_DataServico == DateTime.MinValue ? DateTime.Now : nfe.Issqn_DataServico;
            nfe.Ide_DataHoraEmissao = nfe.Ide_DataHoraEmissao == DateTime.MinValue ? DateTime.Now : nfe.Ide_DataHoraEmissao;
            // A zero numeric code is replaced with a random value from 0 to 99999998. The entity
            // is saved below, so later regenerations reuse the same code.
            if (nfe.Ide_CodNumericoChaveAcesso == 0)
                nfe.Ide_CodNumericoChaveAcesso = new Random().Next(99999999);

            // Calcular o digito verificador da chave de acesso
            var chaveAcesso = string.Format("{0}{1}{2}{3}{4}{5}{6}{7}",
                                            nfe.Ide_CodUFEmitente,
                                            nfe.Ide_DataHoraEmissao.ToString("yyMM"),
                                            nfe.Emit_CNPJ.PadLeft(14, '0'),
                                            nfe.Ide_ModeloDocumento.PadLeft(2, '0'),
                                            nfe.Ide_Serie.ToString().PadLeft(3, '0'),
                                            nfe.Ide_NumeroNF.ToString().PadLeft(9, '0'),
                                            nfe.Ide_TipoEmissao.ToString(),
                                            nfe.Ide_CodNumericoChaveAcesso.ToString().PadLeft(8, '0'));

            var digitoVerificador = 0;
            // GerarChaveCompleta returns the key used for the Id and returns the check digit
            // through the out parameter; both are stored on the entity.
            var chave = NotaFiscalHelper.GerarChaveCompleta(chaveAcesso, out digitoVerificador);

            // IdNFe
            infNfe.Id = string.Format("NFe{0}", chave);
            infNfe.versao = "4.00";

            nfe.Ide_DigitoVerificador = digitoVerificador;
            nfe.Ide_ChaveAcessoNFe = chave;
            // CriarTag_TNFeInfNFeIde reads Ide_DigitoVerificador, so it must follow the assignment
            // above. The emitter and recipient builders receive the environment taken from the
            // finished ide.
            infNfe.ide = CriarTag_TNFeInfNFeIde(nfe, chave);
            infNfe.emit = CriarTag_TNFeInfNFeEmit(nfe,infNfe.ide.tpAmb);
            infNfe.dest = CriarTag_TNFeInfNFeDest(nfe, infNfe.ide.tpAmb);
            infNfe.autXML = CriarTag_TNFeInfNFeAutXML(nfe);
            infNfe.retirada = CriarTag_TLocal_Retirada(nfe);
            infNfe.entrega = CriarTag_TLocal_Entrega(nfe);

            // Totals are calculated and saved before the item, total and additional-info tags are
            // built; infAdic is also given the finished total tag.
            SELRENEX_Calc.CalcularTotalNFE(nfe);

            Session.SaveOrUpdate(nfe);//Salva os cálculos realizados
            infNfe.det = CriarTag_TNFeInfNFeDet(nfe, listaPrefixosGtin);
            infNfe.total = CriarTag_TNFeInfNFeTotal(nfe, infNfe);
            infNfe.transp = CriarTag_TNFeInfNFeTransp(nfe);
            infNfe.cobr = CriarTag_TNFeInfNFeCobr(nfe);
            infNfe.pag = CriarTag_TNFeInfNFePag(nfe);
            infNfe.infIntermed = CriarTag_InfIntermed(nfe);
            infNfe.infAdic = CriarTag_TNFeInfNFeInfAdic(nfe, infNfe.total);
            infNfe.exporta = CriarTag_TNFeInfNFeExporta(nfe);
            infNfe.infRespTec = CriarTag_TNFeInfNFeInfRespTec(nfe);

            XmlDocument xmlTemp = Serializacao.Serializar<TEnviNFe>(enviNFe, "http://www.portalfiscal.inf.br/nfe");
            // An empty serialization result stops generation with an exception before any signing.
            if (string.IsNullOrEmpty(xmlTemp.InnerXml))
                throw new System.Exception("Não foi possível serealizar o xml de envio");

            XmlNodeList ListaDets = xmlTemp.GetElementsByTagName("det");
            // node.Attributes[0] assumes each det has at least one attribute.
            // GetElementsByTagName(...)[0] yields null when the element is absent, so those
            // removals are skipped.
            foreach (XmlElement node in ListaDets) {
                if (ListIcmsDeson.Contains(node.Attributes[0].Value)) {

                    var mot = node.GetElementsByTagName("motDesICMS")[0];
                    if (mot != null)
                        mot.ParentNode.RemoveChild(mot);

                    var motST = node.GetElementsByTagName("motDesICMSST")[0];
                    if (motST != null)
                        motST.ParentNode.RemoveChild(motST);
                }
            }

            // Only the infNFe element is signed, and the returned signature element is appended to
            // the NFe element. For UF code 41, an explicit xmlns attribute with the NFe namespace
            // is also added.
            XmlElement chavesxmlELEMENT = AssinarXML.AssinarXmlNfe(xmlTemp, "infNFe", certificado);

            XmlNode NFe = xmlTemp.GetElementsByTagName("NFe")[0];
            if (NFe != null) {
                NFe.AppendChild(chavesxmlELEMENT);
                if (nfe.Ide_CodUFEmitente == 41) {
                    XmlAttribute xmlns = xmlTemp.CreateAttribute("xmlns");
                    xmlns.Value = NFe.NamespaceURI;
                    NFe.Attributes.Append(xmlns);
                }
            }


            // For model "65", the signature's DigestValue feeds the QR code value, and the
            // supplement tag is then written into the signed document.
            if (nfe.Ide_ModeloDocumento.Equals("65")) {

                nfe.Digest_Value = chavesxmlELEMENT.GetElementsByTagName("DigestValue")[0].InnerText;
                nfe.Valor_QrCode = new QRCodeHelper().CalcularValorQRCode(nfe, false);

                CriarTag_TNFeInfNFeSupl(nfe, xmlTemp);
                
                
            }
            Session.SaveOrUpdate(nfe);

            return xmlTemp;
        }

        /// <summary>
        /// Throws if the SOAP template string is empty. It removes the first child node of the
        /// given document, which mutates the caller's document, and copies the remaining inner XML
        /// into nfeDadosMsg. If the template has no nfeDadosMsg, the template is returned
        /// unchanged.
        /// </summary>
        private XmlDocument CriarEnvelope(XmlDocument xmlNFe) {
            if (SOAP_Envelopes.SOAP_Request_NFeRecepcao4_00_1_2.Count() == 0)
                throw new System.Exception("O envelope SOAP da NF-e de envio não foi localizado");

            XmlDocument envelope = new XmlDocument();
            envelope.LoadXml(SOAP_Envelopes.SOAP_Request_NFeRecepcao4_00_1_2);

            if (envelope.GetElementsByTagName("nfeDadosMsg").Count > 0) {
                XmlNode NodePosicaoXML = envelope.GetElementsByTagName("nfeDadosMsg")[0];

                xmlNFe.RemoveChild(xmlNFe.FirstChild);
                NodePosicaoXML.InnerXml = xmlNFe.InnerXml;
            }

            return envelope;
        }

        /// <summary>
        /// Most enum fields are filled by building a member name "Item" plus the entity's number
        /// and parsing it. For example, Ide_Ambiente 2 becomes "Item2". Enum.Parse throws
        /// ArgumentException when no member has that name.
        /// </summary>
        private TNFeInfNFeIde CriarTag_TNFeInfNFeIde(NFe nfe, string chave) {
            var ide = new TNFeInfNFeIde();

            var cuf = string.Format("Item{0}", nfe.Ide_CodUFEmitente);
            ide.cUF = (TCodUfIBGE)Enum.Parse(typeof(TCodUfIBGE), cuf);
            ide.cNF = nfe.Ide_CodNumericoChaveAcesso.ToString().PadLeft(8, '0');
            ide.natOp = ValidarCampo.ValidarString(nfe.Ide_NaturezaOperacao);
            var mod = string.Format("Item{0}", nfe.Ide_ModeloDocumento);
            ide.mod = (TMod)Enum.Parse(typeof(TMod), mod);
            ide.serie = nfe.Ide_Serie.ToString();
            ide.nNF = nfe.Ide_NumeroNF.ToString();

            // The local date and time is followed by the offset text from
            // FusoHorarioHelper.RetornaUTC.
            var dt = string.Format("{0}{1}", nfe.Ide_DataHoraEmissao.ToString("yyyy-MM-ddTHH:mm:ss"), QuariMex.Util.FusoHorarioHelper.RetornaUTC());
            ide.dhEmi = dt;

            var tpNf = string.Format("Item{0}", nfe.Ide_TipoOperacao);
            ide.tpNF = (TNFeInfNFeIdeTpNF)Enum.Parse(typeof(TNFeInfNFeIdeTpNF), tpNf);

            ide.cDV = nfe.Ide_DigitoVerificador.ToString();
            ide.cMunFG = nfe.Ide_CodMunicipioGerador.ToString();
            var final = string.Format("Item{0}", nfe.Ide_Final);
            ide.indFinal = (TNFeInfNFeIdeIndFinal)Enum.Parse(typeof(TNFeInfNFeIdeIndFinal), final);
            var finNfe = string.Format("Item{0}", nfe.Ide_FinalidadeNFe);
            ide.finNFe = (TFinNFe)Enum.Parse(typeof(TFinNFe), finNfe);
            var dataSaida = string.Empty;
            // dhSaiEnt is written only for model "55" and only when an exit or entry date is set.
            if (nfe.Ide_DataHoraSaidaEntrada > DateTime.MinValue
                && (nfe.Ide_ModeloDocumento.Equals("55"))) {
                dataSaida = string.Format("{0}{1}",
                                        nfe.Ide_DataHoraSaidaEntrada.ToString("yyyy-MM-ddTHH:mm:ss"), QuariMex.Util.FusoHorarioHelper.RetornaUTC());
                ide.dhSaiEnt = dataSaida;
            }

            var destino = string.Format("Item{0}", nfe.Ide_IdentLocalDestino);
            ide.idDest = (TNFeInfNFeIdeIdDest)Enum.Parse(typeof(TNFeInfNFeIdeIdDest), destino);
            var procEmi = string.Format("Item{0}", nfe.Ide_ProcessoNFe);
            ide.procEmi = (TProcEmi)Enum.Parse(typeof(TProcEmi), procEmi);
            var tpAmb = string.Format("Item{0}", nfe.Ide_Ambiente);
            ide.tpAmb = (TAmb)Enum.Parse(typeof(TAmb), tpAmb);
            var tpEmis = string.Format("Item{0}", nfe.Ide_TipoEmissao);
            ide.tpEmis = (TNFeInfNFeIdeTpEmis)Enum.Parse(typeof(TNFeInfNFeIdeTpEmis), tpEmis);
            var tpImp = string.Format("Item{0}", nfe.Ide_TipoImpressao);
            ide.tpImp = (TNFeInfNFeIdeTpImp)Enum.Parse(typeof(TNFeInfNFeIdeTpImp), tpImp);

            var verProc = System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
            ide.verProc = string.Format("{0}.{1}", verProc.FileMajorPart, verProc.FileMinorPart);

            // Any emission type other than Item1 adds the contingency entry time and
            // justification.
            if (!ide.tpEmis.Equals(TNFeInfNFeIdeTpEmis.Item1)) {
                var dataCon = string.Format("{0}{1}",
                                            nfe.Ide_DataHoraEntradaContig.ToString("yyyy-MM-ddTHH:mm:ss"), QuariMex.Util.FusoHorarioHelper.RetornaUTC());
                ide.dhCont = dataCon;
                ide.xJust = ValidarCampo.ValidarString(nfe.Ide_JustificativaContig);
            }
            var valor = string.Format("Item{0}", nfe.Ide_Presencial.ToString());
            ide.indPres = (TNFeInfNFeIdeIndPres)Enum.Parse(typeof(TNFeInfNFeIdeIndPres), valor);

            var tipoOperacao = new int[] { 2, 3, 4, 9 };
            // indIntermed is written only for presence codes 2, 3, 4 or 9 with a non-null
            // indicator. indIntermedSpecified must be set for the serializer to emit it.
            if (tipoOperacao.Contains(nfe.Ide_Presencial) && nfe.Ide_IndicadorIntermediario != null) {
                var indIntermed = string.Format("Item{0}", nfe.Ide_IndicadorIntermediario);
                ide.indIntermed = (TNFeInfNFeIdeIndIntermed)Enum.Parse(typeof(TNFeInfNFeIdeIndIntermed), indIntermed);
                ide.indIntermedSpecified = true;
            }

            #region NFe devolução
            ide.NFref = CriarTag_TNFeInfNFeIdeNFref(nfe);
            #endregion

            return ide;

        }


        /// <summary>
        /// The CNPJ is zero-padded to 14 digits. For environment Item2, the company name is
        /// replaced with a fixed text regardless of the stored name.
        /// </summary>
        private TNFeInfNFeEmit CriarTag_TNFeInfNFeEmit(NFe nfe, TAmb amb) {
            var emit = new TNFeInfNFeEmit();
            emit.ItemElementName = ItemChoiceType2.CNPJ;
            emit.Item = nfe.Emit_CNPJ.ToString().PadLeft(14, '0');
            emit.Item = ValidarCampo.ValidarString(emit.Item);

            emit.xNome = ValidarCampo.ValidarString(nfe.Emit_NomeRazaoSocial, 60);

            if (amb == TAmb.Item2)
                emit.xNome = "NF-E EMITIDA EM AMBIENTE DE HOMOLOGACAO - SEM VALOR FISCAL";

            emit.xFant = ValidarCampo.ValidarString(nfe.Emit_NomeFantasia, 60);
            emit.IE = ValidarCampo.ValidarString(nfe.Emit_InscricaoEstadual);

            // Only for UF code 23 with model "59" and a non-empty value is the state registration
            // left-padded with zeros to 12 characters.
            if (nfe.Ide_CodUFEmitente == 23 && nfe.Ide_ModeloDocumento == "59" && !string.IsNullOrEmpty(nfe.Emit_InscricaoEstadual))
                emit.IE = ValidarCampo.ValidarString(nfe.Emit_InscricaoEstadual.PadLeft(12, '0'), 12);

            emit.IM = ValidarCampo.ValidarString(nfe.Emit_InscricaoMunicipal);
            emit.IEST = nfe.Emit_InscricaoEstadualST;
            emit.CNAE = nfe.Emit_CNAE;
            var regTributario = string.Format("Item{0}", nfe.Emit_CodigoRegimeTributario);
            emit.CRT = (TNFeInfNFeEmitCRT)Enum.Parse(typeof(TNFeInfNFeEmitCRT), regTributario);

            TEnderEmi enderEmit = emit.enderEmit = new TEnderEmi();
            enderEmit.CEP = nfe.Emit_CEP.ToString();
            enderEmit.cMun = nfe.Emit_CodMunicipio.ToString();
            // Country code and name are fixed; their Specified flags make the serializer emit
            // them.
            enderEmit.cPais = TEnderEmiCPais.Item1058;
            enderEmit.cPaisSpecified = true;
            // A phone number is written only when the area code is positive and a number exists;
            // for example, 11 and "33334444" give "1133334444".
            if (nfe.Emit_DDD > 0 && !string.IsNullOrEmpty(nfe.Emit_Telefone))
                enderEmit.fone = $"{nfe.Emit_DDD}{nfe.Emit_Telefone}";
            // Empty number and complement become null, so those elements are left out of the
            // serialized XML.
            enderEmit.nro = string.IsNullOrEmpty(nfe.Emit_Numero) ? null : nfe.Emit_Numero;
            var uf = nfe.Emit_SiglaUF;
            // The UF is parsed from the two-letter code, so a code that is not a TUfEmi member
            // throws.
            enderEmit.UF = (TUfEmi)Enum.Parse(typeof(TUfEmi), uf);
            enderEmit.xBairro = ValidarCampo.ValidarString(nfe.Emit_Bairro);
            enderEmit.xCpl = string.IsNullOrEmpty(nfe.Emit_Complemento) ? null : nfe.Emit_Complemento;
            enderEmit.xCpl = ValidarCampo.ValidarString(enderEmit.xCpl);
            enderEmit.xLgr = ValidarCampo.ValidarString(nfe.Emit_Logradouro);
            enderEmit.xMun = ValidarCampo.ValidarString(nfe.Emit_NomeMunicipio);
            enderEmit.xPais = TEnderEmiXPais.BRASIL;
            enderEmit.xPaisSpecified = true;
            return emit;
        }

        #endregion
    }
}
