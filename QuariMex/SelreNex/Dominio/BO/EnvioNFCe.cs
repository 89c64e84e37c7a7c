/*
 * Builds, signs and submits NFC-e documents to the state tax service (SEFAZ), and handles the
 * contingency path taken when the service status check returns anything other than 107.
 * TransmitirNFCe reloads the note from the repository and checks service status. When the status
 * is 107 it generates, envelopes, transmits and processes the note. Otherwise it marks the note
 * for contingency and saves the generated envelope to disk without sending it;
 * TransmitirNFCeContigencia later loads that saved file and sends it once the status is 107 again.
 * GerarNFCe fills the schema object tree through the CriarTag_* builders, serializes, patches and
 * signs it, then appends the infNFeSupl/QR code block, saving the entity twice along the way.
 * ListIcmsDeson is state shared between the item builder, which rebuilds it, and GerarNFCe, which
 * reads it right after serialization.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using SelreNex.Dominio.BO;
using SelreNex.Dominio.BO.Calculos;
using SelreNex.Dominio.Entidades;
using SelreNex.Dominio.Enumerados;
using SelreNex.Dominio.Schemas.v3_10.leiauteNFe_v3_10;
using SelreNex.Dominio.Util;
using Lansazo.Framework.Repositorio;
using QuariMex.BO;
using QuariMex.Util;
using Ide = SelreNex.Dominio.Schemas.v3_10.leiauteNFe_v3_10.TNFeInfNFeIde;
using Transmissao = SelreNex.Dominio.Util.Transmissao;

namespace SelreNex.Dominio.BO {
    public class EnvioNFCe {
        /// <summary>
        /// Decimal places passed to ValidarCampo.ValidarCampoDecimal for money values and most tax
        /// fields (bases, rates, amounts, vUnCom).
        /// </summary>
        private int _decimal2casas = 2;
        /// <summary>
        /// Decimal places passed for quantities and the taxable unit value: qCom, qTrib, vUnTrib
        /// and the COFINS per-quantity base qBCProd.
        /// </summary>
        private int _decimal4casas = 4;

        /// <summary>
        /// Repositories are created through the factory for each instance; repNfe loads the note in
        /// TransmitirNFCe and persists it at each stage of generation and transmission.
        /// </summary>
        IRepositorio<SelreNex.Dominio.Entidades.NFe> repNfe = RepositorioFactory<SelreNex.Dominio.Entidades.NFe>.CriarRepositorio();
        IRepositorio<NFe_Item> repNfeItens = RepositorioFactory<NFe_Item>.CriarRepositorio();
        IRepositorio<NFe_Duplicata> repNfeDup = RepositorioFactory<NFe_Duplicata>.CriarRepositorio();
        IRepositorio<NFe_Forma_Pagamento> repFormaPag = RepositorioFactory<NFe_Forma_Pagamento>.CriarRepositorio();
        /// <summary>
        /// Item numbers (the nItem strings "1", "2", ...) whose ICMS group supports desoneration
        /// but whose desonerated value is zero or less. CriarTag_TNFeInfNFeDet replaces it with a
        /// new list, CriarTag_ICMS adds to it, and GerarNFCe reads it to strip motDesICMS from
        /// those det elements. It stays null until the first item build.
        /// </summary>
        public IList<string> ListIcmsDeson { get; set; } 
        public EnvioNFCe() {
        }

        #region TransmitirEmContigencia
        /// <summary>
        /// Resends an envelope that TransmitirNFCe saved during contingency. It works on the nfe
        /// passed in, with no repository reload. If the status is still not 107, it sets
        /// emContingencia and changes nothing. If the envelope file is missing, it saves CodMotivo
        /// "999". Otherwise it transmits the file and processes the response.
        /// </summary>
        public void TransmitirNFCeContigencia(NFe nfe, X509Certificate2 certificado, string url, out bool emContingencia) {
            try {


                // The out parameter must be assigned on every path; it only turns true when the
                // status check fails.
                emContingencia = false;

                #region Valida se o SEFAZ está em contingencia..

                // The status URL is chosen by the emitter's UF code and environment, cast to the
                // enums that NFCe_WebServices takes.
                string urlConsultaStatus = NFCe_WebServices.Retorna_URConsultaStatus((Tipo_Cod_Estados_IBGE)(Int16)(nfe.Ide_CodUFEmitente), (Tipo_AmbienteNFe)nfe.Ide_Ambiente);
                int codigoStatus = 0;
                string motivo = "";
                ConsultaStatusServico consStatus = new ConsultaStatusServico();
                // Status code and reason come back through out parameters; only codigoStatus
                // decides the path below.
                consStatus.Consultar(certificado, nfe.Ide_CodUFEmitente.ToString(), (Int16)nfe.Ide_Ambiente, urlConsultaStatus, 0, out codigoStatus, out motivo);

                // verifica se o SEFAZ entrou em contigência.
                if (!codigoStatus.Equals(107)) {
                    // Leaves the note and its saved envelope untouched, so the caller can retry
                    // later with the same file.
                    emContingencia = true;
                    return;
                }

                //Carrega o arquivo enviado anteriormente..
                if (!File.Exists(nfe.XML_Envio)) {
                    // The failure is recorded on the entity and persisted instead of thrown, so
                    // callers see it only through CodMotivo/Motivo.
                    nfe.CodMotivo = "999";
                    nfe.Motivo = "Não foi localizado o arquivo de envio.";
                    repNfe.Salva(nfe);
                    return;
                }
                XmlDocument xmlDocEnv = new XmlDocument();
                // The saved file is already a signed SOAP envelope, so it is sent as loaded,
                // without regenerating the XML or the access key.
                xmlDocEnv.Load(nfe.XML_Envio);

                Transmissao t = new Transmissao();
                // The same Transmissao call as the normal path, applied to the envelope read from
                // disk.
                XmlDocument xmlDocRet = t.TransmitirNFE(xmlDocEnv, certificado, url, null);
                // The raw response is saved to disk with the env_ret_ prefix and its path stored
                // before parsing, so it is kept even if processing fails.
                nfe.XML_Envio_Ret = ProcessadorRegistros.SalvarXML(xmlDocRet, nfe, Tipo_Prefixo_Arquivo_NFE.env_ret_);

                #endregion

                #region Processar o Retorno..
                // Copies cStat/xMotivo/nRec onto the note and saves it.
                ProcessarRetorno(nfe, xmlDocEnv, xmlDocRet);
                #endregion  
            }
            catch (Exception ex) {
                throw ex;
            }
        }
        #endregion

        #region TransmitirNFCe
        /// <summary>
        /// Normal emission entry point. It reloads the note by Id and checks SEFAZ status. Then it
        /// either prepares a contingency envelope (status not 107) or generates, envelopes, saves,
        /// transmits and processes the note. From here on, only the reloaded instance selreNex is
        /// modified and saved, not the nfe argument.
        /// </summary>
        public void TransmitirNFCe(NFe nfe, X509Certificate2 certificado, string url, out bool emContigencia) {
            try {

                //Primeiro vamos obter a nota pelo repositorio por que com o Fluent NHibernate as
                //Coleções de produtos carregada pelo Web Service é diferente dos produtos utilizados no calculo da nota
                //Então vamos zerar a lista de produtos, carregar eles novamente e finalmente recalcular a nfe.
                NFe selreNex = this.repNfe.Retorna(nfe.Id); 

                // Assigned before any early return so the out parameter is always set.
                emContigencia = false;

                #region Valida se o SEFAZ está em contingencia..

                // Uses the reloaded entity's UF and environment to pick the status service URL.
                string urlConsultaStatus = NFCe_WebServices.Retorna_URConsultaStatus((Tipo_Cod_Estados_IBGE)(Int16)(selreNex.Ide_CodUFEmitente), (Tipo_AmbienteNFe)selreNex.Ide_Ambiente);
                int codigoStatus = 0;
                string motivo = "";
                ConsultaStatusServico consStatus = new ConsultaStatusServico();
                // The zero argument is passed through to the status query unchanged; only
                // codigoStatus is inspected afterwards.
                consStatus.Consultar(certificado, selreNex.Ide_CodUFEmitente.ToString(), (Int16)selreNex.Ide_Ambiente, urlConsultaStatus, 0, out codigoStatus, out motivo);

                // verifica se o SEFAZ entrou em contigência.
                if (!codigoStatus.Equals(107)) {
                    // Any code other than 107 is treated as contingency, including failures that
                    // leave codigoStatus at its initial 0.
                    emContigencia = true;

                    // Only the first contingency attempt prepares data. If the note is already
                    // necessitaContigencia, the method returns without regenerating, so the
                    // envelope file written earlier and its access key stay the ones
                    // TransmitirNFCeContigencia will send.
                    if (selreNex.Situacao != (int)(TipoSituacaoNfe.necessitaContigencia)) {
                        // Preparando dado para o EnvioContigencia
                        selreNex.CodMotivo = "004";
                        // CodMotivo/Motivo record the contingency state on the entity until a
                        // transmission response overwrites them.
                        selreNex.Motivo = "004 - NFe em Contingencia";
                        // This timestamp feeds dhCont in the ide tag; GerarNFCe only replaces it
                        // when it is DateTime.MinValue.
                        selreNex.Ide_DataHoraEntradaContig = DateTime.Now; // Assumindo a DataHora Atual.
                        // Ide_TipoEmissao is one of the parts concatenated into the access key in
                        // GerarNFCe, so the key generated below carries 9 in that position instead
                        // of the previous emission type.
                        selreNex.Ide_TipoEmissao = 9; // Definindo a opção 9 = Contingencia
                        // A non-empty justification is what makes CriarTag_TNFeInfNFeIde emit
                        // dhCont and xJust.
                        selreNex.Ide_JustificativaContig = "Erro de Comunicacao com o servidor da SEFAZ"; // Informando na justificativa a falha de comunicação com a SEFAZ.
                        // The new Situacao is the guard checked above; it makes repeated calls
                        // skip regeneration.
                        selreNex.Situacao = (int)(TipoSituacaoNfe.necessitaContigencia);

                        //Criando o XML da nota..
                        System.Xml.XmlDocument xmlNFCe = GerarNFCe(selreNex, certificado);

                        //Envolvendo o XML
                        XmlDocument xmlEnv = CriarEnvelope(xmlNFCe, selreNex.Ide_CodUFEmitente.ToString());

                        // The envelope is written with the env_ prefix and its path kept in
                        // XML_Envio, which TransmitirNFCeContigencia later checks with File.Exists
                        // and loads.
                        selreNex.XML_Envio = ProcessadorRegistros.SalvarXML(xmlEnv, selreNex, Tipo_Prefixo_Arquivo_NFE.env_);
                        // Persisted without transmission; no response processing happens on this
                        // path.
                        repNfe.Salva(selreNex);
                    }
                    // Returns with emContigencia true in both contingency branches.
                    return;
                }
                #endregion

                //Criando o XML da nota..
                XmlDocument xmlNFe = GerarNFCe(selreNex, certificado);

                //Envolvendo o XML
                XmlDocument xmlEnvio = CriarEnvelope(xmlNFe, selreNex.Ide_CodUFEmitente.ToString());

                // The envelope path is stored before transmission, so the sent file exists even if
                // the call below throws; the entity itself is persisted by GerarNFCe and later by
                // ProcessarRetorno.
                selreNex.XML_Envio = ProcessadorRegistros.SalvarXML(xmlEnvio, selreNex, Tipo_Prefixo_Arquivo_NFE.env_);

                //Transmitindo a NFe para a SEFAZ
                Transmissao t = new Transmissao();
                // The url parameter is the submission endpoint; the status URL above is derived
                // separately from UF and environment.
                XmlDocument xmlRetorno = t.TransmitirNFE(xmlEnvio, certificado, url, null);

                // The response path is stored on the entity, and ProcessarRetorno saves it along
                // with the parsed fields.
                selreNex.XML_Envio_Ret = ProcessadorRegistros.SalvarXML(xmlRetorno, selreNex, Tipo_Prefixo_Arquivo_NFE.env_ret_);

                //Processa o retorno
                ProcessarRetorno(selreNex, xmlEnvio, xmlRetorno);
            }
            catch (Exception ex) {
                throw ex;
            }
        }
        #endregion

        #region privates

        /// <summary>
        /// Reads the first cStat, xMotivo and nRec found anywhere in the response document; a
        /// missing tag leaves its value empty. For example, cStat "225" with xMotivo "abc" gives
        /// Motivo "225 - abc", and a response lacking both gives " - ".
        /// </summary>
        private void ProcessarRetorno(NFe selreNex, XmlDocument xmlEnvio, XmlDocument xmlRetorno) {
            //Extraindo os valores do XML de retorno
            string codMotivo = string.Empty;
            // GetElementsByTagName searches the whole document in order, so when the response
            // holds several cStat elements, the first one wins.
            if (xmlRetorno.GetElementsByTagName("cStat").Count > 0) {
                codMotivo = xmlRetorno.GetElementsByTagName("cStat")[0].InnerText;
            }

            string txtMotivo = string.Empty;
            if (xmlRetorno.GetElementsByTagName("xMotivo").Count > 0) {
                txtMotivo = xmlRetorno.GetElementsByTagName("xMotivo")[0].InnerText;
            }

            string nRec = string.Empty;
            // nRec is present only when the response carries a receipt; otherwise NumeroRecibo is
            // saved as an empty string.
            if (xmlRetorno.GetElementsByTagName("nRec").Count > 0) {
                nRec = xmlRetorno.GetElementsByTagName("nRec")[0].InnerText;
            }

            // Combined code and text form the Motivo shown for the note.
            string motivo = string.Format("{0} - {1}", codMotivo, txtMotivo);

            string inerXmlEnvio = string.Empty;
            if (xmlEnvio.GetElementsByTagName("nfeDadosMsg").Count > 0) {
                inerXmlEnvio = xmlEnvio.GetElementsByTagName("nfeDadosMsg")[0].InnerXml; ;
            }

            //Atualizando a tabela NFe
            selreNex.Motivo = motivo;
            // CodMotivo is overwritten even with an empty string when the response has no cStat.
            selreNex.CodMotivo = codMotivo;
            selreNex.NumeroRecibo = nRec;
            // Situacao becomes naoConsultada whatever cStat says; an error is recorded only
            // through CodMotivo and Motivo.
            selreNex.Situacao = (Int32)TipoSituacaoNfe.naoConsultada;
            // Persists the response fields and, through the same entity, the XML_Envio and
            // XML_Envio_Ret paths set by the caller.
            repNfe.Salva(selreNex);
        }
        /// <summary>
        /// Generates the signed NFC-e XML for one note. Steps: fill default dates, build the access
        /// key, build ide/emit/dest, compute totals and save, build det/total/transp/pag/infAdic,
        /// serialize, strip motDesICMS where required, sign and append the signature, then store
        /// the digest and QR value, append infNFeSupl and save again. It returns the document
        /// before enveloping.
        /// </summary>
        private System.Xml.XmlDocument GerarNFCe(NFe selreNex, System.Security.Cryptography.X509Certificates.X509Certificate2 certificado) {
            TEnviNFe enviNFe = new TEnviNFe();
            // A lot holding a single note, with idLote "0", indSinc Item0 and layout version 3.10;
            // infNFe carries the same version below.
            enviNFe.idLote = "0";
            enviNFe.indSinc = TEnviNFeIndSinc.Item0;
            enviNFe.versao = "3.10";

            TNFe nfe = new TNFe();
            enviNFe.NFe = new TNFe[] { nfe };

            TNFeInfNFe infnfe = new TNFeInfNFe();
            nfe.infNFe = infnfe;
			
			// Date fields still at DateTime.MinValue (unset) are replaced with the current time
			// before saving. Ide_DataHoraEntradaContig is later read for dhCont when a
			// justification exists.
			selreNex.DataHoraAutorizacao = selreNex.DataHoraAutorizacao == DateTime.MinValue ? DateTime.Now : selreNex.DataHoraAutorizacao; 
            selreNex.Ide_DataHoraEntradaContig = selreNex.Ide_DataHoraEntradaContig == DateTime.MinValue ? DateTime.Now : selreNex.Ide_DataHoraEntradaContig; 
            selreNex.Issqn_DataServico = selreNex.Issqn_DataServico == DateTime.MinValue ? DateTime.Now : selreNex.Issqn_DataServico;

            //Código Numérico Que Compõe a Chave de Acesso
            selreNex.Ide_CodNumericoChaveAcesso = selreNex.Id;

            // Filled by GerarChaveCompleta through its out parameter. The key base is the UF code,
            // emission yyMM, CNPJ padded to 14, model to 2, series to 3, number to 9, one
            // emission-type character and the numeric code padded to 8; the numeric code is the
            // entity Id. For example, series 1 becomes "001", number 57 becomes "000000057" and Id
            // 1234 becomes "00001234". PadLeft never truncates, so a longer value widens the key.
            int digitoVerificador = 0;
            //Retornando a chave gerada...
            string chave = NotaFiscalHelper.GerarChaveCompleta(
                string.Format("{0}{1}{2}{3}{4}{5}{6}{7}",
                 selreNex.Ide_CodUFEmitente,
                 selreNex.Ide_DataHoraEmissao.ToString("yyMM"),
                 selreNex.Emit_CNPJ.PadLeft(14, '0'),
                 selreNex.Ide_ModeloDocumento.PadLeft(2, '0'),
                 selreNex.Ide_Serie.ToString().PadLeft(3, '0'),
                 selreNex.Ide_NumeroNF.ToString().PadLeft(9, '0'),
                 selreNex.Ide_TipoEmissao.ToString(), //Default é 1
                 selreNex.Ide_CodNumericoChaveAcesso.ToString().PadLeft(8, '0')
                 ), out digitoVerificador);

            //Incluindo o valor do digito verificado no objeto no selreNex
            selreNex.Ide_DigitoVerificador = digitoVerificador;
            // The full key is stored on the entity, and the check digit later becomes cDV in the
            // ide tag, so the key must be built before CriarTag_TNFeInfNFeIde runs.
            selreNex.Ide_ChaveAcessoNFe = chave;

            // The infNFe Id attribute is "NFe" followed by the key; the signing step below targets
            // the "infNFe" element.
            infnfe.Id = string.Format("NFe{0}", chave);
            infnfe.versao = "3.10";

            // ide is built first because its parsed tpAmb is handed to emit, dest and det, which
            // swap names for homologation text when it is Item2.
            infnfe.ide = CriarTag_TNFeInfNFeIde(selreNex, chave);
            infnfe.emit = CriarTag_TNFeInfNFeEmit(selreNex, infnfe.ide.tpAmb);
            // dest may be null when neither CPF nor CNPJ is filled, in which case no dest element
            // is serialized.
            infnfe.dest = CriarTag_TNFeInfNFeDest(selreNex, infnfe.ide.tpAmb);

            //Calcular a Nota....
            SELRENEX_Calc.CalcularTotalNFE(selreNex);
            // Totals are computed after ide/emit/dest and before det/total, because those two
            // builders read the item and total values that CalcularTotalNFE writes. The save keeps
            // the key and computed values even if later steps throw.
            this.repNfe.Salva(selreNex);

            // Also rebuilds ListIcmsDeson, which the det loop after serialization depends on, so
            // it has to run before that loop.
            infnfe.det = CriarTag_TNFeInfNFeDet(selreNex, infnfe.ide.tpAmb);
            // Reads the Icms_* totals just computed by CalcularTotalNFE.
            infnfe.total = CriarTag_TNFeInfNFeTotal(selreNex);
            infnfe.transp = CriarTag_TNFeInfNFeTransp(selreNex);

            // One pag entry per FormasPgto element.
            infnfe.pag = CriarTag_TNFeInfNFePag(selreNex);
            infnfe.infAdic = CriarTag_TNFeInfNFeInfAdic(selreNex);

            //Chamando o serializador do XML...
            XmlDocument xmlNFeSerializado = Serializacao.Serializar<TEnviNFe>(enviNFe, "http://www.portalfiscal.inf.br/nfe");

            // An empty serialization result stops generation before signing or saving.
            if (string.IsNullOrEmpty(xmlNFeSerializado.InnerXml))
                throw new Exception("Não foi possível gerar o xml");

            //Remover Tag Desoneração nos itens do XML
            foreach (XmlElement x in xmlNFeSerializado.GetElementsByTagName("det")) {
                // The code takes the first attribute of each serialized det element as its nItem
                // and matches it against ListIcmsDeson. For listed items, the first motDesICMS
                // under that det is removed, so it does not appear without vICMSDeson. A listed
                // item must carry that element, otherwise removeNode is null and the next line
                // throws.
                if(ListIcmsDeson.Contains(x.Attributes[0].Value)) {
                    XmlNode removeNode = x.GetElementsByTagName("motDesICMS")[0];
                    removeNode.ParentNode.RemoveChild(removeNode);
                }
        
            }


            //Assinando o XmlNFCe
            XmlElement nfeAssinado = AssinarXML.AssinarXmlNfe(xmlNFeSerializado, "infNFe", certificado);

            //Obtendo a TAG NFe
            XmlNode tagNFe = xmlNFeSerializado.GetElementsByTagName("NFe")[0];

            // The signature element from AssinarXmlNfe is appended as the last child of NFe, after
            // infNFe. When no NFe element exists nothing is appended, but nfeAssinado is still
            // read below.
            if (tagNFe != null) {
                //Podemos afirmar que se chegou nese trecho do código
                //Isso significa que nos objetos atribuimos nos objetos corretos.
                //Caso contrario acontecería um erro na serialização de dados

                tagNFe.AppendChild(nfeAssinado);

                // Only when the emitter's UF code is 41, an explicit xmlns attribute holding the
                // NFe element's own namespace URI is added to it.
                if (selreNex.Ide_CodUFEmitente == 41) {
                    XmlAttribute temp = xmlNFeSerializado.CreateAttribute("xmlns");
                    temp.Value = tagNFe.NamespaceURI;
                    tagNFe.Attributes.Append(temp);
                }
            }

            // The DigestValue comes from the signature just produced, so it can only be stored
            // after signing. It is stored before the QR code value is computed from the entity.
            selreNex.Digest_Value = nfeAssinado.GetElementsByTagName("DigestValue")[0].InnerText;
            // The QR value is kept on the entity and then written into the qrCode element by
            // CriarTag_TNFeInfNFeSupl, so this line must precede that call.
            selreNex.Valor_QrCode = new QRCodeHelper().CalcularValorQRCode(selreNex, false);

            //Adicionando a TAG InfoAdicionais Suplemementar.
            CriarTag_TNFeInfNFeSupl(selreNex, xmlNFeSerializado);

            // The second save persists the digest and the QR code value.
            this.repNfe.Salva(selreNex);

            // Returns the signed document with infNFeSupl; callers still need CriarEnvelope before
            // transmission.
            return xmlNFeSerializado;
        }
        /// <summary>
        /// Wraps the generated document in the SOAP request template, setting cUF and placing the
        /// note inside nfeDadosMsg. Count() on the template string counts characters, so only an
        /// empty template raises the exception.
        /// </summary>
        private XmlDocument CriarEnvelope(XmlDocument xmlNFe, string codUF) {
            if (QuariMex.SOAP_Envelopes.SOAP_Request_NfCeRecepcao2_v3_10.Count() == 0)
                throw new Exception("O envelope SOAP da NF-e de envio não foi localizado");

            XmlDocument xmlEnvelope = new XmlDocument();

            // Each call parses a fresh copy of the template, so envelopes don't share nodes.
            xmlEnvelope.LoadXml(QuariMex.SOAP_Envelopes.SOAP_Request_NfCeRecepcao2_v3_10);

            //Inserindo o Estado
            if (xmlEnvelope.GetElementsByTagName("cUF").Count > 0) {
                // cUF receives the emitter's UF code as text; a template without cUF is left
                // unchanged.
                xmlEnvelope.GetElementsByTagName("cUF")[0].InnerText = codUF;
            }

            //Localizando e incluingo o codigo no nfeDadosMsg..
            if (xmlEnvelope.GetElementsByTagName("nfeDadosMsg").Count > 0) {
                //Localizando..
                XmlNode nfeDados = xmlEnvelope.GetElementsByTagName("nfeDadosMsg")[0];

                //Removendo o nó da NF-E do arquivo de "Recepção";
                XmlNode nfeParaRemover = xmlNFe.FirstChild;
                // The serialized document's first child is removed from xmlNFe itself, so the
                // caller's document is changed. If that first child were the enviNFe element,
                // nothing would remain to copy; the serializer's output must start with a leading
                // node such as an XML declaration.
                xmlNFe.RemoveChild(nfeParaRemover);

                // Assigning InnerXml reparses the remaining markup inside the envelope's document,
                // replacing any placeholder content of nfeDadosMsg.
                nfeDados.InnerXml = xmlNFe.InnerXml;
            }

            // If the template has no nfeDadosMsg, the envelope is returned without the note.
            return xmlEnvelope;
        }
        /// <summary>
        /// Builds ide by turning numeric entity values into schema enum names of the form "Item{n}"
        /// and parsing them with Enum.Parse. A value with no matching member throws
        /// ArgumentException. For example, a UF code of 35 becomes "Item35" and must exist in
        /// TCodUfIBGE.
        /// </summary>
        private TNFeInfNFeIde CriarTag_TNFeInfNFeIde(NFe selreNex, string chave) {
            TNFeInfNFeIde ide = new TNFeInfNFeIde();

            string codUf = string.Format("Item{0}", selreNex.Ide_CodUFEmitente);

            ide.cUF = (TCodUfIBGE)Enum.Parse(typeof(TCodUfIBGE), codUf);
            // Uses the same 8-digit padding as the numeric code inside the access key, so cNF
            // matches the key.
            ide.cNF = selreNex.Ide_CodNumericoChaveAcesso.ToString().PadLeft(8, '0');
            ide.natOp = selreNex.Ide_NaturezaOperacao;

            string pgto = string.Format("Item{0}", selreNex.Ide_IndicadorFormaPgto);
            // Payment indicator, parsed with the same "Item{n}" pattern.
            ide.indPag = (TNFeInfNFeIdeIndPag)Enum.Parse(typeof(TNFeInfNFeIdeIndPag), pgto);

            string modeloDoc = string.Format("Item{0}", selreNex.Ide_ModeloDocumento);
            // The model string is used unpadded here, while the key pads it to two characters.
            ide.mod = (TMod)Enum.Parse(typeof(TMod), modeloDoc);

            ide.serie = selreNex.Ide_Serie.ToString();
            ide.nNF = selreNex.Ide_NumeroNF.ToString();

            //------------------------------------------------
            if (!string.IsNullOrEmpty(selreNex.Ide_JustificativaContig)) { // Somente Contigencia preenche este dados.
                // The date/time is formatted as yyyy-MM-ddTHH:mm:ss, and the 'T' is copied
                // literally; whatever FusoHorarioHelper.RetornaUTC returns is appended.
                string dhCont = string.Format("{0}{1}", selreNex.Ide_DataHoraEntradaContig.ToString("yyyy-MM-ddTHH:mm:ss"), QuariMex.Util.FusoHorarioHelper.RetornaUTC());
                ide.dhCont =  dhCont;
                // dhCont and xJust are filled only together, and only when a justification exists.
                ide.xJust = selreNex.Ide_JustificativaContig;
            }
            //-------------------------------------------------


            // Crio o DATETIME a partir
            string dtEmissao = string.Format("{0}{1}", selreNex.Ide_DataHoraEmissao.ToString("yyyy-MM-ddTHH:mm:ss"), QuariMex.Util.FusoHorarioHelper.RetornaUTC());
            // dhEmi uses the same format plus suffix as dhCont.
            ide.dhEmi = dtEmissao;

            string tpnf = string.Format("Item{0}", selreNex.Ide_TipoOperacao);
            ide.tpNF = (TNFeInfNFeIdeTpNF)Enum.Parse(typeof(TNFeInfNFeIdeTpNF), tpnf);

            string idDest = string.Format("Item{0}", selreNex.Ide_IdentLocalDestino);
            ide.idDest = (TNFeInfNFeIdeIdDest)Enum.Parse(typeof(TNFeInfNFeIdeIdDest), idDest);
            
            // Municipality code written as its plain ToString form.
            ide.cMunFG = selreNex.Ide_CodMunicipioGerador.ToString();

            string tpImp = string.Format("Item{0}", selreNex.Ide_TipoImpressao);
            ide.tpImp = (TNFeInfNFeIdeTpImp)Enum.Parse(typeof(TNFeInfNFeIdeTpImp), tpImp);

            string tpEmis = string.Format("Item{0}", selreNex.Ide_TipoEmissao);
            // Parsed from Ide_TipoEmissao, which the contingency path sets to 9, so the result
            // must exist as Item9.
            ide.tpEmis = (TNFeInfNFeIdeTpEmis)Enum.Parse(typeof(TNFeInfNFeIdeTpEmis), tpEmis);
            // Check digit produced during key generation in GerarNFCe.
            ide.cDV = selreNex.Ide_DigitoVerificador.ToString();

            string tpAmb = string.Format("Item{0}", selreNex.Ide_Ambiente);
            // This parsed value is what GerarNFCe passes to emit, dest and det.
            ide.tpAmb = (TAmb)Enum.Parse(typeof(TAmb), tpAmb);

            string finNFe = string.Format("Item{0}", selreNex.Ide_FinalidadeNFe);
            ide.finNFe = (TFinNFe)Enum.Parse(typeof(TFinNFe), finNFe);

            // Fixed value, not read from the entity.
            ide.indFinal = TNFeInfNFeIdeIndFinal.Item1; //Consumidor final.

            string indPresType = string.Format("Item{0}", selreNex.Ide_Presencial.ToString());
            // Presence indicator, parsed with the same pattern.
            ide.indPres = (TNFeInfNFeIdeIndPres)Enum.Parse(typeof(TNFeInfNFeIdeIndPres), indPresType);

            string procEmi = string.Format("Item{0}", selreNex.Ide_ProcessoNFe);            
            ide.procEmi = (TProcEmi)Enum.Parse(typeof(TProcEmi), procEmi);

            // Trimmed, since the stored value may carry padding.
            ide.verProc = selreNex.Ide_VersaoProcesso.ToString().Trim();

            return ide;
        }
        /// <summary>
        /// Builds emit from the entity's emitter fields. The name is replaced with fixed text in
        /// homologation (Item2).
        /// </summary>
        private TNFeInfNFeEmit CriarTag_TNFeInfNFeEmit(NFe selreNex, TAmb amb) {
            TNFeInfNFeEmit tagEmit = new TNFeInfNFeEmit();

            tagEmit.ItemElementName = ItemChoiceType2.CNPJ;
            // CNPJ is always used, left-padded with zeros to 14 characters.
            tagEmit.Item = selreNex.Emit_CNPJ.ToString().PadLeft(14, '0');
            tagEmit.xNome = ValidarCampo.ValidarString(selreNex.Emit_NomeRazaoSocial, 0);
            tagEmit.IE = selreNex.Emit_InscricaoEstadual;
            
            string codigoRegime = string.Format("Item{0}", selreNex.Emit_CodigoRegimeTributario);

            // Tax regime code, e.g. 1 becomes "Item1".
            tagEmit.CRT = (TNFeInfNFeEmitCRT)Enum.Parse(typeof(TNFeInfNFeEmitCRT), codigoRegime);

            if (amb == TAmb.Item2) {
                // Overrides the name already validated above.
                tagEmit.xNome = "NOTA FISCAL EMITIDA EM AMBIENTE DE HOMOLOGACAO - SEM VALOR";
            }

            TEnderEmi enderEmit = new TEnderEmi();
            tagEmit.enderEmit = enderEmit;
            // CEP and municipality code are written in their ToString form.
            enderEmit.CEP = selreNex.Emit_CEP.ToString();
            enderEmit.cMun = selreNex.Emit_CodMunicipio.ToString();
            enderEmit.nro = selreNex.Emit_Numero;

            string siglaEstado = selreNex.Emit_SiglaUF;
            // The UF abbreviation must exactly match a TUfEmi member name; this Enum.Parse
            // overload is case-sensitive.
            enderEmit.UF = (TUfEmi)Enum.Parse(typeof(TUfEmi), siglaEstado);
            enderEmit.xBairro = ValidarCampo.ValidarString(selreNex.Emit_Bairro, 0);
            enderEmit.xLgr = ValidarCampo.ValidarString(selreNex.Emit_Logradouro, 0);
            enderEmit.xMun = ValidarCampo.ValidarString(selreNex.Emit_NomeMunicipio, 0);

            return tagEmit;
        }
        /// <summary>
        /// Builds dest, or returns null when the consumer has no CPF or CNPJ.
        /// </summary>
        private TNFeInfNFeDest CriarTag_TNFeInfNFeDest(NFe selreNex, TAmb amb) {
            //Se o CNPJ e o CPF estiverem em branco/vazio terei o valores em decimal sendo 0 (Zero).

            decimal vCPFDest = selreNex.Dest_CPF == "" ? 0 : Convert.ToDecimal(selreNex.Dest_CPF); //E assim sucessivamente os mais são validados em cima desta solução.
            // A null string converts to 0 through Convert.ToDecimal, like the empty check.
            // Formatted values with dots or dashes throw FormatException.
            decimal vCNPJDest = selreNex.Dest_CNPJ == "" ? 0 : Convert.ToDecimal(selreNex.Dest_CNPJ);
            // With no document number, the note goes out without a dest element.
            if (vCNPJDest == 0 && vCPFDest == 0) {
                return null;
            }

            TNFeInfNFeDest dest = new TNFeInfNFeDest();
            
            // CNPJ wins when both are filled.
            if (vCNPJDest > 0) {
                dest.ItemElementName = ItemChoiceType3.CNPJ;
                dest.Item = selreNex.Dest_CNPJ.ToString().PadLeft(14, '0');
            }
            else {
                dest.ItemElementName = ItemChoiceType3.CPF;
                // CPF is left-padded to 11, so "1234567890" becomes "01234567890".
                dest.Item = selreNex.Dest_CPF.ToString().PadLeft(11, '0');
            }

            dest.xNome = ValidarCampo.ValidarString(selreNex.Dest_NomeRazaoSocial, 0);

            if (amb == TAmb.Item2) {
                // The homologation override replaces the validated name.
                dest.xNome = "NF-E EMITIDA EM AMBIENTE DE HOMOLOGACAO - SEM VALOR FISCAL";
            }
            string dIndIEDest = string.Format("Item{0}", selreNex.Dest_IndicadorIE);
            // The IE indicator is parsed first, and IE is written only when it is Item1.
            dest.indIEDest = (TNFeInfNFeDestIndIEDest)Enum.Parse(typeof(TNFeInfNFeDestIndIEDest), dIndIEDest);
            if (dest.indIEDest == TNFeInfNFeDestIndIEDest.Item1) {
                dest.IE = selreNex.Dest_InscricaoEstadual;
            }
            // The address group is written only when street, number, district, city name and UF
            // are all non-empty; a partial address gives dest with no enderDest.
            if (!String.IsNullOrEmpty(selreNex.Dest_Logradouro) && !String.IsNullOrEmpty(selreNex.Dest_Numero) && !String.IsNullOrEmpty(selreNex.Dest_Bairro) && !String.IsNullOrEmpty(selreNex.Dest_NomeMunicipio) && !String.IsNullOrEmpty(selreNex.Dest_SiglaUF)) {
                dest.enderDest = new TEndereco();
                dest.enderDest.xLgr = ValidarCampo.ValidarString(selreNex.Dest_Logradouro, 0);
                dest.enderDest.nro = selreNex.Dest_Numero;
                dest.enderDest.xBairro = ValidarCampo.ValidarString(selreNex.Dest_Bairro, 0);
                dest.enderDest.cMun = selreNex.Dest_CodMunicipio.ToString();
                dest.enderDest.xMun = ValidarCampo.ValidarString(selreNex.Dest_NomeMunicipio, 0);
                // The UF abbreviation must match a TUf member name exactly.
                TUf _uf = (TUf)Enum.Parse(typeof(TUf), selreNex.Dest_SiglaUF);
                dest.enderDest.UF = _uf;
                // CEP is copied as stored, without formatting.
                dest.enderDest.CEP = (selreNex.Dest_CEP);
            }

            return dest;
        }
        /// <summary>
        /// Builds one det per product in selreNex.Produtos order, numbering items from 1. It also
        /// rebuilds ListIcmsDeson through the ICMS builder.
        /// </summary>
        private TNFeInfNFeDet[] CriarTag_TNFeInfNFeDet(NFe selreNex, TAmb amb){
            IList<TNFeInfNFeDet> listaNfeDet = new List<TNFeInfNFeDet>();
            // Reset on each generation, so item numbers from an earlier note don't leak into this
            // one.
            ListIcmsDeson = new List<string>();

            int numeroItem = 1;
            foreach (NFe_Item nfeItem in selreNex.Produtos) {
                TNFeInfNFeDet nfeDet = new TNFeInfNFeDet();
                // nItem is the running counter as a string; the same string goes to the imposto
                // builder and is matched later against det attributes.
                nfeDet.nItem = numeroItem.ToString();
                            
                //Tag Produtos Serviços
                TNFeInfNFeDetProd detProd = nfeDet.prod = new TNFeInfNFeDetProd();
                detProd.cProd = nfeItem.Prod_Codigo;
                // Empty strings are the default when no valid barcode is stored.
                detProd.cEAN = String.Empty;
                detProd.cEANTrib = String.Empty;
                
                IList<int> codEanValido = new List<int>();
                // Only barcodes whose length is 8, 12, 13 or 14 are accepted; any other length
                // leaves cEAN/cEANTrib empty.
                codEanValido.Add(8);            // Codigo EAN8
                codEanValido.Add(12);     // Codigo EANUpc
                codEanValido.Add(13);     // Codigo EAN13
                codEanValido.Add(14);    // Codigo DUN14

                // The null check comes before Length, so items without a barcode don't throw.
                if (nfeItem.Prod_CodigoEAN != null && codEanValido.Contains(nfeItem.Prod_CodigoEAN.Length)) {
                    detProd.cEAN = nfeItem.Prod_CodigoEAN;
                }

                if (nfeItem.Prod_CodEANTrib != null && codEanValido.Contains(nfeItem.Prod_CodEANTrib.Length)) {
                    detProd.cEANTrib = nfeItem.Prod_CodEANTrib;
                }

                detProd.xProd = ValidarCampo.ValidarString(nfeItem.Prod_Descricao, 0);
                if (amb == TAmb.Item2) {
                    // In homologation every item description is replaced with fixed text.
                    detProd.xProd = "NOTA FISCAL EMITIDA EM AMBIENTE DE HOMOLOGACAO - SEM VALOR FISCAL";
                }
                // Dots are stripped from NCM, so "1234.56.78" becomes "12345678".
                detProd.NCM = ValidarCampo.RemoverCaracteres(nfeItem.Prod_NCM, ".");

                string cfop = string.Format("Item{0}", nfeItem.Prod_CFOP);
                // CFOP is parsed as "Item" plus its digits and must exist in TCfop.
                detProd.CFOP = (TCfop)Enum.Parse(typeof(TCfop), cfop);

                detProd.uCom = ValidarCampo.ValidarString(nfeItem.Prod_UnidadeComercial, 0);
                // Commercial quantity uses 4 decimal places, while unit value and total use 2.
                detProd.qCom = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_QuantidadeComercial, _decimal4casas, '.');
                detProd.vUnCom = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_ValorUnitario, _decimal2casas, '.');
                detProd.vProd = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_ValorTotalProdutos, _decimal2casas, '.');

                // An empty taxable unit becomes an empty string rather than a validated one.
                detProd.uTrib = string.IsNullOrEmpty(nfeItem.Prod_UnidadeTributavel) ? string.Empty : ValidarCampo.ValidarString(nfeItem.Prod_UnidadeTributavel, 0);
                detProd.qTrib = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_QuantidadeTributavel, _decimal4casas, '.');
                // The taxable unit value uses 4 decimal places, unlike vUnCom.
                detProd.vUnTrib = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_ValorUnitarioTrib, _decimal4casas, '.');

                // Discount and other charges are written only when positive; otherwise the fields
                // stay null and are left out.
                if (nfeItem.Prod_ValorTotalDesconto > 0) {
                    detProd.vDesc = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_ValorTotalDesconto, _decimal2casas, '.');
                }

                if (nfeItem.Prod_ValorOutro > 0) {
                    detProd.vOutro = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_ValorOutro, _decimal2casas, '.');
                }

                string pTot = string.Format("Item{0}", nfeItem.Prod_IndicadorTotal);
                // Total indicator, parsed with the same "Item{n}" pattern.
                detProd.indTot = (TNFeInfNFeDetProdIndTot)Enum.Parse(typeof(TNFeInfNFeDetProdIndTot), pTot);
                
                // ICMS codes, covering both CST and CSOSN values, that allow CEST to be sent.
                IList<int> listaIcmsST = new List<int>();
                listaIcmsST.Add(10);
                listaIcmsST.Add(201);
                listaIcmsST.Add(30);
                listaIcmsST.Add(202);
                listaIcmsST.Add(60);
                listaIcmsST.Add(203);
                listaIcmsST.Add(70);
                listaIcmsST.Add(500);
                listaIcmsST.Add(90);
                listaIcmsST.Add(900);

                // CEST is written only when it has exactly 7 characters and the item's ICMS code
                // is in the list above.
                if (!String.IsNullOrEmpty(nfeItem.CEST) && nfeItem.CEST.Length == 7 && listaIcmsST.Contains(nfeItem.Prod_IcmsCst)) {
                    detProd.CEST = nfeItem.CEST;
                }
                // The item number string lets CriarTag_ICMS record items without desoneration.
                nfeDet.imposto = CriarTag_TNFeInfNFeDetImposto(nfeItem, nfeDet.nItem);
                listaNfeDet.Add(nfeDet);
                numeroItem++;
            }

            return listaNfeDet.ToArray();
        }
        /// <summary>
        /// Builds the imposto group for one item: ICMS through CriarTag_ICMS, then PIS and COFINS
        /// chosen by their CST ranges.
        /// </summary>
        private TNFeInfNFeDetImposto CriarTag_TNFeInfNFeDetImposto(NFe_Item nfeItem, string numeroItem) {
            TNFeInfNFeDetImposto dImposto = new TNFeInfNFeDetImposto();

            //Monto a classe ICMS...
            IList<Object> lstItensICMS = new List<Object>();
            // A null ICMS result, for an unlisted CST, leaves Items as an empty array.
            object _ICMS = CriarTag_ICMS(nfeItem, numeroItem);
            if (_ICMS != null) {
                TNFeInfNFeDetImpostoICMS dICMS = new TNFeInfNFeDetImpostoICMS();
                dICMS.Item = _ICMS;
                lstItensICMS.Add(dICMS);
            }

            dImposto.Items = lstItensICMS.ToArray();

            //PIS
            dImposto.PIS = new TNFeInfNFeDetImpostoPIS();
            //Decidindo o tipo correto do imposto PIS
            switch (nfeItem.Prod_PisCst) {
                // Labels such as 08 and 09 are ordinary decimal literals in C#, which has no octal
                // literals, so they match 8 and 9. CST 1 and 2 use the rate-based group.
                case 01:
                case 02:
                    object _PISAliq = CriarTag_PISAliq(nfeItem);
                    dImposto.PIS.Item = _PISAliq;
                    break;
                // CST 3 uses the quantity-based group.
                case 03:
                    object _PISQtde = CriarTag_PISQtde(nfeItem);
                    dImposto.PIS.Item = _PISQtde;
                    break;
                // CST 4 to 9 use the group that carries only the CST.
                case 04:
                case 05:
                case 06:
                case 07:
                case 08:
                case 09:
                    object _PISNt = CriarTag_PISNt(nfeItem);
                    dImposto.PIS.Item = _PISNt;
                    break;
                // CST 49 to 56, 60 to 67, 70 to 75, 98 and 99 use the group with a base, rate and
                // value.
                case 49:
                case 50:
                case 51:
                case 52:
                case 53:
                case 54:
                case 55:
                case 56:
                case 60:
                case 61:
                case 62:
                case 63:
                case 64:
                case 65:
                case 66:
                case 67:
                case 70:
                case 71:
                case 72:
                case 73:
                case 74:
                case 75:
                case 98:
                case 99:
                    object _PISOutr = CriarTag_PISOutr(nfeItem);
                    dImposto.PIS.Item = _PISOutr;
                    break;
                // Any other CST leaves PIS.Item null.
                default:
                    object _PISVazio = null;
                    dImposto.PIS.Item = _PISVazio;
                    break;
            }

            //ST não precisa ir nas tags infNFe/det/imposto
            
            dImposto.COFINS = new TNFeInfNFeDetImpostoCOFINS();
            //Decidindo o tipo correto do imposto COFINS
            switch (nfeItem.Prod_CofinsCst) {
                // Same CST ranges as PIS, but there is no default branch, so an unlisted COFINS
                // CST leaves COFINS.Item unset.
                case 01:
                case 02:
                    object _COFINSAliq = CriarTag_COFINSAliq(nfeItem);
                    dImposto.COFINS.Item = _COFINSAliq;
                    break;
                case 03:
                    object _COFINSQtde = CriarTag_COFINSQtde(nfeItem);
                    dImposto.COFINS.Item = _COFINSQtde;
                    break;
                case 04:
                case 05:
                case 06:
                case 07:
                case 08:
                case 09:
                    object _COFINSNT = CriarTag_COFINSNT(nfeItem);
                    dImposto.COFINS.Item = _COFINSNT;
                    break;
                case 49:
                case 50:
                case 51:
                case 52:
                case 53:
                case 54:
                case 55:
                case 56:
                case 60:
                case 61:
                case 62:
                case 63:
                case 64:
                case 65:
                case 66:
                case 67:
                case 70:
                case 71:
                case 72:
                case 73:
                case 74:
                case 75:
                case 98:
                case 99:
                    object _COFINSOutr = CriarTag_COFINSOutr(nfeItem);
                    dImposto.COFINS.Item = _COFINSOutr;
                    break;
            }
            //ST não precisa ir nas tags infNFe/det/imposto

            return dImposto;
        }
        /// <summary>
        /// Returns the ICMS group object that matches the item's CST/CSOSN, or null for an unlisted
        /// code. Groups that support desoneration fill vICMSDeson/motDesICMS only for a positive
        /// desonerated value, and otherwise add the item number to ListIcmsDeson.
        /// </summary>
        private object CriarTag_ICMS(NFe_Item nfeItem, string numeroItem) {
            //Este método recebe como parametro a CST do item
            //o método se encarrega de criar a tag de acordo com cada código e retornar a propria classe

                string cst = nfeItem.Prod_IcmsCst.ToString().PadRight(2, '0');
                // Temporary "Item{n}" strings reused across cases for enum parsing.
                string _TorigType;
                string _TModBCType;
                string _TModBCSTType;
                string _TMotDesICMType;

            // The code is padded on the right to two characters, so 0 becomes "00", while
            // three-digit values such as 101 stay "101".
            switch (cst){
                case "00":
                    // CST 00 group: origin, base mode, base, rate and value.
                    TNFeInfNFeDetImpostoICMSICMS00 icms00 = new TNFeInfNFeDetImpostoICMSICMS00();
                    _TorigType = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                    icms00.orig = (Torig)Enum.Parse(typeof(Torig), _TorigType);
                    icms00.CST = TNFeInfNFeDetImpostoICMSICMS00CST.Item00;
                    icms00.vBC = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorBC.ToString(), _decimal2casas, '.');
                    icms00.vICMS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValor.ToString(), _decimal2casas, '.');
                    _TModBCType = string.Format("Item{0}", nfeItem.Prod_IcmsModBaseCalculo);
                    icms00.modBC = (TNFeInfNFeDetImpostoICMSICMS00ModBC)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMS00ModBC), _TModBCType);
                    icms00.pICMS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsAliquota.ToString(), _decimal2casas, '.');
                    return icms00;
                case "10":
                    // CST 10 adds the ST base mode, ST base, ST rate and ST value to the CST 00
                    // fields.
                    TNFeInfNFeDetImpostoICMSICMS10 icms10 = new TNFeInfNFeDetImpostoICMSICMS10();
                    _TorigType = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                    icms10.orig = (Torig)Enum.Parse(typeof(Torig), _TorigType);
                    icms10.CST = TNFeInfNFeDetImpostoICMSICMS10CST.Item10;
                    icms10.vBC = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorBC.ToString(), _decimal2casas, '.');
                    icms10.vICMS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValor.ToString(), _decimal2casas, '.');
                    _TModBCType = string.Format("Item{0}", nfeItem.Prod_IcmsModBaseCalculo);
                    icms10.modBC = (TNFeInfNFeDetImpostoICMSICMS10ModBC)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMS10ModBC), _TModBCType);
                    _TModBCSTType = string.Format("Item{0}", nfeItem.Prod_IcmsModBCST);
                    icms10.modBCST = (TNFeInfNFeDetImpostoICMSICMS10ModBCST)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMS10ModBCST), _TModBCSTType);
                    icms10.pICMS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsAliquota.ToString(), _decimal2casas, '.');
                    icms10.vBCST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorBCST.ToString(), _decimal2casas, '.');
                    icms10.pICMSST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercAliquotaST.ToString(), _decimal2casas, '.');
                    icms10.vICMSST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorST.ToString(), _decimal2casas, '.');
                    return icms10;
                case "20":
                    // CST 20 adds the base reduction percentage.
                    TNFeInfNFeDetImpostoICMSICMS20 icms20 = new TNFeInfNFeDetImpostoICMSICMS20();
                    _TorigType = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                    icms20.orig = (Torig)Enum.Parse(typeof(Torig), _TorigType);
                    icms20.CST = TNFeInfNFeDetImpostoICMSICMS20CST.Item20;
                    icms20.vBC = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorBC.ToString(), _decimal2casas, '.');
                    icms20.vICMS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValor.ToString(), _decimal2casas, '.');
                    icms20.pICMS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsAliquota.ToString(), _decimal2casas, '.');
                    icms20.pRedBC = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercReducaoBC.ToString(), _decimal2casas, '.');
                    _TModBCType = string.Format("Item{0}", nfeItem.Prod_IcmsModBaseCalculo);
                    icms20.modBC = (TNFeInfNFeDetImpostoICMSICMS20ModBC)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMS20ModBC), _TModBCType);

                    // With a positive desonerated value, vICMSDeson and its reason are set.
                    // Otherwise the item is recorded so GerarNFCe removes motDesICMS from the
                    // serialized det.
                    if (nfeItem.Prod_IcmsValorDes > 0) {
                        icms20.vICMSDeson = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorDes.ToString(), _decimal2casas, '.');
                        _TMotDesICMType = string.Format("Item{0}", nfeItem.Prod_IcmsMotDes);
                        icms20.motDesICMS = (TNFeInfNFeDetImpostoICMSICMS20MotDesICMS)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMS20MotDesICMS), _TMotDesICMType);
                    }
                    else {
                        ListIcmsDeson.Add(numeroItem);
                    }
                    return icms20;
                case "30":
                    // CST 30 carries only ST fields, with no own-ICMS base or value.
                    TNFeInfNFeDetImpostoICMSICMS30 icms30 = new TNFeInfNFeDetImpostoICMSICMS30();
                    _TorigType = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                    icms30.orig = (Torig)Enum.Parse(typeof(Torig), _TorigType);
                    icms30.CST = TNFeInfNFeDetImpostoICMSICMS30CST.Item30;
                    icms30.vBCST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorBCST.ToString(), _decimal2casas, '.');
                    icms30.vICMSST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorST.ToString(), _decimal2casas, '.');
                    _TModBCSTType = string.Format("Item{0}", nfeItem.Prod_IcmsModBCST);
                    icms30.modBCST = (TNFeInfNFeDetImpostoICMSICMS30ModBCST)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMS30ModBCST), _TModBCSTType);
                    icms30.pICMSST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercAliquotaST.ToString(), _decimal2casas, '.');
                    icms30.pMVAST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercMargValAdST.ToString(), _decimal2casas, '.');
                    icms30.pRedBCST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercRedBCST.ToString(), _decimal2casas, '.');
                    icms30.vICMSST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorST.ToString(), _decimal2casas, '.');
                    if (nfeItem.Prod_IcmsValorDes > 0) {
                        icms30.vICMSDeson = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorDes.ToString(), _decimal2casas, '.');
                        _TMotDesICMType = string.Format("Item{0}", nfeItem.Prod_IcmsMotDes);
                        icms30.motDesICMS = (TNFeInfNFeDetImpostoICMSICMS30MotDesICMS)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMS30MotDesICMS), _TMotDesICMType);
                    }
                    else {
                        ListIcmsDeson.Add(numeroItem);
                    }
                    return icms30;
                case "40":
                    // CST 40, 41 and 50 share the ICMS40 group type and differ only in the CST
                    // enum value.
                    TNFeInfNFeDetImpostoICMSICMS40 icms40CST40 = new TNFeInfNFeDetImpostoICMSICMS40();
                    _TorigType = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                    icms40CST40.orig = (Torig)Enum.Parse(typeof(Torig), _TorigType);
                    icms40CST40.CST = TNFeInfNFeDetImpostoICMSICMS40CST.Item40;
                    if (nfeItem.Prod_IcmsValorDes > 0) {
                        icms40CST40.vICMSDeson = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorDes.ToString(), _decimal2casas, '.');
                        _TMotDesICMType = string.Format("Item{0}", nfeItem.Prod_IcmsMotDes);
                        icms40CST40.motDesICMS = (TNFeInfNFeDetImpostoICMSICMS40MotDesICMS)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMS40MotDesICMS), _TMotDesICMType);
                    }
                    else {
                        ListIcmsDeson.Add(numeroItem);
                    }
                    return icms40CST40;
                case "41":
                    TNFeInfNFeDetImpostoICMSICMS40 icms40CST41 = new TNFeInfNFeDetImpostoICMSICMS40();
                    _TorigType = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                    icms40CST41.orig = (Torig)Enum.Parse(typeof(Torig), _TorigType);                        
                    icms40CST41.CST = TNFeInfNFeDetImpostoICMSICMS40CST.Item41;
                    if (nfeItem.Prod_IcmsValorDes > 0) {
                        icms40CST41.vICMSDeson = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorDes.ToString(), _decimal2casas, '.');
                        _TMotDesICMType = string.Format("Item{0}", nfeItem.Prod_IcmsMotDes);
                        icms40CST41.motDesICMS = (TNFeInfNFeDetImpostoICMSICMS40MotDesICMS)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMS40MotDesICMS), _TMotDesICMType);
                    }
                    else {
                        ListIcmsDeson.Add(numeroItem);
                    }
                    return icms40CST41;
                case "50":
                    TNFeInfNFeDetImpostoICMSICMS40 icms40CST50 = new TNFeInfNFeDetImpostoICMSICMS40();
                    _TorigType = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                    icms40CST50.orig = (Torig)Enum.Parse(typeof(Torig), _TorigType);
                    icms40CST50.CST = TNFeInfNFeDetImpostoICMSICMS40CST.Item50;
                    if (nfeItem.Prod_IcmsValorDes > 0) {
                        icms40CST50.vICMSDeson = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorDes.ToString(), _decimal2casas, '.');
                        _TMotDesICMType = string.Format("Item{0}", nfeItem.Prod_IcmsMotDes);
                        icms40CST50.motDesICMS = (TNFeInfNFeDetImpostoICMSICMS40MotDesICMS)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMS40MotDesICMS), _TMotDesICMType);
                    }
                    else {
                        ListIcmsDeson.Add(numeroItem);
                    }
                    return icms40CST50;
                case "60":
                    // CST 60 carries only the ST base and value retained earlier, from the Ret
                    // fields.
                    TNFeInfNFeDetImpostoICMSICMS60 icms60 = new TNFeInfNFeDetImpostoICMSICMS60();
                    _TorigType = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                    icms60.orig = (Torig)Enum.Parse(typeof(Torig), _TorigType);
                    icms60.CST = TNFeInfNFeDetImpostoICMSICMS60CST.Item60;
                    icms60.vBCSTRet = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorBCRetST.ToString(), _decimal2casas, '.');
                    icms60.vICMSSTRet = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorRetST.ToString(), _decimal2casas, '.');
                    return icms60;
                case "70":
                    // CST 70 combines own-ICMS reduction fields with the full ST set.
                    TNFeInfNFeDetImpostoICMSICMS70 icms70 = new TNFeInfNFeDetImpostoICMSICMS70();
                    _TorigType = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                    icms70.orig = (Torig)Enum.Parse(typeof(Torig), _TorigType);
                    icms70.CST = TNFeInfNFeDetImpostoICMSICMS70CST.Item70;
                    icms70.vBC = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorBC.ToString(), _decimal2casas, '.');
                    icms70.vICMS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValor.ToString(), _decimal2casas, '.');
                    _TModBCType = string.Format("Item{0}", nfeItem.Prod_IcmsModBaseCalculo);
                    icms70.modBC = (TNFeInfNFeDetImpostoICMSICMS70ModBC)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMS70ModBC), _TModBCType);
                    _TModBCSTType = string.Format("Item{0}", nfeItem.Prod_IcmsModBCST);
                    icms70.modBCST = (TNFeInfNFeDetImpostoICMSICMS70ModBCST)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMS70ModBCST), _TModBCSTType);
                    icms70.pICMS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsAliquota.ToString(), _decimal2casas, '.');
                    icms70.pICMSST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercAliquotaST.ToString(), _decimal2casas, '.');
                    icms70.pMVAST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercMargValAdST.ToString(), _decimal2casas, '.');
                    icms70.pRedBC = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercReducaoBC.ToString(), _decimal2casas, '.');
                    icms70.pRedBCST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercRedBCST.ToString(), _decimal2casas, '.');
                    icms70.vBCST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorBCST.ToString(), _decimal2casas, '.');
                    icms70.vICMSST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorST.ToString(), _decimal2casas, '.');
                    if (nfeItem.Prod_IcmsValorDes > 0) {
                        icms70.vICMSDeson = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorDes.ToString(), _decimal2casas, '.');
                        _TMotDesICMType = string.Format("Item{0}", nfeItem.Prod_IcmsMotDes);
                        icms70.motDesICMS = (TNFeInfNFeDetImpostoICMSICMS70MotDesICMS)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMS70MotDesICMS), _TMotDesICMType);
                    }
                    else {
                        ListIcmsDeson.Add(numeroItem);
                    }
                    return icms70;
                case "90":
                    // CST 90 fills both own and ST fields, including both reduction percentages.
                    TNFeInfNFeDetImpostoICMSICMS90 icms90 = new TNFeInfNFeDetImpostoICMSICMS90();
                    _TorigType = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                    icms90.orig = (Torig)Enum.Parse(typeof(Torig), _TorigType);
                    icms90.CST = TNFeInfNFeDetImpostoICMSICMS90CST.Item90;
                    icms90.vBC = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorBC.ToString(), _decimal2casas, '.');
                    icms90.vICMS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValor.ToString(), _decimal2casas, '.');
                    _TModBCType = string.Format("Item{0}", nfeItem.Prod_IcmsModBaseCalculo);
                    icms90.modBC = (TNFeInfNFeDetImpostoICMSICMS90ModBC)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMS90ModBC), _TModBCType);
                    _TModBCSTType = string.Format("Item{0}", nfeItem.Prod_IcmsModBCST);
                    icms90.modBCST = (TNFeInfNFeDetImpostoICMSICMS90ModBCST)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMS90ModBCST), _TModBCSTType);
                    icms90.pICMS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsAliquota.ToString(), _decimal2casas, '.');
                    icms90.pICMSST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercAliquotaST.ToString(), _decimal2casas, '.');
                    icms90.pMVAST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercMargValAdST.ToString(), _decimal2casas, '.');
                    icms90.pRedBC = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercReducaoBC.ToString(), _decimal2casas, '.');
                    icms90.pRedBCST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercRedBCST.ToString(), _decimal2casas, '.');
                    icms90.vBCST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorBCST.ToString(), _decimal2casas, '.');
                    icms90.vICMSST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorST.ToString(), _decimal2casas, '.');
                    if (nfeItem.Prod_IcmsValorDes > 0) {
                        icms90.vICMSDeson = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorDes.ToString(), _decimal2casas, '.');
                        _TMotDesICMType = string.Format("Item{0}", nfeItem.Prod_IcmsMotDes);
                        icms90.motDesICMS = (TNFeInfNFeDetImpostoICMSICMS90MotDesICMS)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMS90MotDesICMS), _TMotDesICMType);
                    }
                    else {
                        ListIcmsDeson.Add(numeroItem);
                    }
                    return icms90;
                case "101":
                    // CSOSN 101 (Simples Nacional) sets CSOSN in the initializer, then origin and
                    // credit rate/value.
                    TNFeInfNFeDetImpostoICMSICMSSN101 icmsSN101 = new TNFeInfNFeDetImpostoICMSICMSSN101() { CSOSN = TNFeInfNFeDetImpostoICMSICMSSN101CSOSN.Item101 };
                    _TorigType = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                    icmsSN101.orig = (Torig)Enum.Parse(typeof(Torig), _TorigType);
                    icmsSN101.pCredSN = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsAliqCredSN.ToString(), _decimal2casas, '.');
                    icmsSN101.vCredICMSSN = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorCredSN.ToString(), _decimal2casas, '.');
                    return icmsSN101;
                case "102":
                    // CSOSN 102, 103, 300 and 400 share the SN102 group type, which carries only
                    // origin and CSOSN.
                    TNFeInfNFeDetImpostoICMSICMSSN102 icmsSN102 = new TNFeInfNFeDetImpostoICMSICMSSN102() { CSOSN = TNFeInfNFeDetImpostoICMSICMSSN102CSOSN.Item102 };
                    _TorigType = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                    icmsSN102.orig = (Torig)Enum.Parse(typeof(Torig), _TorigType);
                    return icmsSN102;
                case "103":
                    TNFeInfNFeDetImpostoICMSICMSSN102 icmsSN103 = new TNFeInfNFeDetImpostoICMSICMSSN102() { CSOSN = TNFeInfNFeDetImpostoICMSICMSSN102CSOSN.Item103 };
                    _TorigType = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                    icmsSN103.orig = (Torig)Enum.Parse(typeof(Torig), _TorigType);
                    return icmsSN103;
                case "201":
                    // CSOSN 201 adds the ST fields to the credit rate/value.
                    TNFeInfNFeDetImpostoICMSICMSSN201 icmsSN201 = new TNFeInfNFeDetImpostoICMSICMSSN201() { CSOSN = TNFeInfNFeDetImpostoICMSICMSSN201CSOSN.Item201 };
                    _TorigType = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                    icmsSN201.orig = (Torig)Enum.Parse(typeof(Torig), _TorigType);
                    icmsSN201.pCredSN = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsAliqCredSN.ToString(), _decimal2casas, '.');
                    _TModBCSTType = string.Format("Item{0}", nfeItem.Prod_IcmsModBCST);
                    icmsSN201.modBCST = (TNFeInfNFeDetImpostoICMSICMSSN201ModBCST)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMSSN201ModBCST), _TModBCSTType);
                    icmsSN201.pICMSST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercAliquotaST.ToString(), _decimal2casas, '.');
                    icmsSN201.pMVAST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercMargValAdST.ToString(), _decimal2casas, '.');
                    icmsSN201.pRedBCST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercRedBCST.ToString(), _decimal2casas, '.');
                    icmsSN201.vBCST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorBCST.ToString(), _decimal2casas, '.');
                    icmsSN201.vICMSST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorST.ToString(), _decimal2casas, '.');
                    icmsSN201.vCredICMSSN = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorCredSN.ToString(), _decimal2casas, '.');
                    return icmsSN201;
                case "202":
                    // CSOSN 202 and 203 share the SN202 type, which holds ST fields without credit
                    // values.
                    TNFeInfNFeDetImpostoICMSICMSSN202 icmsSN202 = new TNFeInfNFeDetImpostoICMSICMSSN202() { CSOSN = TNFeInfNFeDetImpostoICMSICMSSN202CSOSN.Item202 };
                    _TModBCSTType = string.Format("Item{0}", nfeItem.Prod_IcmsModBCST);
                    icmsSN202.modBCST = (TNFeInfNFeDetImpostoICMSICMSSN202ModBCST)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMSSN202ModBCST), _TModBCSTType);
                    _TorigType = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                    icmsSN202.orig = (Torig)Enum.Parse(typeof(Torig), _TorigType);
                    icmsSN202.pICMSST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercAliquotaST.ToString(), _decimal2casas, '.');
                    icmsSN202.pMVAST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercMargValAdST.ToString(), _decimal2casas, '.');
                    icmsSN202.pRedBCST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercRedBCST.ToString(), _decimal2casas, '.');
                    icmsSN202.vBCST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorBCST.ToString(), _decimal2casas, '.');
                    icmsSN202.vICMSST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorST.ToString(), _decimal2casas, '.');
                    return icmsSN202;
                case "203":
                    TNFeInfNFeDetImpostoICMSICMSSN202 icmsSN203 = new TNFeInfNFeDetImpostoICMSICMSSN202() { CSOSN = TNFeInfNFeDetImpostoICMSICMSSN202CSOSN.Item203 };
                    _TModBCSTType = string.Format("Item{0}", nfeItem.Prod_IcmsModBCST);
                    icmsSN203.modBCST = (TNFeInfNFeDetImpostoICMSICMSSN202ModBCST)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMSSN202ModBCST), _TModBCSTType);
                    _TorigType = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                    icmsSN203.orig = (Torig)Enum.Parse(typeof(Torig), _TorigType);
                    icmsSN203.pICMSST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercAliquotaST.ToString(), _decimal2casas, '.');
                    icmsSN203.pMVAST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercMargValAdST.ToString(), _decimal2casas, '.');
                    icmsSN203.pRedBCST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercRedBCST.ToString(), _decimal2casas, '.');
                    icmsSN203.vBCST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorBCST.ToString(), _decimal2casas, '.');
                    icmsSN203.vICMSST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorST.ToString(), _decimal2casas, '.');
                    return icmsSN203;
                case "300":
                    TNFeInfNFeDetImpostoICMSICMSSN102 icmsSN300 = new TNFeInfNFeDetImpostoICMSICMSSN102() { CSOSN = TNFeInfNFeDetImpostoICMSICMSSN102CSOSN.Item300 };
                    _TorigType = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                    icmsSN300.orig = (Torig)Enum.Parse(typeof(Torig), _TorigType);
                    return icmsSN300;
                case "400":
                    TNFeInfNFeDetImpostoICMSICMSSN102 icmsSN400 = new TNFeInfNFeDetImpostoICMSICMSSN102() { CSOSN = TNFeInfNFeDetImpostoICMSICMSSN102CSOSN.Item400 };
                    _TorigType = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                    icmsSN400.orig = (Torig)Enum.Parse(typeof(Torig), _TorigType);
                    return icmsSN400;
                case "500":
                    // CSOSN 500 carries the retained ST base and value, like CST 60.
                    TNFeInfNFeDetImpostoICMSICMSSN500 icmsSN500 = new TNFeInfNFeDetImpostoICMSICMSSN500();
                    _TorigType = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                    icmsSN500.orig = (Torig)Enum.Parse(typeof(Torig), _TorigType);
                    icmsSN500.CSOSN = TNFeInfNFeDetImpostoICMSICMSSN500CSOSN.Item500;
                    icmsSN500.vBCSTRet = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorBCRetST.ToString(), _decimal2casas, '.');
                    icmsSN500.vICMSSTRet = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorRetST.ToString(), _decimal2casas, '.');
                    return icmsSN500;
                case "900":
                    // CSOSN 900 fills own, ST and credit fields.
                    TNFeInfNFeDetImpostoICMSICMSSN900 icmsSN900 = new TNFeInfNFeDetImpostoICMSICMSSN900() { CSOSN = TNFeInfNFeDetImpostoICMSICMSSN900CSOSN.Item900 };
                    _TModBCType = string.Format("Item{0}", nfeItem.Prod_IcmsModBaseCalculo);
                    icmsSN900.modBC = (TNFeInfNFeDetImpostoICMSICMSSN900ModBC)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMSSN900ModBC), _TModBCType);
                    _TModBCSTType = string.Format("Item{0}", nfeItem.Prod_IcmsModBCST);
                    icmsSN900.modBCST = (TNFeInfNFeDetImpostoICMSICMSSN900ModBCST)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMSSN900ModBCST), _TModBCSTType);
                    icmsSN900.pICMS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsAliquota.ToString(), _decimal2casas, '.');
                    icmsSN900.pICMSST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercAliquotaST.ToString(), _decimal2casas, '.');
                    icmsSN900.pMVAST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercMargValAdST.ToString(), _decimal2casas, '.');
                    icmsSN900.pRedBC = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercReducaoBC.ToString(), _decimal2casas, '.');
                    icmsSN900.pRedBCST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercRedBCST.ToString(), _decimal2casas, '.');
                    icmsSN900.vBCST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorBCST.ToString(), _decimal2casas, '.');
                    icmsSN900.vICMSST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorST.ToString(), _decimal2casas, '.');
                    icmsSN900.pCredSN = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsAliqCredSN.ToString(), _decimal2casas, '.');
                    icmsSN900.vCredICMSSN = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorCredSN.ToString(), _decimal2casas, '.');
                    return icmsSN900;
                // An unlisted code falls through to the null return.
                default:
                    break;
            }
            return null;
        }
        /// <summary>
        /// Builds an IPI taxed group. Items and ItemsElementName are parallel arrays for the
        /// serializer's element choice, so entry i of Items is written under the name at entry i,
        /// and both must be kept the same length and order (vBC, then pIPI).
        /// </summary>
        private object CriarTag_IPITrib(NFe_Item nfeItem) {
            TIpiIPITrib _IPITrib = new TIpiIPITrib();

            // The IPI CST is padded on the right, so 5 becomes "50" and 0 becomes "00".
            string ipiCST = string.Format("Item{0}", nfeItem.Prod_IpiCST.ToString().PadRight(2, '0'));
            _IPITrib.CST = (TIpiIPITribCST)Enum.Parse(typeof(TIpiIPITribCST), ipiCST);
            _IPITrib.vIPI = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IpiValor.ToString(), _decimal2casas, '.');

            IList<string> _valories = new List<string>();
            IList<ItemsChoiceType> _valoriesType = new List<ItemsChoiceType>();

            _valories.Add(ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IpiValorBC.ToString(), _decimal2casas, '.'));
            _valoriesType.Add(ItemsChoiceType.vBC);
            _valories.Add(ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IpiAliquota.ToString(), _decimal2casas, '.'));
            _valoriesType.Add(ItemsChoiceType.pIPI);

            _IPITrib.Items = _valories.ToArray();
            _IPITrib.ItemsElementName = _valoriesType.ToArray();

            return _IPITrib;
        }
        /// <summary>
        /// Returns null for IPI CST "00", "49", "50" and "99", compared against the unpadded
        /// ToString, and otherwise returns a group holding only the parsed CST.
        /// </summary>
        private object CriarTag_IPIINT(NFe_Item nfeItem) {
            TIpiIPINT _IPINT = new TIpiIPINT();
            if (nfeItem.Prod_IpiCST.ToString() == "00" || nfeItem.Prod_IpiCST.ToString() == "49" || nfeItem.Prod_IpiCST.ToString() == "50" || nfeItem.Prod_IpiCST.ToString() == "99") {
                return null;
            }
            else {
                //trata de acordo com a CST
                string ipiCST = string.Format("Item{0}", nfeItem.Prod_IpiCST.ToString().PadRight(2, '0'));
                _IPINT.CST = (TIpiIPINTCST)Enum.Parse(typeof(TIpiIPINTCST), ipiCST);
                return _IPINT;
            }
        }
        /// <summary>
        /// PIS rate-based group. The CST is padded on the left, so 1 becomes "Item01".
        /// </summary>
        private object CriarTag_PISAliq(NFe_Item nfeItem) {
            TNFeInfNFeDetImpostoPISPISAliq pis01 = new TNFeInfNFeDetImpostoPISPISAliq();
            string pisCST = string.Format("Item{0}", nfeItem.Prod_PisCst.ToString().PadLeft(2, '0'));
            pis01.CST = (TNFeInfNFeDetImpostoPISPISAliqCST)Enum.Parse(typeof(TNFeInfNFeDetImpostoPISPISAliqCST), pisCST);
            pis01.vBC = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_PisAliq_ValorBC.ToString(), _decimal2casas, '.');
            pis01.pPIS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_PisAliq_PercAliquota.ToString(), _decimal2casas, '.');
            pis01.vPIS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_Pis_Valor.ToString(), _decimal2casas, '.');
            return pis01;
        }
        /// <summary>
        /// PIS quantity-based group: quantity, per-unit rate and value, all with 2 decimal places.
        /// </summary>
        private object CriarTag_PISQtde(NFe_Item nfeItem) {
            TNFeInfNFeDetImpostoPISPISQtde pis03 = new TNFeInfNFeDetImpostoPISPISQtde();
            string pisCST = string.Format("Item{0}", nfeItem.Prod_PisCst.ToString().PadLeft(2, '0'));
            pis03.CST = (TNFeInfNFeDetImpostoPISPISQtdeCST)Enum.Parse(typeof(TNFeInfNFeDetImpostoPISPISQtdeCST), pisCST);
            pis03.qBCProd = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_PisQ_QuantBCProd.ToString(), _decimal2casas, '.');
            pis03.vAliqProd = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_PisQ_ValorAliquota.ToString(), _decimal2casas, '.');
            pis03.vPIS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_Pis_Valor.ToString(), _decimal2casas, '.');
            return pis03;
        }
        /// <summary>
        /// The PIS group that holds only the CST.
        /// </summary>
        private object CriarTag_PISNt(NFe_Item nfeItem) {
            TNFeInfNFeDetImpostoPISPISNT pisNT = new TNFeInfNFeDetImpostoPISPISNT();
            string pisCST = string.Format("Item{0}", nfeItem.Prod_PisCst.ToString().PadLeft(2, '0'));
            pisNT.CST = (TNFeInfNFeDetImpostoPISPISNTCST)Enum.Parse(typeof(TNFeInfNFeDetImpostoPISPISNTCST), pisCST);
            return pisNT;
        }
        /// <summary>
        /// PIS group with vBC and pPIS written through the parallel name/value arrays, plus vPIS.
        /// </summary>
        private object CriarTag_PISOutr(NFe_Item nfeItem) {
            TNFeInfNFeDetImpostoPISPISOutr pisOutr = new TNFeInfNFeDetImpostoPISPISOutr();
            string pisCST = string.Format("Item{0}", nfeItem.Prod_PisCst.ToString().PadLeft(2, '0'));
            pisOutr.CST = (TNFeInfNFeDetImpostoPISPISOutrCST)Enum.Parse(typeof(TNFeInfNFeDetImpostoPISPISOutrCST), pisCST);
            IList<string> _valories = new List<string>();
            IList<ItemsChoiceType1> _valoriesType = new List<ItemsChoiceType1>();
            _valories.Add(ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_PisOut_ValorBC.ToString(), _decimal2casas, '.'));
            _valoriesType.Add(ItemsChoiceType1.vBC);
            _valories.Add(ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_PisOut_PercAliquota.ToString(), _decimal2casas, '.'));
            _valoriesType.Add(ItemsChoiceType1.pPIS);
            pisOutr.vPIS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_Pis_Valor.ToString(), _decimal2casas, '.');
            pisOutr.Items = _valories.ToArray();
            pisOutr.ItemsElementName = _valoriesType.ToArray();
            return pisOutr;
        }
        /// <summary>
        /// PIS ST group using the ST base, rate and value, with the same parallel-array pattern
        /// (vBC, then pPIS).
        /// </summary>
        private object CriarTag_PISST(NFe_Item nfeItem) {
            TNFeInfNFeDetImpostoPISST pisST = new TNFeInfNFeDetImpostoPISST();
            IList<string> _valories = new List<string>();
            IList<ItemsChoiceType2> _valoriesType = new List<ItemsChoiceType2>();
            _valories.Add(ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_PisST_ValorBC.ToString(), _decimal2casas, '.'));
            _valoriesType.Add(ItemsChoiceType2.vBC);
            _valories.Add(ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_PisST_PercAliquota.ToString(), _decimal2casas, '.'));
            _valoriesType.Add(ItemsChoiceType2.pPIS);
            pisST.vPIS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_PisST_Valor.ToString(), _decimal2casas, '.');
            pisST.Items = _valories.ToArray();
            pisST.ItemsElementName = _valoriesType.ToArray();

            return pisST;
        }
        /// <summary>
        /// COFINS rate-based group, mirroring the PIS version with COFINS fields.
        /// </summary>
        private object CriarTag_COFINSAliq(NFe_Item nfeItem) {
            TNFeInfNFeDetImpostoCOFINSCOFINSAliq cofins01 = new TNFeInfNFeDetImpostoCOFINSCOFINSAliq();

            string cofinsCST = string.Format("Item{0}", nfeItem.Prod_CofinsCst.ToString().PadLeft(2, '0'));
            cofins01.CST = (TNFeInfNFeDetImpostoCOFINSCOFINSAliqCST)Enum.Parse(typeof(TNFeInfNFeDetImpostoCOFINSCOFINSAliqCST), cofinsCST);
            cofins01.vBC = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_CofinsAliq_ValorBC.ToString(), _decimal2casas, '.');
            cofins01.pCOFINS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_CofinsAliq_PercAliquota.ToString(), _decimal2casas, '.');
            cofins01.vCOFINS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_Cofins_Valor.ToString(), _decimal2casas, '.');
            return cofins01;
        }
        /// <summary>
        /// COFINS quantity-based group. Unlike PIS, qBCProd comes from the item's taxable quantity
        /// with 4 decimal places.
        /// </summary>
        private object CriarTag_COFINSQtde(NFe_Item nfeItem) {
            TNFeInfNFeDetImpostoCOFINSCOFINSQtde cofins03 = new TNFeInfNFeDetImpostoCOFINSCOFINSQtde();
            string cofinsCST = string.Format("Item{0}", nfeItem.Prod_CofinsCst.ToString().PadLeft(2, '0'));
            cofins03.CST = (TNFeInfNFeDetImpostoCOFINSCOFINSQtdeCST)Enum.Parse(typeof(TNFeInfNFeDetImpostoCOFINSCOFINSQtdeCST), cofinsCST);

            cofins03.qBCProd = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_QuantidadeTributavel, _decimal4casas, '.');
            cofins03.vAliqProd = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_CofinsQ_ValorAliProd.ToString(), _decimal2casas, '.');
            cofins03.vCOFINS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_Cofins_Valor.ToString(), _decimal2casas, '.');

            return cofins03;
        }
        /// <summary>
        /// The COFINS group that holds only the CST.
        /// </summary>
        private object CriarTag_COFINSNT(NFe_Item nfeItem) {
            TNFeInfNFeDetImpostoCOFINSCOFINSNT cofinsNT = new TNFeInfNFeDetImpostoCOFINSCOFINSNT();
            string cofinsCST = string.Format("Item{0}", nfeItem.Prod_CofinsCst.ToString().PadLeft(2, '0'));
            cofinsNT.CST = (TNFeInfNFeDetImpostoCOFINSCOFINSNTCST)Enum.Parse(typeof(TNFeInfNFeDetImpostoCOFINSCOFINSNTCST), cofinsCST);
            return cofinsNT;
        }
        /// <summary>
        /// COFINS group with vBC and pCOFINS through the parallel arrays, plus vCOFINS.
        /// </summary>
        private object CriarTag_COFINSOutr(NFe_Item nfeItem) {
            TNFeInfNFeDetImpostoCOFINSCOFINSOutr cofinsOutr = new TNFeInfNFeDetImpostoCOFINSCOFINSOutr();
            string cofinsCST = string.Format("Item{0}", nfeItem.Prod_CofinsCst.ToString().PadLeft(2, '0'));
            cofinsOutr.CST = (TNFeInfNFeDetImpostoCOFINSCOFINSOutrCST)Enum.Parse(typeof(TNFeInfNFeDetImpostoCOFINSCOFINSOutrCST), cofinsCST);

            IList<string> _valories = new List<string>();
            IList<ItemsChoiceType3> _valoriesType = new List<ItemsChoiceType3>();

            _valories.Add(ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_CofinsOut_ValorBC.ToString(), _decimal2casas, '.'));
            _valoriesType.Add(ItemsChoiceType3.vBC);
            _valories.Add(ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_CofinsOut_PercAliq.ToString(), _decimal2casas, '.'));
            _valoriesType.Add(ItemsChoiceType3.pCOFINS);
            cofinsOutr.vCOFINS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_Cofins_Valor.ToString(), _decimal2casas, '.');

            cofinsOutr.Items = _valories.ToArray();
            cofinsOutr.ItemsElementName = _valoriesType.ToArray();
            return cofinsOutr;
        }
        /// <summary>
        /// COFINS ST group with the ST base, rate and value.
        /// </summary>
        private object CriarTag_COFINSST(NFe_Item nfeItem) {
            TNFeInfNFeDetImpostoCOFINSST cofinsST = new TNFeInfNFeDetImpostoCOFINSST();
            IList<string> _valories = new List<string>();
            IList<ItemsChoiceType4> _valoriesType = new List<ItemsChoiceType4>();
            _valories.Add(ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_CofinsST_ValorBC.ToString(), _decimal2casas, '.'));
            _valoriesType.Add(ItemsChoiceType4.vBC);
            _valories.Add(ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_CofinsST_PercAliquota.ToString(), _decimal2casas, '.'));
            _valoriesType.Add(ItemsChoiceType4.pCOFINS);
            cofinsST.vCOFINS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_CofinsST_Valor.ToString(), _decimal2casas, '.');
            cofinsST.Items = _valories.ToArray();
            cofinsST.ItemsElementName = _valoriesType.ToArray();

            return cofinsST;
        }
        /// <summary>
        /// Writes the ICMSTot totals computed by CalcularTotalNFE. Each zero total is written as
        /// "0", except vICMS, which is written as "0.00"; non-zero totals go through the 2-place
        /// formatting.
        /// </summary>
        private TNFeInfNFeTotal CriarTag_TNFeInfNFeTotal(NFe selreNex) {
            TNFeInfNFeTotal total = new TNFeInfNFeTotal();
            TNFeInfNFeTotalICMSTot tICMSTot = new TNFeInfNFeTotalICMSTot();
            total.ICMSTot = tICMSTot;

            tICMSTot.vBC = selreNex.Icms_ValorTotalBaseCalculo == 0 ? "0" : ValidarCampo.ValidarCampoDecimal(selreNex.Icms_ValorTotalBaseCalculo.ToString(), _decimal2casas, '.');
            // The only total whose zero form has two decimals.
            tICMSTot.vICMS = selreNex.Icms_ValorTotal == 0 ? "0.00" : ValidarCampo.ValidarCampoDecimal(selreNex.Icms_ValorTotal.ToString(), _decimal2casas, '.');
            tICMSTot.vBCST = selreNex.Icms_ValorBCST == 0 ? "0" : ValidarCampo.ValidarCampoDecimal(selreNex.Icms_ValorBCST.ToString(), _decimal2casas, '.');
            tICMSTot.vST = selreNex.Icms_ValorTotalST == 0 ? "0" : ValidarCampo.ValidarCampoDecimal(selreNex.Icms_ValorTotalST.ToString(), _decimal2casas, '.');
            tICMSTot.vICMSDeson = selreNex.Icms_ValorTotalDesonerado == 0 ? "0" : ValidarCampo.ValidarCampoDecimal(selreNex.Icms_ValorTotalDesonerado.ToString(), _decimal2casas, '.');
            tICMSTot.vProd = selreNex.Icms_ValorTotalProdServicos == 0 ? "0" : ValidarCampo.ValidarCampoDecimal(selreNex.Icms_ValorTotalProdServicos.ToString(), _decimal2casas, '.');
            tICMSTot.vFrete = selreNex.Icms_ValorTotalFrete == 0 ? "0" : ValidarCampo.ValidarCampoDecimal(selreNex.Icms_ValorTotalFrete.ToString(), _decimal2casas, '.');
            tICMSTot.vSeg = selreNex.Icms_ValorTotalSeguro == 0 ? "0" : ValidarCampo.ValidarCampoDecimal(selreNex.Icms_ValorTotalSeguro.ToString(), _decimal2casas, '.');
            tICMSTot.vDesc = selreNex.Icms_ValorTotalDesconto == 0 ? "0" : ValidarCampo.ValidarCampoDecimal(selreNex.Icms_ValorTotalDesconto.ToString(), _decimal2casas, '.');
            tICMSTot.vII = selreNex.Icms_ValorTotalImpostoImportacao == 0 ? "0" : ValidarCampo.ValidarCampoDecimal(selreNex.Icms_ValorTotalImpostoImportacao.ToString(), _decimal2casas, '.');
            tICMSTot.vIPI = selreNex.Icms_ValorTotalIPI == 0 ? "0" : ValidarCampo.ValidarCampoDecimal(selreNex.Icms_ValorTotalIPI.ToString(), _decimal2casas, '.');
            tICMSTot.vPIS = selreNex.Icms_ValorTotalPIS == 0 ? "0" : ValidarCampo.ValidarCampoDecimal(selreNex.Icms_ValorTotalPIS.ToString(), _decimal2casas, '.');
            tICMSTot.vCOFINS = selreNex.Icms_ValorTotalCOFINS == 0 ? "0" : ValidarCampo.ValidarCampoDecimal(selreNex.Icms_ValorTotalCOFINS.ToString(), _decimal2casas, '.');
            tICMSTot.vOutro = selreNex.Icms_ValorTotalOutro == 0 ? "0" : ValidarCampo.ValidarCampoDecimal(selreNex.Icms_ValorTotalOutro.ToString(), _decimal2casas, '.');
            // vNF is the note's final value from the same computed totals.
            tICMSTot.vNF = selreNex.Icms_ValorNF == 0 ? "0" : ValidarCampo.ValidarCampoDecimal(selreNex.Icms_ValorNF.ToString(), _decimal2casas, '.');

            return total;
        }
        /// <summary>
        /// transp carries only modFrete, parsed from Trans_ModoFrete as "Item{n}".
        /// </summary>
        private TNFeInfNFeTransp CriarTag_TNFeInfNFeTransp(NFe selreNex) {
            TNFeInfNFeTransp transp = new TNFeInfNFeTransp();
            string modo = string.Format("Item{0}", selreNex.Trans_ModoFrete.ToString());
            transp.modFrete = (TNFeInfNFeTranspModFrete)Enum.Parse(typeof(TNFeInfNFeTranspModFrete), modo);
            return transp;
        }
        /// <summary>
        /// One pag element per FormasPgto entry, in collection order; an empty collection gives an
        /// empty array.
        /// </summary>
        private TNFeInfNFePag[] CriarTag_TNFeInfNFePag(NFe selreNex)
        {
            List<TNFeInfNFePag> lstPags = new List<TNFeInfNFePag>();
            foreach (NFe_Forma_Pagamento ixvaroFormaPag in selreNex.FormasPgto) {
                TNFeInfNFePag pag = new TNFeInfNFePag();

                // Single-digit payment codes are left-padded, so 3 becomes "03" and then "Item03";
                // longer codes are used as they are.
                string formaPagamento = ixvaroFormaPag.FormaPagamento.ToString().Length == 1 ? ixvaroFormaPag.FormaPagamento.ToString().PadLeft(2, '0') : ixvaroFormaPag.FormaPagamento.ToString();
                string tPag = string.Format("Item{0}", formaPagamento);
                pag.tPag = (TNFeInfNFePagTPag)Enum.Parse(typeof(TNFeInfNFePagTPag), tPag);

                // Amount for this payment entry, with 2 decimal places.
                pag.vPag = ValidarCampo.ValidarCampoDecimal(ixvaroFormaPag.Valor.ToString(), _decimal2casas, '.');

                // Only Item03 and Item04 get a card group.
                if (pag.tPag == TNFeInfNFePagTPag.Item03 || pag.tPag == TNFeInfNFePagTPag.Item04) {
                    TNFeInfNFePagCard pagCard = new TNFeInfNFePagCard();
                    pag.card = pagCard;
                    // tpIntegraSpecified must be true, or the serializer leaves tpIntegra out.
                    pagCard.tpIntegra = TNFeInfNFePagCardTpIntegra.Item2; //Nâo integrado ao sistema de captura.
                    pagCard.tpIntegraSpecified = true;

                    // CNPJ, card brand and authorization code are filled only when the card CNPJ
                    // is present; otherwise the card group holds only tpIntegra.
                    if (!string.IsNullOrEmpty(ixvaroFormaPag.Card_Cnpj)) {
                        pagCard.CNPJ = ixvaroFormaPag.Card_Cnpj;
                        // The brand code is padded the same way as the payment code, so 1 becomes
                        // "Item01".
                        string _band = ixvaroFormaPag.Card_Band.ToString().Length == 1 ? ixvaroFormaPag.Card_Band.ToString().PadLeft(2, '0') : ixvaroFormaPag.Card_Band.ToString();
                        string band = string.Format("Item{0}", _band);
                        pagCard.tBand = (TNFeInfNFePagCardTBand)Enum.Parse(typeof(TNFeInfNFePagCardTBand), band);
                        pagCard.cAut = ixvaroFormaPag.Card_NumAutorizacao;
                    }
                }
                

                lstPags.Add(pag);
            }

            return lstPags.ToArray();

        }
        /// <summary>
        /// infAdic is always created, holding the validated complementary information.
        /// </summary>
        private TNFeInfNFeInfAdic CriarTag_TNFeInfNFeInfAdic(NFe selreNex) {
            TNFeInfNFeInfAdic infAdic = new TNFeInfNFeInfAdic();
            infAdic.infCpl = ValidarCampo.ValidarString(selreNex.Info_Complementares, 0);

            return infAdic;
        }
        /// <summary>
        /// Builds infNFeSupl from the InfoNfeSupl template, puts the QR code value into qrCode as
        /// CDATA, and inserts it into the NFe element right after infNFe.
        /// </summary>
        private void CriarTag_TNFeInfNFeSupl(NFe selreNex, XmlDocument xmlNFE) {
            #region XML_Sintetico_Ultimo_Ajuste

            //Passos para inclusão das TAGs na Nota.
            //Vou Criar o XML de forma individual e passar para a TAG NFe...
            XmlDocument xmlInfNFeSupl = new XmlDocument();
            // Parsed from a template string; the qrCode element is looked up inside it.
            xmlInfNFeSupl.LoadXml(QuariMex.SOAP_Envelopes.InfoNfeSupl);

            //Agora vou pesquisar a tag qrCode no novo XmlInfNFeSupl para incluir o Cdata
            if (xmlInfNFeSupl.GetElementsByTagName("qrCode").Count > 0) {
                XmlNode node = xmlInfNFeSupl.GetElementsByTagName("qrCode")[0];
                // InnerText of a CDATA section is its raw value, so this line puts the QR value
                // into the node as a plain text child.
                node.InnerText = new XmlDocument().CreateCDataSection(selreNex.Valor_QrCode).InnerText;

                XmlCDataSection cdata = xmlInfNFeSupl.CreateCDataSection(node.InnerText);
                // That text child is then swapped for a CDATA section holding the same value, so
                // the value is written without escaping.
                node.ReplaceChild(cdata, node.FirstChild);
            }
            
            //Agora vamos transformar o conteudo do XmlDocument "xmlInfNFeSupl" para um tipo XmlNode permitindo assim inclusão no "xmlNFE"
            XmlDocumentFragment tmpXmlNodeInfNFeSupl = xmlNFE.CreateDocumentFragment();
            // The fragment belongs to the target document, so its nodes can be inserted into
            // xmlNFE without importing.
            tmpXmlNodeInfNFeSupl.InnerXml = xmlInfNFeSupl.InnerXml;

            //indicando o endereço onde o xml será inserido..
            XmlNode nfe = xmlNFE.GetElementsByTagName("NFe")[0];
            if (nfe != null) {
                //Vou obter o Node infNFe para inserir a tag suplementar logo depois dele..
                XmlNode nodeBefore = ((XmlElement)nfe).GetElementsByTagName("infNFe")[0];
                // InsertAfter places infNFeSupl directly after infNFe, so the final order inside
                // NFe is infNFe, infNFeSupl, then the signature appended earlier.
                nfe.InsertAfter(tmpXmlNodeInfNFeSupl, nodeBefore);
            }

            #endregion
        }
        #endregion
    }
}
