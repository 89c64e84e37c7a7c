/*
 * Builds an NF-e version 3.10 authorization request from a stored note, signs and transmits it,
 * then records the tax authority's reply on the same entity. TransmitirNfe reloads the note,
 * GerarNFE maps its header, parties, items, references and totals into the generated schema
 * classes, then serializes and signs them. CriarEnvelope wraps the result in the SOAP request, and
 * ProcessarRetorno stores the status code, reason and receipt number. Most CriarTag_ methods build
 * one XML group, turning stored numeric codes into schema enum members through the "Item{n}"
 * naming. State is shared through the NFe entity, which is changed and saved along the way, and
 * through ListIcmsDeson, which is filled while items are built and read after serialization.
 */
using SelreNex.Dominio.BO.Calculos;
using SelreNex.Dominio.Entidades;
using SelreNex.Dominio.Enumerados;
using SelreNex.Dominio.ObjetoDTO;
using SelreNex.Dominio.Schemas.v3_10;
using SelreNex.Dominio.Schemas.v3_10.leiauteNFe_v3_10;
using SelreNex.Dominio.Util;
using Lansazo.Framework.Repositorio;
using Lansazo.Framework.Util;
using QuariMex.Util;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml;

namespace SelreNex.Dominio.BO
{
    /// <summary>
    /// Builds and sends one note per GerarNFE or TransmitirNfe call. ListIcmsDeson is instance
    /// state that lives from item building until the serialized XML is edited, so one instance
    /// should work on one note at a time.
    /// </summary>
    public class EnvioNFE
    {
        /// <summary>
        /// Date pattern for duplicate due dates in the billing group, giving values such as
        /// 2024-03-15 with dashes and four-digit years.
        /// </summary>
        private string _dataFormat = "yyyy-MM-dd";
        private string _decimal2casasFormat = "n2";
        /// <summary>
        /// Decimal places passed to ValidarCampo.ValidarCampoDecimal: 2 for money values and rates,
        /// 3 for volume weights, 4 for quantities and 10 for unit prices.
        /// </summary>
        private int _decimal2casas = 2;
        private int _decimal3casas = 3;
        private int _decimal4casas = 4;
        private int _decimal10casas = 10;
        /// <summary>
        /// Item numbers (nItem strings such as "3") whose ICMS group has no desoneration value.
        /// CriarTag_TNFeInfNFeDet replaces the list, CriarTag_ICMS adds to it, and GerarNFE reads
        /// it after serialization to strip motDesICMS from those items.
        /// </summary>
        public IList<string> ListIcmsDeson { get; set; }

        /// <summary>
        /// Each repository comes from RepositorioFactory when the instance is created and is used
        /// for the note itself and for the child records queried while the XML groups are built.
        /// </summary>
        private IRepositorio<SelreNex.Dominio.Entidades.NFe> repNfe = RepositorioFactory<SelreNex.Dominio.Entidades.NFe>.CriarRepositorio();
        private IRepositorio<NFe_Item> repNfeItens = RepositorioFactory<NFe_Item>.CriarRepositorio();
        private IRepositorio<NFe_Duplicata> repNfeDup = RepositorioFactory<NFe_Duplicata>.CriarRepositorio();
        private IRepositorio<NFe_Referenciada> repNfeRef = RepositorioFactory<NFe_Referenciada>.CriarRepositorio();
        private IRepositorio<NFe_Autorizado_Xml> repAutXml = RepositorioFactory<NFe_Autorizado_Xml>.CriarRepositorio();
        private IRepositorio<NFe_Item_Di> repNfeItemDi = RepositorioFactory<NFe_Item_Di>.CriarRepositorio();
        private IRepositorio<NFe_Item_Di_Adi> repNfeItemDiAdi = RepositorioFactory<NFe_Item_Di_Adi>.CriarRepositorio();

        /// <summary>
        /// Full send cycle. The note is reloaded by Id, turned into signed XML, wrapped in the SOAP
        /// envelope and saved as a file, transmitted with the client certificate to url, and the
        /// reply is saved and then processed. Any exception from generation, enum parsing or
        /// transport escapes to the caller before the status fields are updated.
        /// </summary>
        public void TransmitirNfe(SelreNex.Dominio.Entidades.NFe nfe, X509Certificate2 certificado, string url)
        {
            // Only nfe.Id is used from the argument. All later work reads and changes the
            // persisted copy, so unsaved edits on the passed object are not sent.
            SelreNex.Dominio.Entidades.NFe selreNex = repNfe.Retorna(nfe.Id);

            // GerarNFE must run before the envelope is built, because it fills the access key,
            // check digit and totals on the entity and returns the already signed document.
            XmlDocument xmlNfe = GerarNFE(selreNex, certificado);
            // The UF code of the emitter goes into the SOAP header as cUF.
            XmlDocument xmlEnviNFe = CriarEnvelope(xmlNfe, selreNex.Ide_CodUFEmitente.ToString());

            // The envelope is written out through ProcessadorRegistros with the env_ prefix, and
            // the returned value is kept on the entity as XML_Envio.
            selreNex.XML_Envio = ProcessadorRegistros.SalvarXML(xmlEnviNFe, selreNex, Tipo_Prefixo_Arquivo_NFE.env_);
            //Envio
            Util.Transmissao transmissao = new Util.Transmissao();
            // Sends the envelope using the certificate for the client connection. The reply comes
            // back as an XmlDocument, which is also saved, with the env_ret_ prefix.
            XmlDocument xmlDocRetorno = transmissao.TransmitirNFE(xmlEnviNFe, certificado, url, null);
            selreNex.XML_Envio_Ret = ProcessadorRegistros.SalvarXML(xmlDocRetorno, selreNex, Tipo_Prefixo_Arquivo_NFE.env_ret_);

            // Both XML references are saved before the reply is parsed, so they stay on record
            // even if ProcessarRetorno fails.
            repNfe.Salva(selreNex);

            //Processar Retorno
            ProcessarRetorno(selreNex, xmlEnviNFe, xmlDocRetorno);
        }

        /// <summary>
        /// Copies the reply's status into the entity and saves it. Each value is read from the
        /// first element with that tag anywhere in the reply, and a missing tag leaves an empty
        /// string rather than failing.
        /// </summary>
        private void ProcessarRetorno(SelreNex.Dominio.Entidades.NFe selreNex, XmlDocument xmlEnvio, XmlDocument xmlRetorno)
        {
            //Recupera dados da receita sobre o recebimento
            string codMotivo = string.Empty;
            // GetElementsByTagName searches the whole document, so the first cStat found is used
            // even if the reply holds more than one.
            if (xmlRetorno.GetElementsByTagName("cStat").Count > 0)
            {
                codMotivo = xmlRetorno.GetElementsByTagName("cStat")[0].InnerText;
            }

            string motivo = string.Empty;
            if (xmlRetorno.GetElementsByTagName("xMotivo").Count > 0)
            {
                motivo = xmlRetorno.GetElementsByTagName("xMotivo")[0].InnerText;
            }

            // The receipt number is stored as empty when the reply has no nRec element.
            string numRecibo = string.Empty;
            if (xmlRetorno.GetElementsByTagName("nRec").Count > 0)
            {
                numRecibo = xmlRetorno.GetElementsByTagName("nRec")[0].InnerText;
            }

            // Both parts are always joined, so with no cStat and no xMotivo in the reply Motivo
            // becomes " - ", and with only a code it becomes, for example, "999 - ".
            string motivoCompleto = string.Format("{0} - {1}", codMotivo, motivo);

            //Conteúdo enviado à receita
            if (xmlEnvio.GetElementsByTagName("nfeDadosMsg").Count > 0)
            {
                XmlNode envNFe = (XmlNode)xmlEnvio.GetElementsByTagName("nfeDadosMsg")[0];
                string xNFe_Aut = envNFe.InnerXml; ;
            }

            // Keeps Motivo within a bounded length by cutting the joined text when it is longer
            // than 255 characters.
            selreNex.Motivo = motivoCompleto.Length > 255 ? motivoCompleto.Substring(0, 254) : motivoCompleto;
            selreNex.CodMotivo = codMotivo;
            selreNex.NumeroRecibo = numRecibo;
            // The same Situacao value is written for every reply, whatever cStat says. The status
            // code and reason are what tell replies apart.
            selreNex.Situacao = 3;
            repNfe.Salva(selreNex);
        }

        /// <summary>
        /// Builds the signed NFe document for the entity. The order of steps matters: defaults and
        /// the access key are set first, ide comes before emit and dest because those read tpAmb,
        /// dest runs before det because it fixes Dest_IndicadorIE, totals are computed and saved
        /// before det and total read them, and det must run before the motDesICMS cleanup that uses
        /// ListIcmsDeson. Signing comes last, after every change to the XML.
        /// </summary>
        private XmlDocument GerarNFE(SelreNex.Dominio.Entidades.NFe selreNex, X509Certificate2 certificado)
        {
            // The batch holds a single note, so idLote is fixed at "0" and the NFe array has one
            // slot.
            TEnviNFe nfe = new TEnviNFe();
            nfe.idLote = "0";
            nfe.versao = "3.10";

            TNFe tNFe = new TNFe();
            nfe.NFe = new TNFe[1];
            nfe.NFe[0] = tNFe;

            TNFeInfNFe tNFeInfNFe = new TNFeInfNFe();
            tNFe.infNFe = tNFeInfNFe;
            // DateTime.MinValue means the date was never set. These dates are then filled with the
            // current time on the entity itself, which is saved at repNfe.Salva below, so a later
            // resend reuses them.
            selreNex.DataHoraAutorizacao = selreNex.DataHoraAutorizacao == DateTime.MinValue ? DateTime.Now : selreNex.DataHoraAutorizacao;
            selreNex.Ide_DataHoraEntradaContig = selreNex.Ide_DataHoraEntradaContig == DateTime.MinValue ? DateTime.Now : selreNex.Ide_DataHoraEntradaContig;
            selreNex.Issqn_DataServico = selreNex.Issqn_DataServico == DateTime.MinValue ? DateTime.Now : selreNex.Issqn_DataServico;
            // The numeric code of the access key is the entity Id, padded to 8 digits below, so Id
            // 42 becomes "00000042".
            selreNex.Ide_CodNumericoChaveAcesso = selreNex.Id;
            selreNex.Ide_DataHoraEmissao = selreNex.Ide_DataHoraEmissao == DateTime.MinValue ? DateTime.Now : selreNex.Ide_DataHoraEmissao;

            int digitoVerificador;
            // The 43-digit base of the key is UF code (2) + yyMM of emission (4) + CNPJ padded to
            // 14 + model padded to 2 + series padded to 3 + number padded to 9 + emission type (1)
            // + numeric code padded to 8. Series 1 and number 123 give "001" and "000000123".
            // GerarChaveCompleta returns the full key and gives back the check digit separately.
            string chaveAcesso = NotaFiscalHelper.GerarChaveCompleta(string.Format("{0}{1}{2}{3}{4}{5}{6}{7}",
                selreNex.Ide_CodUFEmitente,
                selreNex.Ide_DataHoraEmissao.ToString("yyMM"),
                selreNex.Emit_CNPJ.PadLeft(14, '0'),
                selreNex.Ide_ModeloDocumento.PadLeft(2, '0'),
                selreNex.Ide_Serie.ToString().PadLeft(3, '0'),
                selreNex.Ide_NumeroNF.ToString().PadLeft(9, '0'),
                selreNex.Ide_TipoEmissao.ToString(),
                selreNex.Ide_CodNumericoChaveAcesso.ToString().PadLeft(8, '0')), out digitoVerificador);

            // The infNFe Id is "NFe" followed by the key. AssinarXML later signs the infNFe
            // element, which carries this Id.
            tNFeInfNFe.Id = string.Format("NFe{0}", chaveAcesso);
            tNFeInfNFe.versao = "3.10";
            // The check digit must be stored before CriarTag_TNFeInfNFeIde runs, because that
            // method writes cDV from Ide_DigitoVerificador.
            selreNex.Ide_DigitoVerificador = digitoVerificador;
            selreNex.Ide_ChaveAcessoNFe = chaveAcesso;

            // ide is built first because its tpAmb decides whether emit and dest get the fixed
            // homologation name in place of the real one.
            tNFeInfNFe.ide = CriarTag_TNFeInfNFeIde(selreNex, chaveAcesso);
            tNFeInfNFe.emit = CriarTag_TNFeInfNFeEmit(selreNex, tNFeInfNFe.ide.tpAmb);
            // Besides building dest, this call sets Dest_IndicadorIE to 9 when it was 0.
            // CriarTag_TNFeInfNFeDetImpostoICMSUFDest later checks that value, so dest must be
            // built before det.
            tNFeInfNFe.dest = CriarTag_TNFeInfNFeDest(selreNex, tNFeInfNFe.ide.tpAmb);
            tNFeInfNFe.autXML = CriarTag_TNFeInfNFeAutXML(selreNex);

            tNFeInfNFe.retirada = CriarTag_TLocal_Retirada(selreNex);
            tNFeInfNFe.entrega = CriarTag_TLocal_Entrega(selreNex);

            // Totals are recomputed on the entity and saved, so the ICMSTot values written by
            // CriarTag_TNFeInfNFeTotal match the items.
            SELRENEX_Calc.CalcularTotalNFE(selreNex);

            repNfe.Salva(selreNex);

            // Building det resets ListIcmsDeson and fills it through CriarTag_ICMS, one entry per
            // item without an ICMS desoneration value.
            tNFeInfNFe.det = CriarTag_TNFeInfNFeDet(selreNex);

            // The total group is built after det because it adds up the per-item ICMSUFDest values
            // already held in tNFeInfNFe.det.
            tNFeInfNFe.total = CriarTag_TNFeInfNFeTotal(selreNex, tNFeInfNFe);
            tNFeInfNFe.transp = CriarTag_TNFeInfNFeTransp(selreNex);
            tNFeInfNFe.cobr = CriarTag_TNFeInfNFeCobr(selreNex);
            // infAdic receives the finished total so it can quote the interstate ICMS sums in the
            // complementary text.
            tNFeInfNFe.infAdic = CriarTag_TNFeInfNFeInfAdic(selreNex, tNFeInfNFe.total);

            // Serializes the whole batch into an XmlDocument in the portal fiscal NF-e namespace.
            // The element removal and the signature below work on this document, not on the schema
            // objects.
            XmlDocument xmlNfe = SelreNex.Dominio.Util.Serializacao.Serializar(nfe, "http://www.portalfiscal.inf.br/nfe");

            //Removendo Tage do ICMSDeson
            foreach (XmlElement xTag in xmlNfe.GetElementsByTagName("det"))
            {
                // Compares the first attribute of each det element with the item numbers collected
                // in ListIcmsDeson. For a match, the motDesICMS element that serialization left in
                // that item is removed, since no desoneration reason was set for it. This must
                // happen before signing so the digest covers the final content.
                if (ListIcmsDeson.Contains(xTag.Attributes[0].Value))
                {
                    XmlNode xNode = xTag.GetElementsByTagName("motDesICMS")[0];
                    xNode.ParentNode.RemoveChild(xNode);
                }
            }

            // Signs the infNFe element with the certificate and returns the Signature element,
            // which still has to be attached to the document.
            XmlElement signature = AssinarXML.AssinarXmlNfe(xmlNfe, "infNFe", certificado);

            XmlNode nfeNode = xmlNfe.GetElementsByTagName("NFe")[0];
            if (nfeNode != null)
            {
                // The signature goes inside NFe, after infNFe. If no NFe element exists, the
                // document is returned unsigned and without the extra attribute.
                nfeNode.AppendChild(signature);
                // Para a UF 41 adiciona o atributo do namespace
                if (selreNex.Ide_CodUFEmitente == 41)
                {
                    // The attribute is added to NFe after signing. Because the signature covers
                    // only infNFe, this change does not affect the digest.
                    XmlAttribute qrCode = xmlNfe.CreateAttribute("xmlns");
                    qrCode.Value = nfeNode.NamespaceURI;
                    nfeNode.Attributes.Append(qrCode);
                }
            }

            // A serialized document with no content is treated as a failure and stops the send
            // before the envelope is built.
            if (xmlNfe.InnerXml == string.Empty)
            {
                throw new Exception("Não foi possível gerar o xml");
            }

            return xmlNfe;
        }

        /// <summary>
        /// Fills the stored SOAP request template with the UF code and the note batch. The note
        /// document is changed too: its first child, normally the XML declaration, is removed so
        /// the rest can be placed inside nfeDadosMsg.
        /// </summary>
        private XmlDocument CriarEnvelope(XmlDocument xmlNFe, string codUF)
        {
            // An empty template means no request can be built, so this throws instead of loading
            // an empty string, which LoadXml would reject anyway.
            if (QuariMex.SOAP_Envelopes.SOAP_Request_NfeRecepcao2_v3_10.Count() == 0)
            {
                throw new Exception("O envelope SOAP da NF-e de envio não foi localizado");
            }

            XmlDocument soapResult = new XmlDocument();
            soapResult.LoadXml(QuariMex.SOAP_Envelopes.SOAP_Request_NfeRecepcao2_v3_10);

            // If the template has no cUF element, the UF code is not written and no error is
            // raised.
            if (soapResult.GetElementsByTagName("cUF").Count > 0)
            {
                soapResult.GetElementsByTagName("cUF")[0].InnerText = codUF;
            }

            if (soapResult.GetElementsByTagName("nfeDadosMsg").Count > 0)
            {
                XmlNode nfeDadosMsg = (XmlNode)soapResult.GetElementsByTagName("nfeDadosMsg")[0];
                // The XML declaration cannot appear inside another element, so the first child of
                // the document is dropped before its InnerXml is copied. This changes xmlNFe for
                // any later use.
                xmlNFe.RemoveChild(xmlNFe.FirstChild);
                // Setting InnerXml parses the batch text again inside nfeDadosMsg. The signed
                // content is copied as text, so the signature stays valid.
                nfeDadosMsg.InnerXml = xmlNFe.InnerXml;
            }

            return soapResult;
        }

        /// <summary>
        /// Maps the emitter fields of the entity into emit. The CNPJ is always used as the
        /// identifier, the country is fixed, and each code is turned into its schema enum. An
        /// unknown CRT or UF value makes Enum.Parse throw and stops the whole build.
        /// </summary>
        private TNFeInfNFeEmit CriarTag_TNFeInfNFeEmit(SelreNex.Dominio.Entidades.NFe selreNex, TAmb amb)
        {
            TNFeInfNFeEmit tNFeInfNFeEmit = new TNFeInfNFeEmit();
            // The emitter is always identified by CNPJ, left-padded with zeros to 14 digits.
            tNFeInfNFeEmit.ItemElementName = ItemChoiceType2.CNPJ;
            tNFeInfNFeEmit.Item = selreNex.Emit_CNPJ.ToString().PadLeft(14, '0');

            tNFeInfNFeEmit.Item = ValidarCampo.ValidarString(tNFeInfNFeEmit.Item, 0);
            tNFeInfNFeEmit.xNome = ValidarCampo.ValidarString(selreNex.Emit_NomeRazaoSocial, 0);

            // In TAmb.Item2 the real company name is replaced with the fixed homologation text.
            // The same swap happens for the recipient in CriarTag_TNFeInfNFeDest.
            if (amb == TAmb.Item2)
            {
                tNFeInfNFeEmit.xNome = "NF-E EMITIDA EM AMBIENTE DE HOMOLOGACAO - SEM VALOR FISCAL";
            }

            tNFeInfNFeEmit.xFant = ValidarCampo.ValidarString(selreNex.Emit_NomeFantasia, 60);
            tNFeInfNFeEmit.IE = ValidarCampo.ValidarString(selreNex.Emit_InscricaoEstadual, 0);

            tNFeInfNFeEmit.IM = ValidarCampo.ValidarString(selreNex.Emit_InscricaoMunicipal, 0);
            tNFeInfNFeEmit.IEST = selreNex.Emit_InscricaoEstadualST;

            if (!string.IsNullOrEmpty(selreNex.Emit_CNAE))
            {
                tNFeInfNFeEmit.CNAE = selreNex.Emit_CNAE;
            }

            // The regime code becomes an enum member name, so 3 gives "Item3". A value with no
            // such member throws ArgumentException.
            string codigoCRT = string.Format("Item{0}", selreNex.Emit_CodigoRegimeTributario);
            tNFeInfNFeEmit.CRT = (TNFeInfNFeEmitCRT)Enum.Parse(typeof(TNFeInfNFeEmitCRT), codigoCRT);

            TEnderEmi tEnderEmi = tNFeInfNFeEmit.enderEmit = new TEnderEmi();
            tEnderEmi.CEP = selreNex.Emit_CEP.ToString();
            tEnderEmi.cMun = selreNex.Emit_CodMunicipio.ToString();
            tEnderEmi.cPais = TEnderEmiCPais.Item1058;
            tEnderEmi.cPaisSpecified = true;
            // DDD and number are joined as digits with no separator, so DDD 11 and number 33334444
            // give "1133334444".
            tEnderEmi.fone = selreNex.Emit_DDD.ToString() + selreNex.Emit_Telefone.ToString();
            tEnderEmi.nro = string.IsNullOrEmpty(selreNex.Emit_Numero) ? null : selreNex.Emit_Numero;

            var ufEmissor = selreNex.Emit_SiglaUF;

            // The UF text must exactly match a TUfEmi member name, such as "SP". Any other value
            // throws.
            tEnderEmi.UF = (TUfEmi)Enum.Parse(typeof(TUfEmi), ufEmissor);
            tEnderEmi.xBairro = ValidarCampo.ValidarString(selreNex.Emit_Bairro, 0);
            // An empty complement becomes null first, and the null then passes through
            // ValidarString like the other text fields.
            tEnderEmi.xCpl = string.IsNullOrEmpty(selreNex.Emit_Complemento) ? null : selreNex.Emit_Complemento;
            tEnderEmi.xCpl = ValidarCampo.ValidarString(tEnderEmi.xCpl, 0);
            tEnderEmi.xLgr = ValidarCampo.ValidarString(selreNex.Emit_Logradouro, 0);
            tEnderEmi.xMun = ValidarCampo.ValidarString(selreNex.Emit_NomeMunicipio, 0);
            tEnderEmi.xPais = TEnderEmiXPais.BRASIL;
            tEnderEmi.xPaisSpecified = true;

            return tNFeInfNFeEmit;
        }

        /// <summary>
        /// Lists the parties allowed to download the XML. A CNPJ wins over a CPF, records with
        /// neither are skipped, and an empty result returns null so no autXML element is written.
        /// </summary>
        private TNFeInfNFeAutXML[] CriarTag_TNFeInfNFeAutXML(SelreNex.Dominio.Entidades.NFe selreNex)
        {
            // Finds the authorized-XML records that belong to this note by comparing the note Id.
            var nfeAutXmls = repAutXml.Consulta(x => x.NFe.Id == selreNex.Id);
            var autXMLlist = new List<TNFeInfNFeAutXML>();

            foreach (var autXML in nfeAutXmls)
            {
                var tNfeInfNfeAutXML = new TNFeInfNFeAutXML();

                if (!string.IsNullOrEmpty(autXML.CNPJ))
                {
                    tNfeInfNfeAutXML.Item = autXML.CNPJ;
                    tNfeInfNfeAutXML.ItemElementName = ItemChoiceType5.CNPJ;
                    autXMLlist.Add(tNfeInfNfeAutXML);
                }
                else if (!string.IsNullOrEmpty(autXML.CPF))
                {
                    tNfeInfNfeAutXML.Item = autXML.CPF;
                    tNfeInfNfeAutXML.ItemElementName = ItemChoiceType5.CPF;
                    autXMLlist.Add(tNfeInfNfeAutXML);
                }
            }

            return autXMLlist.Count() > 0 ? autXMLlist.ToArray() : null;
        }

        /// <summary>
        /// Builds the recipient group, or returns null when there is no CNPJ, no CPF and the UF is
        /// not "EX". Each code, including the IE indicator, UF and country, is turned into its
        /// schema enum, so values with no member throw.
        /// </summary>
        private TNFeInfNFeDest CriarTag_TNFeInfNFeDest(SelreNex.Dominio.Entidades.NFe selreNex, TAmb amb)
        {
            // Empty strings count as zero. Convert.ToDecimal also returns zero for a null string
            // and throws for non-numeric text, so document numbers must hold digits only.
            decimal cpfDest = selreNex.Dest_CPF == "" ? decimal.Zero : Convert.ToDecimal(selreNex.Dest_CPF);
            decimal cnpjDest = selreNex.Dest_CNPJ == "" ? decimal.Zero : Convert.ToDecimal(selreNex.Dest_CNPJ);
            bool isExterior = selreNex.Dest_SiglaUF.Equals("EX");

            if (cnpjDest == decimal.Zero && cpfDest == decimal.Zero && !isExterior)
            {
                return null;
            }

            TNFeInfNFeDest tNFeInfNFeDest = new TNFeInfNFeDest();
            // A CNPJ is preferred over a CPF. For example, CPF "123" is written as "00000000123"
            // after padding to 11 digits.
            if (cnpjDest > decimal.Zero)
            {
                tNFeInfNFeDest.ItemElementName = ItemChoiceType3.CNPJ;
                tNFeInfNFeDest.Item = selreNex.Dest_CNPJ.ToString().PadLeft(14, '0');
            }
            else if (cpfDest > decimal.Zero)
            {
                tNFeInfNFeDest.ItemElementName = ItemChoiceType3.CPF;
                tNFeInfNFeDest.Item = selreNex.Dest_CPF.ToString().PadLeft(11, '0');
            }
            else
            {
                // A foreign recipient ("EX" with no CNPJ or CPF) is identified by an empty
                // idEstrangeiro element.
                tNFeInfNFeDest.ItemElementName = ItemChoiceType3.idEstrangeiro;
                tNFeInfNFeDest.Item = string.Empty;
            }

            tNFeInfNFeDest.xNome = selreNex.Dest_NomeRazaoSocial.Trim();

            if (amb == TAmb.Item2)
            {
                tNFeInfNFeDest.xNome = "NF-E EMITIDA EM AMBIENTE DE HOMOLOGACAO - SEM VALOR FISCAL";
            }

            // 0 means not informed and is turned into 9, and this value is stored back on the
            // entity. ICMSUFDest later relies on it, and a value such as 1 becomes "Item1" for the
            // enum.
            selreNex.Dest_IndicadorIE = selreNex.Dest_IndicadorIE == 0 ? 9 : selreNex.Dest_IndicadorIE;
            string codigoIndicadorIE = string.Format("Item{0}", selreNex.Dest_IndicadorIE);
            tNFeInfNFeDest.indIEDest = (TNFeInfNFeDestIndIEDest)Enum.Parse(typeof(TNFeInfNFeDestIndIEDest), codigoIndicadorIE);
            // The recipient IE is sent only for indicator Item1, with every non-digit removed, so
            // "123.456.789" becomes "123456789".
            if (tNFeInfNFeDest.indIEDest == TNFeInfNFeDestIndIEDest.Item1)
            {
                tNFeInfNFeDest.IE = Texto.RemoverCaracteresNaoNumericos(selreNex.Dest_InscricaoEstadual);
            }

            tNFeInfNFeDest.IM = string.IsNullOrEmpty(selreNex.Dest_InscricaoMunicipal) ? null : selreNex.Dest_InscricaoMunicipal;

            if (!string.IsNullOrEmpty(selreNex.Dest_Email))
            {
                tNFeInfNFeDest.email = selreNex.Dest_Email.Trim();
            }

            TEndereco tEnderecoDest = tNFeInfNFeDest.enderDest = new TEndereco();
            tEnderecoDest.xLgr = ValidarCampo.ValidarString(selreNex.Dest_Logradouro, 0);
            tEnderecoDest.nro = string.IsNullOrEmpty(selreNex.Dest_Numero) ? null : selreNex.Dest_Numero.Trim();
            tEnderecoDest.xBairro = ValidarCampo.ValidarString(selreNex.Dest_Bairro, 0);

            if (!string.IsNullOrEmpty(selreNex.Dest_Complemento))
            {
                tEnderecoDest.xCpl = ValidarCampo.ValidarString(selreNex.Dest_Complemento, 0);
            }

            tEnderecoDest.cMun = selreNex.Dest_CodMunicipio.ToString();
            tEnderecoDest.xMun = ValidarCampo.ValidarString(selreNex.Dest_NomeMunicipio, 0);

            var consultaUfDestinatario = selreNex.Dest_SiglaUF;

            // The recipient UF must match a TUf member name. A foreign recipient needs "EX" to
            // exist in TUf for this parse to succeed.
            TUf tUfDest = (TUf)Enum.Parse(typeof(TUf), consultaUfDestinatario);
            tEnderecoDest.UF = tUfDest;

            if (!string.IsNullOrEmpty(selreNex.Dest_CEP))
            {
                tEnderecoDest.CEP = selreNex.Dest_CEP;
            }

            // cPais is always marked as present, and the country code becomes "Item{code}", so the
            // stored code must match a Tpais member.
            tEnderecoDest.cPaisSpecified = true;
            string codigoPaisDest = string.Format("Item{0}", selreNex.Dest_CodPais);
            tEnderecoDest.cPais = (Tpais)Enum.Parse(typeof(Tpais), codigoPaisDest);
            tEnderecoDest.xPais = ValidarCampo.ValidarString(selreNex.Dest_NomePais, 0);

            // The phone number is built from whichever parts are present: a DDD above zero and/or
            // a non-empty number. If both are missing, fone stays null and is left out.
            StringBuilder telefone = new StringBuilder();
            if (selreNex.Dest_DDD > 0)
            {
                telefone.Append((selreNex.Dest_DDD));
            }

            if (!string.IsNullOrEmpty(selreNex.Dest_Telefone))
            {
                telefone.Append((selreNex.Dest_Telefone));
            }
            tEnderecoDest.fone = telefone.Length > 0 ? telefone.ToString() : null;

            return tNFeInfNFeDest;
        }

        /// <summary>
        /// Builds the ide group from the entity header. Nearly every coded field goes through
        /// "Item{n}" and Enum.Parse, so any stored code without a matching member throws. It
        /// expects the check digit to be on the entity already.
        /// </summary>
        private TNFeInfNFeIde CriarTag_TNFeInfNFeIde(SelreNex.Dominio.Entidades.NFe selreNex, string chave)
        {
            TNFeInfNFeIde tNFeInfNFeIde = new TNFeInfNFeIde();

            string qCUF = string.Format("Item{0}", selreNex.Ide_CodUFEmitente);
            tNFeInfNFeIde.cUF = (TCodUfIBGE)Enum.Parse(typeof(TCodUfIBGE), qCUF);
            // Same numeric code that went into the access key, padded to 8 digits, so the key and
            // cNF agree.
            tNFeInfNFeIde.cNF = selreNex.Ide_CodNumericoChaveAcesso.ToString().PadLeft(8 , '0');
            tNFeInfNFeIde.natOp = ValidarCampo.ValidarString(selreNex.Ide_NaturezaOperacao, 0);

            string consultaIndicadorPagamento = string.Format("Item{0}", selreNex.Ide_IndicadorFormaPgto);
            tNFeInfNFeIde.indPag = (TNFeInfNFeIdeIndPag)Enum.Parse(typeof(TNFeInfNFeIdeIndPag), consultaIndicadorPagamento);

            string consultaModeloDocumento = string.Format("Item{0}", selreNex.Ide_ModeloDocumento);
            tNFeInfNFeIde.mod = (TMod)Enum.Parse(typeof(TMod), consultaModeloDocumento);

            tNFeInfNFeIde.serie = selreNex.Ide_Serie.ToString();
            tNFeInfNFeIde.nNF = selreNex.Ide_NumeroNF.ToString();

            // Local date and time without offset, followed by the offset text from
            // FusoHorarioHelper.RetornaUTC. dhSaiEnt and dhCont use the same shape.
            string dhEmi = string.Format("{0}{1}", selreNex.Ide_DataHoraEmissao.ToString("yyyy-MM-ddTHH:mm:ss"), FusoHorarioHelper.RetornaUTC());
            tNFeInfNFeIde.dhEmi = dhEmi;

            string ideTipoOperacao = string.Format("Item{0}", selreNex.Ide_TipoOperacao);
            tNFeInfNFeIde.tpNF = (TNFeInfNFeIdeTpNF)Enum.Parse(typeof(TNFeInfNFeIdeTpNF), ideTipoOperacao);

            tNFeInfNFeIde.cDV = selreNex.Ide_DigitoVerificador.ToString();
            tNFeInfNFeIde.cMunFG = selreNex.Ide_CodMunicipioGerador.ToString();

            string identIndFinal = string.Format("Item{0}", selreNex.Ide_Final);
            tNFeInfNFeIde.indFinal = (TNFeInfNFeIdeIndFinal)Enum.Parse(typeof(TNFeInfNFeIdeIndFinal), identIndFinal);

            string ideFinalidadeNfe = string.Format("Item{0}", selreNex.Ide_FinalidadeNFe);
            tNFeInfNFeIde.finNFe = (TFinNFe)Enum.Parse(typeof(TFinNFe), ideFinalidadeNfe);

            string dhSaidaEntrada = string.Empty;
            // The departure/entry date is optional. It is written only when the entity holds a
            // real date rather than DateTime.MinValue.
            if (selreNex.Ide_DataHoraSaidaEntrada > DateTime.MinValue)
            {
                dhSaidaEntrada = string.Format("{0}{1}", selreNex.Ide_DataHoraSaidaEntrada.ToString("yyyy-MM-ddTHH:mm:ss"), FusoHorarioHelper.RetornaUTC());
                tNFeInfNFeIde.dhSaiEnt = dhSaidaEntrada;
            }

            string identLocalDestino = string.Format("Item{0}", selreNex.Ide_IdentLocalDestino);
            tNFeInfNFeIde.idDest = (TNFeInfNFeIdeIdDest)Enum.Parse(typeof(TNFeInfNFeIdeIdDest), identLocalDestino);

            string ideProcessoNfe = string.Format("Item{0}", selreNex.Ide_ProcessoNFe);
            tNFeInfNFeIde.procEmi = (TProcEmi)Enum.Parse(typeof(TProcEmi), ideProcessoNfe);

            string ideAmbinte = string.Format("Item{0}", selreNex.Ide_Ambiente);
            // tpAmb is set here and then handed by GerarNFE to the emit and dest builders.
            tNFeInfNFeIde.tpAmb = (TAmb)Enum.Parse(typeof(TAmb), ideAmbinte);

            string ideTipoEmissao = string.Format("Item{0}", selreNex.Ide_TipoEmissao);
            tNFeInfNFeIde.tpEmis = (TNFeInfNFeIdeTpEmis)Enum.Parse(typeof(TNFeInfNFeIdeTpEmis), ideTipoEmissao);

            string ideTipoImpressao = string.Format("Item{0}", selreNex.Ide_TipoImpressao);
            tNFeInfNFeIde.tpImp = (TNFeInfNFeIdeTpImp)Enum.Parse(typeof(TNFeInfNFeIdeTpImp), ideTipoImpressao);

            // Versão do emissor
            FileVersionInfo fileVersion = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
            tNFeInfNFeIde.verProc = string.Format("{0}.{1}", fileVersion.FileMajorPart, fileVersion.FileMinorPart);

            // Contingencia
            if (tNFeInfNFeIde.tpEmis != TNFeInfNFeIdeTpEmis.Item1)
            {
                string dhCont = string.Format("{0}{1}", selreNex.Ide_DataHoraEntradaContig.ToString("yyyy-MM-ddTHH:mm:ss"), FusoHorarioHelper.RetornaUTC());
                tNFeInfNFeIde.dhCont = dhCont;
                tNFeInfNFeIde.xJust = ValidarCampo.ValidarString(selreNex.Ide_JustificativaContig, 0);
            }

            // NF referenciada
            tNFeInfNFeIde.NFref = CriarTag_TNFeInfNFeIdeNFref(selreNex);

            return tNFeInfNFeIde;
        }

        /// <summary>
        /// Turns every referenced-document record of the note into one NFref entry. A record with
        /// an access key becomes refNFe, a producer model becomes refNFP, and an ECF model becomes
        /// refECF.
        /// </summary>
        private TNFeInfNFeIdeNFref[] CriarTag_TNFeInfNFeIdeNFref(SelreNex.Dominio.Entidades.NFe selreNex)
        {
            // Records are matched by comparing the note object itself, so the query depends on how
            // the repository handles entity equality.
            var nfesReferenciadasNesta = repNfeRef.Consulta(x => x.NFe == selreNex);
            List<TNFeInfNFeIdeNFref> tNfeInfNfeIdeNfref = new List<TNFeInfNFeIdeNFref>();

            foreach (var nfeReferenciada in nfesReferenciadasNesta)
            {
                var nreferencia = new TNFeInfNFeIdeNFref();

                // An access key sets refNFe first. A model handled by the switch below replaces
                // that choice.
                if (!string.IsNullOrEmpty(nfeReferenciada.ChaveAcessoNFReferenciada))
                {
                    object tNFeInfNFeIdeNFrefRefNFe = nfeReferenciada.ChaveAcessoNFReferenciada;
                    nreferencia.Item = tNFeInfNFeIdeNFrefRefNFe;
                    nreferencia.ItemElementName = ItemChoiceType1.refNFe;
                }

                // The model is lower-cased so "2B" and "2b" match the same case. A missing model
                // becomes empty and falls through the switch unchanged.
                string modelo = !string.IsNullOrEmpty(nfeReferenciada.ModeloDocumentoFiscal) ? nfeReferenciada.ModeloDocumentoFiscal.ToLower() : string.Empty;

                // Models "01" and "04" build a producer note reference, and "2b", "2c" and "2d"
                // build a fiscal coupon reference. Any other model keeps whatever the access-key
                // step set.
                switch (modelo)
                {
                    case "01":
                    case "04":
                        nreferencia.Item = CriarTag_RefNFP(nfeReferenciada);
                        nreferencia.ItemElementName = ItemChoiceType1.refNFP;
                        break;

                    case "2b":
                    case "2c":
                    case "2d":
                        nreferencia.Item = CriarTag_RefEcf(nfeReferenciada);
                        nreferencia.ItemElementName = ItemChoiceType1.refECF;
                        break;
                }

                // An entry is added for every record, including one with neither a key nor a
                // handled model, whose Item is then left unset.
                tNfeInfNfeIdeNfref.Add(nreferencia);
            }

            return tNfeInfNfeIdeNfref.Count > 0 ? tNfeInfNfeIdeNfref.ToArray() : null;
        }

        /// <summary>
        /// Builds a fiscal coupon reference from the model, ECF sequence number and COO number. The
        /// model is upper-cased to match enum names, so "2c" becomes "Item2C".
        /// </summary>
        private object CriarTag_RefEcf(NFe_Referenciada nfeRef)
        {
            TNFeInfNFeIdeNFrefRefECF tNFeInfNFeIdeNFrefRefECF = new TNFeInfNFeIdeNFrefRefECF();
            string consultaRefECF = string.Format("Item{0}", nfeRef.ModeloDocumentoFiscal.ToUpper());
            tNFeInfNFeIdeNFrefRefECF.mod = (TNFeInfNFeIdeNFrefRefECFMod)Enum.Parse(typeof(TNFeInfNFeIdeNFrefRefECFMod), consultaRefECF);
            tNFeInfNFeIdeNFrefRefECF.nECF = nfeRef.NumeroSeqECF.ToString();
            tNFeInfNFeIdeNFrefRefECF.nCOO = nfeRef.NumeroCOO.ToString();
            return tNFeInfNFeIdeNFrefRefECF;
        }

        /// <summary>
        /// Builds a model 1/1A note reference. AnoMesEmissao is read first as yyMM and then as any
        /// date the current culture accepts. If both fail, the current month is used. The result is
        /// always written back as yyMM.
        /// </summary>
        private object CriarTag_RefNF(NFe_Referenciada nfeRef)
        {
            TNFeInfNFeIdeNFrefRefNF refNF = new TNFeInfNFeIdeNFrefRefNF();
            string consultaNF = string.Format("Item{0}", nfeRef.ModeloDocumentoFiscal);
            refNF.mod = (TNFeInfNFeIdeNFrefRefNFMod)Enum.Parse(typeof(TNFeInfNFeIdeNFrefRefNFMod), consultaNF);

            DateTime dataEmissao;

            // "2403" parses with the exact pattern. "15/03/2024" would only pass the general
            // parse, and in both cases the month is reformatted to four digits.
            if (!DateTime.TryParseExact(nfeRef.AnoMesEmissao, "yyMM", CultureInfo.InvariantCulture, DateTimeStyles.None, out dataEmissao) && !DateTime.TryParse(nfeRef.AnoMesEmissao, out dataEmissao))
            {
                dataEmissao = DateTime.Now;
            }

            refNF.AAMM = dataEmissao.ToString("yyMM");

            refNF.CNPJ = nfeRef.CNPJ_CPF;

            string AtrCuf = string.Format("Item{0}", nfeRef.CodUFEmitente);
            refNF.cUF = (TCodUfIBGE)Enum.Parse(typeof(TCodUfIBGE), AtrCuf);
            refNF.nNF = nfeRef.NumeroNF.ToString();
            refNF.serie = nfeRef.Serie.ToString();
            return refNF;
        }

        /// <summary>
        /// Builds a rural producer note reference. AnoMesEmissao is copied as stored, with no
        /// parsing, unlike CriarTag_RefNF.
        /// </summary>
        private object CriarTag_RefNFP(NFe_Referenciada nfeRef)
        {
            TNFeInfNFeIdeNFrefRefNFP refNFP = new TNFeInfNFeIdeNFrefRefNFP();
            string consultaNFP = string.Format("Item{0}", nfeRef.ModeloDocumentoFiscal);
            refNFP.mod = (TNFeInfNFeIdeNFrefRefNFPMod)Enum.Parse(typeof(TNFeInfNFeIdeNFrefRefNFPMod), consultaNFP);

            string AtrCuf = string.Format("Item{0}", nfeRef.CodUFEmitente);
            refNFP.cUF = (TCodUfIBGE)Enum.Parse(typeof(TCodUfIBGE), AtrCuf);

            refNFP.Item = nfeRef.CNPJ_CPF;
            // An 11-character document is treated as a CPF and any other length as a CNPJ, so the
            // stored value must be unpadded digits.
            refNFP.ItemElementName = nfeRef.CNPJ_CPF.Length == 11 ? ItemChoiceType.CPF : ItemChoiceType.CNPJ;

            refNFP.AAMM = nfeRef.AnoMesEmissao;
            refNFP.IE = nfeRef.IeEmitente;
            refNFP.nNF = nfeRef.NumeroNF.ToString();
            refNFP.serie = nfeRef.Serie.ToString();

            return refNFP;
        }

        /// <summary>
        /// Builds the pickup location only when a non-zero Ret_CNPJ is stored. Otherwise it returns
        /// null and no retirada element is written.
        /// </summary>
        private TLocal CriarTag_TLocal_Retirada(SelreNex.Dominio.Entidades.NFe selreNex)
        {
            TLocal tLocal = null;
            // Empty means no pickup location. Non-numeric text makes Convert.ToDecimal throw.
            decimal cnpjRet = selreNex.Ret_CNPJ != "" ? Convert.ToDecimal(selreNex.Ret_CNPJ) : decimal.Zero;
            if (cnpjRet == decimal.Zero)
            {
                return tLocal;
            }

            tLocal = new TLocal();
            tLocal.ItemElementName = ItemChoiceType4.CNPJ;
            tLocal.Item = selreNex.Ret_CNPJ;
            tLocal.cMun = selreNex.Ret_CodMunicipio.ToString();
            tLocal.nro = selreNex.Ret_Numero;
            // The pickup UF must match a TUf member name.
            tLocal.UF = (TUf)Enum.Parse(typeof(TUf), selreNex.Ret_SiglaUF);
            tLocal.xBairro = ValidarCampo.ValidarString(selreNex.Ret_Bairro, 0);
            tLocal.xCpl = ValidarCampo.ValidarString(selreNex.Ret_Complemento, 0);
            tLocal.xLgr = ValidarCampo.ValidarString(selreNex.Ret_Logradouro, 0);
            tLocal.xMun = ValidarCampo.ValidarString(selreNex.Ret_NomeMunicipio, 0);

            return tLocal;
        }

        /// <summary>
        /// Same rule as the pickup location: a delivery location is written only when a non-zero
        /// Ent_CNPJ is stored. Here the CNPJ is left-padded to 14 digits.
        /// </summary>
        private TLocal CriarTag_TLocal_Entrega(SelreNex.Dominio.Entidades.NFe selreNex)
        {
            TLocal tLocal = null;
            decimal cnpjEnt = selreNex.Ent_CNPJ != "" ? Convert.ToDecimal(selreNex.Ent_CNPJ) : decimal.Zero;
            if (cnpjEnt == decimal.Zero)
            {
                return tLocal;
            }

            tLocal = new TLocal();
            tLocal.ItemElementName = ItemChoiceType4.CNPJ;
            tLocal.Item = selreNex.Ent_CNPJ.ToString().PadLeft(14, '0');
            tLocal.cMun = selreNex.Ent_CodMunicipio.ToString();
            tLocal.nro = selreNex.Ent_Numero;
            tLocal.UF = (TUf)Enum.Parse(typeof(TUf), selreNex.Ent_SiglaUF);
            tLocal.xBairro = ValidarCampo.ValidarString(selreNex.Ent_Bairro, 0);
            tLocal.xCpl = ValidarCampo.ValidarString(selreNex.Ent_Complemento, 0);
            tLocal.xLgr = ValidarCampo.ValidarString(selreNex.Ent_Logradouro, 0);
            tLocal.xMun = ValidarCampo.ValidarString(selreNex.Ent_NomeMunicipio, 0);

            return tLocal;
        }

        /// <summary>
        /// Builds one det per product, in the order of selreNex.Produtos, numbered from 1. Each det
        /// carries product data, import declarations with their additions, an optional fuel group
        /// and the tax group. As a side effect, ListIcmsDeson is rebuilt for the motDesICMS cleanup
        /// in GerarNFE.
        /// </summary>
        private TNFeInfNFeDet[] CriarTag_TNFeInfNFeDet(SelreNex.Dominio.Entidades.NFe selreNex)
        {
            IList<TNFeInfNFeDet> tNFeInfNFeDetList = new List<TNFeInfNFeDet>();
            // Replaces the list, so item numbers from an earlier build on this instance never
            // carry over.
            ListIcmsDeson = new List<string>();

            // nItem starts at 1 and also acts as nSeqAdic for every addition of the item's import
            // declarations.
            int index = 1;
            foreach (NFe_Item nfeItem in selreNex.Produtos)
            {
                TNFeInfNFeDet tNFeInfNFeDet = new TNFeInfNFeDet();
                tNFeInfNFeDet.nItem = index.ToString();
                TNFeInfNFeDetProd tNFeInfNFeDetProd = tNFeInfNFeDet.prod = new TNFeInfNFeDetProd();
                tNFeInfNFeDetProd.cProd = nfeItem.Prod_Codigo;
                // Empty EAN fields are the default and are replaced only by a code that passes the
                // length check.
                tNFeInfNFeDetProd.cEAN = string.Empty;
                tNFeInfNFeDetProd.cEANTrib = string.Empty;

                IList<int> listaTamanhoEan = new List<int>();
                listaTamanhoEan.Add(8);
                listaTamanhoEan.Add(12);
                listaTamanhoEan.Add(13);
                listaTamanhoEan.Add(14);

                long numEan = 0;
                // The EAN is accepted only when it parses as a long with 8, 12, 13 or 14 digits
                // after parsing. Leading zeros are lost, so "0012345678" is sent as "12345678",
                // which has 8 digits. A 10-digit result stays empty.
                if (nfeItem.Prod_CodigoEAN != null && long.TryParse(nfeItem.Prod_CodigoEAN, out numEan) && listaTamanhoEan.Contains(numEan.ToString().Length))
                {
                    tNFeInfNFeDetProd.cEAN = numEan.ToString();
                }

                long numEanTrib = 0;
                if (nfeItem.Prod_CodEANTrib != null && long.TryParse(nfeItem.Prod_CodEANTrib, out numEanTrib) && listaTamanhoEan.Contains(numEanTrib.ToString().Length))
                {
                    tNFeInfNFeDetProd.cEANTrib = numEanTrib.ToString();
                }

                tNFeInfNFeDetProd.xProd = ValidarCampo.ValidarString(nfeItem.Prod_Descricao.Trim(), 0);

                // Dots are removed from the NCM, so "8471.30.12" becomes "84713012".
                tNFeInfNFeDetProd.NCM = ValidarCampo.RemoverCaracteres(nfeItem.Prod_NCM, ".");

                string codigoCFOP = string.Format("Item{0}", nfeItem.Prod_CFOP);
                // The CFOP becomes an enum member name, such as 5102 giving "Item5102", and must
                // exist in TCfop.
                tNFeInfNFeDetProd.CFOP = (TCfop)Enum.Parse(typeof(TCfop), codigoCFOP);

                tNFeInfNFeDetProd.uCom = ValidarCampo.ValidarString(nfeItem.Prod_UnidadeComercial, 0);
                // Quantities use 4 decimals and unit prices 10, while totals use 2, all with '.'
                // as the separator.
                tNFeInfNFeDetProd.qCom = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_QuantidadeComercial, this._decimal4casas, '.');
                tNFeInfNFeDetProd.vUnCom = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_ValorUnitario, this._decimal10casas, '.');
                tNFeInfNFeDetProd.vProd = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_ValorTotalProdutos, this._decimal2casas, '.');
                tNFeInfNFeDetProd.uTrib = ValidarCampo.ValidarString(nfeItem.Prod_UnidadeTributavel, 0);
                tNFeInfNFeDetProd.qTrib = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_QuantidadeTributavel, this._decimal4casas, '.');
                tNFeInfNFeDetProd.vUnTrib = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_ValorUnitarioTrib, this._decimal10casas, '.');
                // Zero optional values become null so their elements are left out instead of being
                // written as zero.
                tNFeInfNFeDetProd.vOutro = nfeItem.Prod_ValorOutro == decimal.Zero ? null : ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_ValorOutro, this._decimal2casas, '.');
                tNFeInfNFeDetProd.vSeg = nfeItem.Prod_ValorTotalSeguro == decimal.Zero ? null : ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_ValorTotalSeguro, this._decimal2casas, '.');
                tNFeInfNFeDetProd.vDesc = nfeItem.Prod_ValorTotalDesconto == decimal.Zero ? null : ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_ValorTotalDesconto, this._decimal2casas, '.');
                tNFeInfNFeDetProd.vFrete = nfeItem.Prod_ValorTotalFrete == decimal.Zero ? null : ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_ValorTotalFrete, this._decimal2casas, '.');

                if (!string.IsNullOrEmpty(nfeItem.Prod_Ped_Codigo))
                {
                    tNFeInfNFeDetProd.xPed = nfeItem.Prod_Ped_Codigo;
                }

                if (!string.IsNullOrEmpty(nfeItem.Prod_Ped_SequenciaItem))
                {
                    tNFeInfNFeDetProd.nItemPed = nfeItem.Prod_Ped_SequenciaItem.ToString();
                }

                string consultaIndicador = string.Format("Item{0}", nfeItem.Prod_IndicadorTotal);
                // The indicator of whether the item enters the note total goes through the same
                // "Item{n}" parse.
                tNFeInfNFeDetProd.indTot = (TNFeInfNFeDetProdIndTot)Enum.Parse(typeof(TNFeInfNFeDetProdIndTot), consultaIndicador);

                // Declarações de importação
                IList<TNFeInfNFeDetProdDI> tNfeInfNfeDetProdDIList = new List<TNFeInfNFeDetProdDI>();
                // Import declarations are looked up per item, which means one query per item, plus
                // one query per declaration for its additions.
                var arrayNfeItemDi = repNfeItemDi.Consulta(x => x.NFe_Item == nfeItem);
                
                foreach (NFe_Item_Di nfeItemDi in arrayNfeItemDi)
                {
                    TNFeInfNFeDetProdDI tNfeInfNfeDetProdDI = new TNFeInfNFeDetProdDI();
                    tNfeInfNfeDetProdDI.nDI = nfeItemDi.NumeroDocImportacao;
                    tNfeInfNfeDetProdDI.dDI = nfeItemDi.DataDesembaracoAdu.ToString("yyyy-MM-dd");
                    tNfeInfNfeDetProdDI.xLocDesemb = nfeItemDi.LocalDesembaraco;
                    tNfeInfNfeDetProdDI.UFDesemb = (TUfEmi)Enum.Parse(typeof(TUfEmi), nfeItemDi.UfDesembaraco);
                    tNfeInfNfeDetProdDI.dDesemb = nfeItemDi.DataDesembaracoAdu.ToString("yyyy-MM-dd");

                    // The transport route and intermediation values are cast to Int16 before
                    // formatting, so their numbers, not their names, form the "Item{n}" member.
                    var tipoTransporte = string.Format("Item{0}", (Int16)nfeItemDi.ViaTransporteInter);
                    tNfeInfNfeDetProdDI.tpViaTransp = (TNFeInfNFeDetProdDITpViaTransp)(Enum.Parse(typeof(TNFeInfNFeDetProdDITpViaTransp), tipoTransporte));

                    tNfeInfNfeDetProdDI.vAFRMM = nfeItemDi.ValorAFRMM == decimal.Zero ? null : ValidarCampo.ValidarCampoDecimal(nfeItemDi.ValorAFRMM, this._decimal2casas, '.');

                    string tipoIntermediacao = string.Format("Item{0}", (Int16)nfeItemDi.TipoIntermediacao);
                    tNfeInfNfeDetProdDI.tpIntermedio = (TNFeInfNFeDetProdDITpIntermedio)Enum.Parse(typeof(TNFeInfNFeDetProdDITpIntermedio), tipoIntermediacao);

                    tNfeInfNfeDetProdDI.CNPJ = nfeItemDi.CNPJAdquirente;
                    tNfeInfNfeDetProdDI.cExportador = nfeItemDi.CodigoExportador;

                    // UFTerceiro is written only when stored, and its Specified flag is set so
                    // serialization includes it.
                    if (!string.IsNullOrEmpty(nfeItemDi.UfTerceiro))
                    {
                        tNfeInfNfeDetProdDI.UFTerceiro = (TUfEmi)Enum.Parse(typeof(TUfEmi), nfeItemDi.UfTerceiro);
                        tNfeInfNfeDetProdDI.UFTerceiroSpecified = true;
                    }

                    // Adições da declaração de importação
                    IList<TNFeInfNFeDetProdDIAdi> tNfeInfNfeDetProdDIAdiList = new List<TNFeInfNFeDetProdDIAdi>();
                    var nfeItemDiAdiList = repNfeItemDiAdi.Consulta(x => x.NFe_Item_Di == nfeItemDi);
                    
                    foreach (NFe_Item_Di_Adi nfeItemDiAdi in nfeItemDiAdiList)
                    {
                        TNFeInfNFeDetProdDIAdi tNfeInfNfeDetProdDIAdi = new TNFeInfNFeDetProdDIAdi();
                        tNfeInfNfeDetProdDIAdi.nAdicao = nfeItemDiAdi.NumeroAdicao.ToString();
                        tNfeInfNfeDetProdDIAdi.nSeqAdic = index.ToString();
                        tNfeInfNfeDetProdDIAdi.cFabricante = nfeItemDiAdi.CodigoFabEstrangeiro;
                        tNfeInfNfeDetProdDIAdi.vDescDI = nfeItemDiAdi.ValorDescontoDI == decimal.Zero ? null : ValidarCampo.ValidarCampoDecimal(nfeItemDiAdi.ValorDescontoDI, this._decimal2casas, '.');
                        tNfeInfNfeDetProdDIAdi.nDraw = nfeItemDiAdi.NumeroDraw.ToString();
                        tNfeInfNfeDetProdDIAdiList.Add(tNfeInfNfeDetProdDIAdi);
                    }

                    // Additions and declarations are attached only when present, so a declaration
                    // or an item without them gets no adi or DI element.
                    if (tNfeInfNfeDetProdDIAdiList.Count > 0)
                    {
                        tNfeInfNfeDetProdDI.adi = tNfeInfNfeDetProdDIAdiList.ToArray();
                    }

                    tNfeInfNfeDetProdDIList.Add(tNfeInfNfeDetProdDI);
                }

                if (tNfeInfNfeDetProdDIList.Count > 0)
                {
                    tNFeInfNFeDetProd.DI = tNfeInfNfeDetProdDIList.ToArray();
                }

                // CST and CSOSN codes whose items may carry a CEST.
                IList<int> listaCodST = new List<int>();
                listaCodST.Add(10);
                listaCodST.Add(201);
                listaCodST.Add(30);
                listaCodST.Add(202);
                listaCodST.Add(60);
                listaCodST.Add(203);
                listaCodST.Add(70);
                listaCodST.Add(500);
                listaCodST.Add(90);
                listaCodST.Add(900);

                // The CEST is sent only when it has exactly 7 characters and the item's ICMS code
                // is in the list above. For example, a 7-character CEST on CST 00 is dropped.
                if (!string.IsNullOrEmpty(nfeItem.CEST) && nfeItem.CEST.Length == 7 && listaCodST.Contains(nfeItem.Prod_IcmsCst))
                {
                    tNFeInfNFeDetProd.CEST = nfeItem.CEST;
                }

                // The fuel group is added only when both the ANP product code and the consumption
                // UF are stored. It becomes the single element of Items.
                if (!string.IsNullOrEmpty(nfeItem.Prod_Comb_CodProdANP) && !string.IsNullOrEmpty(nfeItem.Prod_Comb_UFCons))
                {
                    tNFeInfNFeDetProd.Items = new TNFeInfNFeDetProdComb[1];
                    TNFeInfNFeDetProdComb comb = new TNFeInfNFeDetProdComb();
                    tNFeInfNFeDetProd.Items[0] = comb;

                    string codigoAnp = string.Format("Item{0}", nfeItem.Prod_Comb_CodProdANP);
                    comb.cProdANP = EnumHelper.ValidarEnumerado<TcProdANP>(codigoAnp);
                    comb.CODIF = ValidarCampo.ValidarString(nfeItem.Prod_Comb_CodAutCODIF, 0);
                    comb.UFCons = (TUf)Enum.Parse(typeof(TUf), nfeItem.Prod_Comb_UFCons);
                }

                // The tax group is built per item. vTotTrib is set afterwards, with "0" written
                // for a zero total of taxes.
                tNFeInfNFeDet.imposto = CriarTag_TNFeInfNFeDetImposto(nfeItem, tNFeInfNFeDet.nItem);
                tNFeInfNFeDet.imposto.vTotTrib = nfeItem.Prod_ValorTotalTributos == decimal.Zero ? "0" : ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_ValorTotalTributos, this._decimal2casas, '.');
                tNFeInfNFeDet.infAdProd = ValidarCampo.ValidarString(nfeItem.Lansazo_Observacao_Item, 0);

                tNFeInfNFeDetList.Add(tNFeInfNFeDet);

                index++;
            }

            return tNFeInfNFeDetList.ToArray();
        }

        /// <summary>
        /// Builds an item's tax group. Items holds ICMS, IPI and import tax in that order, each
        /// only when it applies. PIS and COFINS wrappers are always created, with their inner group
        /// chosen by CST, and the interstate ICMSUFDest group is added when its conditions hold.
        /// </summary>
        private TNFeInfNFeDetImposto CriarTag_TNFeInfNFeDetImposto(NFe_Item nfeItem, string numeroItem)
        {
            TNFeInfNFeDetImposto tNFeInfNFeDetImposto = new TNFeInfNFeDetImposto();
            IList<object> tNFeInfNFeDetImpostoItems = new List<object>();

            // Null here means the ICMS code matched no case in CriarTag_ICMS, and then no ICMS
            // element is added.
            object derpICMS = CriarTag_ICMS(nfeItem, numeroItem);

            if (derpICMS != null)
            {
                TNFeInfNFeDetImpostoICMS tNFeInfNFeDetImpostoICMS = new TNFeInfNFeDetImpostoICMS();
                tNFeInfNFeDetImpostoICMS.Item = derpICMS;
                tNFeInfNFeDetImpostoItems.Add(tNFeInfNFeDetImpostoICMS);
            }

            // An IPI CST of -1 means the item has no IPI group at all.
            if (nfeItem.Prod_IpiCST != -1)
            {
                TIpi tIpi = new TIpi();
                // An empty enquadramento code becomes "999", and a stored one is padded, so "5"
                // becomes "005".
                tIpi.cEnq = string.IsNullOrEmpty(nfeItem.Prod_IpiCodEnquadra) ? "999" : nfeItem.Prod_IpiCodEnquadra.PadLeft(3, '0');
                tIpi.clEnq = string.IsNullOrEmpty(nfeItem.Prod_IpiClasseEnquad) ? null : nfeItem.Prod_IpiClasseEnquad;
                tIpi.CNPJProd = string.IsNullOrEmpty(nfeItem.Prod_IpiCNPJProdutor) ? null : nfeItem.Prod_IpiCNPJProdutor.PadLeft(14, '0');
                tIpi.cSelo = string.IsNullOrEmpty(nfeItem.Prod_IpiCodSelo) ? null : nfeItem.Prod_IpiCodSelo;
                tIpi.qSelo = string.IsNullOrEmpty(nfeItem.Prod_IpiQuatSelo) ? null : nfeItem.Prod_IpiQuatSelo;
                // Codes 00, 49, 50 and 99 carry rate-based IPI values, and the listed 01 to 05 and
                // 51 to 55 build the non-taxed group. Any other code leaves Item unset.
                switch (nfeItem.Prod_IpiCST)
                {
                    case 00:
                    case 49:
                    case 50:
                    case 99:
                        {
                            // Aliquota
                            object ipiTrib = CriarTag_IPITrib(nfeItem);
                            tIpi.Item = ipiTrib;
                        }
                        break;
                    case 01:
                    case 02:
                    case 03:
                    case 04:
                    case 05:
                    case 51:
                    case 52:
                    case 53:
                    case 54:
                    case 55:
                        {
                            // IsENTO
                            object ipiInt = CriarTag_IPIINT(nfeItem);
                            tIpi.Item = ipiInt;
                        }
                        break;
                }

                tNFeInfNFeDetImpostoItems.Add(tIpi);
            }

            // Imposto de importação
            if (nfeItem.Prod_IiValor > decimal.Zero)
            {
                TNFeInfNFeDetImpostoII tNFeInfNFeDetImpostoII = new TNFeInfNFeDetImpostoII();
                tNFeInfNFeDetImpostoII.vBC = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IiValorBC, this._decimal2casas, '.');
                tNFeInfNFeDetImpostoII.vDespAdu = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IiValorDespAdu, this._decimal2casas, '.');
                tNFeInfNFeDetImpostoII.vII = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IiValor, this._decimal2casas, '.');
                tNFeInfNFeDetImpostoII.vIOF = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IiValorOperFinanc, this._decimal2casas, '.');
                tNFeInfNFeDetImpostoItems.Add(tNFeInfNFeDetImpostoII);
            }

            tNFeInfNFeDetImposto.Items = tNFeInfNFeDetImpostoItems.ToArray();

            //
            // PIS
            //
            tNFeInfNFeDetImposto.PIS = new TNFeInfNFeDetImpostoPIS();
            var derpPIS = new object();

            // The PIS group type follows the CST: 01/02 rate-based, 03 quantity-based, 04 to 09
            // non-taxed, and the listed 49 to 99 the other-operations group. An unlisted code
            // leaves Item null.
            switch (nfeItem.Prod_PisCst)
            {
                case 01:
                case 02:
                    derpPIS = CriarTag_PISAliq(nfeItem);
                    tNFeInfNFeDetImposto.PIS.Item = derpPIS;
                    break;

                case 03:
                    derpPIS = CriarTag_PISQtde(nfeItem);
                    tNFeInfNFeDetImposto.PIS.Item = derpPIS;
                    break;

                case 04:
                case 05:
                case 06:
                case 07:
                case 08:
                case 09:
                    derpPIS = CriarTag_PISNt(nfeItem);
                    tNFeInfNFeDetImposto.PIS.Item = derpPIS;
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
                    derpPIS = CriarTag_PISOutr(nfeItem);
                    tNFeInfNFeDetImposto.PIS.Item = derpPIS;
                    break;

                default:
                    derpPIS = null;
                    tNFeInfNFeDetImposto.PIS.Item = derpPIS;
                    break;
            }

            //
            // COFINS
            //
            tNFeInfNFeDetImposto.COFINS = new TNFeInfNFeDetImpostoCOFINS();
            var derpCOFINS = new object();

            // Same CST grouping as PIS, applied to COFINS. An unlisted code leaves Item
            // unassigned.
            switch (nfeItem.Prod_CofinsCst)
            {
                case 01:
                case 02:
                    {
                        derpCOFINS = CriarTag_COFINSAliq(nfeItem);
                        tNFeInfNFeDetImposto.COFINS.Item = derpCOFINS;
                    }
                    break;

                case 03:
                    {
                        derpCOFINS = CriarTag_COFINSQtde(nfeItem);
                        tNFeInfNFeDetImposto.COFINS.Item = derpCOFINS;
                    }
                    break;

                case 04:
                case 05:
                case 06:
                case 07:
                case 08:
                case 09:
                    {
                        derpCOFINS = CriarTag_COFINSNT(nfeItem);
                        tNFeInfNFeDetImposto.COFINS.Item = derpCOFINS;
                    }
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
                    {
                        derpCOFINS = CriarTag_COFINSOutr(nfeItem);
                        tNFeInfNFeDetImposto.COFINS.Item = derpCOFINS;
                    }
                    break;
            }

            // Null for most notes. It is filled only for interstate sales to a final consumer who
            // is not an ICMS contributor.
            tNFeInfNFeDetImposto.ICMSUFDest = CriarTag_TNFeInfNFeDetImpostoICMSUFDest(nfeItem);

            return tNFeInfNFeDetImposto;
        }

        /// <summary>
        /// Computes the destination-UF ICMS share for one item. Null is returned for a foreign
        /// recipient, a same-UF sale, a recipient whose IE indicator is not 9 or a note that is not
        /// for a final consumer. The item's ICMS base and destination rate give the difference, the
        /// interstate rate is subtracted, and the result is split between the destination and
        /// origin UFs by the emission year.
        /// </summary>
        private TNFeInfNFeDetImpostoICMSUFDest CriarTag_TNFeInfNFeDetImpostoICMSUFDest(NFe_Item nfeItem)
        {
            var ufEmitente = nfeItem.NFe.Emit_SiglaUF;
            var ufDestino = nfeItem.NFe.Dest_SiglaUF;

            // These checks read the parent note through nfeItem.NFe, so each item must be linked
            // to its note.
            if (ufDestino.Equals("EX"))
            {
                return null;
            }

            if (ufEmitente.Equals(ufDestino))
            {
                return null;
            }

            // Relies on CriarTag_TNFeInfNFeDest having already turned an indicator of 0 into 9.
            if (!nfeItem.NFe.Dest_IndicadorIE.Equals(9))
            {
                return null;
            }

            if (!nfeItem.NFe.Ide_Final.Equals(1))
            {
                return null;
            }

            TNFeInfNFeDetImpostoICMSUFDest icmsUfDestino = new TNFeInfNFeDetImpostoICMSUFDest();

            var baseDeCalculo   = nfeItem.Prod_IcmsValorBC;
            icmsUfDestino.vBCUFDest = ValidarCampo.ValidarCampoDecimal(baseDeCalculo, this._decimal2casas, '.');

            var aliquota        = nfeItem.Prod_IcmsAliquotaInterUfDest;
            icmsUfDestino.pICMSUFDest = ValidarCampo.ValidarCampoDecimal(aliquota, this._decimal2casas, '.');

            string origem = nfeItem.Prod_IcmsOrig.ToString();

            var listaOrigem = new List<string>()
            {
                "1",
                "2",
                "3",
                "8"
            };

            var listaUfsSulSudeste = new List<string>()
            {
                "RS",
                "SC",
                "PR",
                "MG",
                "RJ",
                "SP"
            };

            string pICMSInter       = "Item1200";
            decimal percApropriado  = 12;

            // The interstate rate is picked in order. An origin of 1, 2, 3 or 8 gives 4%, whatever
            // the UFs are. Otherwise an emitter in RS, SC, PR, MG, RJ or SP selling to a UF
            // outside that list gives 7%. Every other case gives 12%.
            if (listaOrigem.Contains(origem))
            {
                pICMSInter = "Item400";
                percApropriado = 4;
            }

            else if (listaUfsSulSudeste.Contains(ufEmitente) && !listaUfsSulSudeste.Contains(ufDestino))
            {
                pICMSInter     = "Item700";
                percApropriado = 7;
            }

            else
            {
                pICMSInter     = "Item1200";
                percApropriado = 12;
            }

            // The chosen rate must match a member name, such as "Item700" for 7%.
            icmsUfDestino.pICMSInter = (TNFeInfNFeDetImpostoICMSUFDestPICMSInter)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSUFDestPICMSInter), pICMSInter);

            //O percentual minímo é de 20 em 2015
            decimal percentualAplicavel = 20;

            // The emission year raises the destination share in steps: 40, 60, 80 and then 100 for
            // every later year. Years before the first step keep 20.
            if (nfeItem.NFe.Ide_DataHoraEmissao.Year == 2016)
            {
                percentualAplicavel = 40;
            }
            else if (nfeItem.NFe.Ide_DataHoraEmissao.Year == 2017)
            {
                percentualAplicavel = 60;
            }
            else if (nfeItem.NFe.Ide_DataHoraEmissao.Year == 2018)
            {
                percentualAplicavel = 80;
            }
            else if (nfeItem.NFe.Ide_DataHoraEmissao.Year >= 2019)
            {
                percentualAplicavel = 100;
            }

            icmsUfDestino.pICMSInterPart = ValidarCampo.ValidarCampoDecimal(percentualAplicavel, this._decimal2casas, '.');

            // FundoPobreza is a percentage of the ICMS base, so a 2% rate on a base of 1000.00
            // gives an FCP of 20.00.
            var fundoPobreza = nfeItem.FundoPobreza; //Perc fundo pobreza
            var vfcpUfDestino = baseDeCalculo * (fundoPobreza / 100);

            icmsUfDestino.pFCPUFDest = ValidarCampo.ValidarCampoDecimal(fundoPobreza, this._decimal2casas, '.');
            icmsUfDestino.vFCPUFDest = ValidarCampo.ValidarCampoDecimal(vfcpUfDestino, this._decimal2casas, '.');

            // With a base of 1000.00, a destination rate of 18 and a 7% interstate rate: vBase =
            // 70, vBaseUF = 180 - 70 = 110. With a share of 40, the destination gets 44 and the
            // origin the remaining 60%, which is 66. At 100 the origin part stays 0 because resto
            // is 0.
            var vBase = baseDeCalculo * (percApropriado / 100); //Parcela a ser deduzida
            var vBaseUF = ((baseDeCalculo * (aliquota / 100))) - vBase;

            var vIcmsDifal = vBaseUF * (percentualAplicavel / 100);

            var resto = 100 - percentualAplicavel;
            decimal vIcmsUF = 0;
            if (resto > 0)
            {
                vIcmsUF = vBaseUF * (resto / 100);
            }
            
            // vICMSUFDest and vICMSUFRemet are written as '.'-separated strings.
            // CriarTag_TNFeInfNFeTotal later parses them back with the invariant culture to add
            // them up.
            icmsUfDestino.vICMSUFDest = ValidarCampo.ValidarCampoDecimal(vIcmsDifal, this._decimal2casas, '.');
            icmsUfDestino.vICMSUFRemet = ValidarCampo.ValidarCampoDecimal(vIcmsUF, this._decimal2casas, '.');

            return icmsUfDestino;
        }

        /// <summary>
        /// Returns the ICMS or Simples Nacional object for the item's code, filled from the item's
        /// stored values, or null for an unknown code. For codes 20, 30, 40, 41, 50, 70 and 90, a
        /// positive desoneration value writes vICMSDeson and motDesICMS. Otherwise the item number
        /// is recorded in ListIcmsDeson.
        /// </summary>
        private object CriarTag_ICMS(NFe_Item nfeItem, string numeroItem)
        {
            // Turns the numeric code into the case label. A code of 0 becomes "00", and codes of
            // two or three digits such as 10 or 101 stay as they are.
            string codigoCst = nfeItem.Prod_IcmsCst.ToString().PadRight(2, '0');
            string origem = string.Empty;
            string modalidadeCalculo = string.Empty;
            string modalidadeCalculoST = string.Empty;
            string codigoMotDes = string.Empty;
            if (codigoCst != null)
            {
                switch (codigoCst)
                {
                    case "00":
                        {
                            TNFeInfNFeDetImpostoICMSICMS00 ICMS00 = new TNFeInfNFeDetImpostoICMSICMS00();

                            origem = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                            ICMS00.orig = (Torig)Enum.Parse(typeof(Torig), origem);

                            ICMS00.CST = TNFeInfNFeDetImpostoICMSICMS00CST.Item00;
                            ICMS00.vBC = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorBC, this._decimal2casas, '.');
                            ICMS00.vICMS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValor, this._decimal2casas, '.');

                            modalidadeCalculo = string.Format("Item{0}", nfeItem.Prod_IcmsModBaseCalculo);
                            ICMS00.modBC = (TNFeInfNFeDetImpostoICMSICMS00ModBC)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMS00ModBC), modalidadeCalculo);

                            ICMS00.pICMS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsAliquota, this._decimal2casas, '.');

                            return ICMS00;
                        }
                    // CST 10 carries both the own ICMS values and the substitution values, each
                    // with its own calculation mode parsed from "Item{n}".
                    case "10":
                        {
                            TNFeInfNFeDetImpostoICMSICMS10 ICMS10 = new TNFeInfNFeDetImpostoICMSICMS10();

                            origem = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                            ICMS10.orig = (Torig)Enum.Parse(typeof(Torig), origem);

                            ICMS10.CST = TNFeInfNFeDetImpostoICMSICMS10CST.Item10;
                            ICMS10.vBC = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorBC, this._decimal2casas, '.');
                            ICMS10.vICMS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValor, this._decimal2casas, '.');
                            ICMS10.pMVAST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercMargValAdST, this._decimal2casas, '.');

                            modalidadeCalculo = string.Format("Item{0}", nfeItem.Prod_IcmsModBaseCalculo);
                            ICMS10.modBC = (TNFeInfNFeDetImpostoICMSICMS10ModBC)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMS10ModBC), modalidadeCalculo);

                            modalidadeCalculoST = string.Format("Item{0}", nfeItem.Prod_IcmsModBCST);
                            ICMS10.modBCST = (TNFeInfNFeDetImpostoICMSICMS10ModBCST)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMS10ModBCST), modalidadeCalculoST);

                            ICMS10.pICMS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsAliquota, this._decimal2casas, '.');
                            ICMS10.vBCST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorBCST, this._decimal2casas, '.');
                            ICMS10.pICMSST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercAliquotaST, this._decimal2casas, '.');
                            ICMS10.vICMSST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorST, this._decimal2casas, '.');

                            return ICMS10;
                        }
                    case "20":
                        {
                            TNFeInfNFeDetImpostoICMSICMS20 ICMS20 = new TNFeInfNFeDetImpostoICMSICMS20();

                            origem = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                            ICMS20.orig = (Torig)Enum.Parse(typeof(Torig), origem);

                            ICMS20.CST = TNFeInfNFeDetImpostoICMSICMS20CST.Item20;
                            ICMS20.vBC = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorBC, this._decimal2casas, '.');
                            ICMS20.vICMS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValor, this._decimal2casas, '.');
                            ICMS20.pICMS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsAliquota, this._decimal2casas, '.');
                            ICMS20.pRedBC = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercReducaoBC, this._decimal2casas, '.');

                            modalidadeCalculo = string.Format("Item{0}", nfeItem.Prod_IcmsModBaseCalculo);
                            ICMS20.modBC = (TNFeInfNFeDetImpostoICMSICMS20ModBC)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMS20ModBC), modalidadeCalculo);

                            // A positive desoneration value writes the amount and parses the
                            // reason code. A zero value records the item number so GerarNFE can
                            // later remove the motDesICMS element left for this item.
                            if (nfeItem.Prod_IcmsValorDes > decimal.Zero)
                            {
                                ICMS20.vICMSDeson = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorDes, this._decimal2casas, '.');
                                codigoMotDes = string.Format("Item{0}", nfeItem.Prod_IcmsMotDes);
                                ICMS20.motDesICMS = (TNFeInfNFeDetImpostoICMSICMS20MotDesICMS)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMS20MotDesICMS), codigoMotDes);
                            }
                            else
                            {
                                ListIcmsDeson.Add(numeroItem);
                            }

                            return ICMS20;
                        }
                    case "30":
                        {
                            TNFeInfNFeDetImpostoICMSICMS30 ICMS30 = new TNFeInfNFeDetImpostoICMSICMS30();

                            origem = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                            ICMS30.orig = (Torig)Enum.Parse(typeof(Torig), origem);

                            ICMS30.CST = TNFeInfNFeDetImpostoICMSICMS30CST.Item30;
                            ICMS30.vBCST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorBCST, this._decimal2casas, '.');
                            ICMS30.vICMSST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorST, this._decimal2casas, '.');

                            modalidadeCalculoST = string.Format("Item{0}", nfeItem.Prod_IcmsModBCST);
                            ICMS30.modBCST = (TNFeInfNFeDetImpostoICMSICMS30ModBCST)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMS30ModBCST), modalidadeCalculoST);

                            ICMS30.pICMSST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercAliquotaST, this._decimal2casas, '.');
                            ICMS30.pMVAST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercMargValAdST, this._decimal2casas, '.');
                            ICMS30.pRedBCST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercRedBCST, this._decimal2casas, '.');

                            if (nfeItem.Prod_IcmsValorDes > decimal.Zero)
                            {
                                ICMS30.vICMSDeson = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorDes, this._decimal2casas, '.');
                                codigoMotDes = string.Format("Item{0}", nfeItem.Prod_IcmsMotDes);
                                ICMS30.motDesICMS = (TNFeInfNFeDetImpostoICMSICMS30MotDesICMS)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMS30MotDesICMS), codigoMotDes);
                            }
                            else
                            {
                                ListIcmsDeson.Add(numeroItem);
                            }

                            return ICMS30;
                        }
                    case "40":
                        {
                            TNFeInfNFeDetImpostoICMSICMS40 ICMS40 = new TNFeInfNFeDetImpostoICMSICMS40();

                            origem = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                            ICMS40.orig = (Torig)Enum.Parse(typeof(Torig), origem);

                            ICMS40.CST = TNFeInfNFeDetImpostoICMSICMS40CST.Item40;

                            if (nfeItem.Prod_IcmsValorDes > decimal.Zero)
                            {
                                ICMS40.vICMSDeson = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorDes, this._decimal2casas, '.');
                                codigoMotDes = string.Format("Item{0}", nfeItem.Prod_IcmsMotDes);
                                ICMS40.motDesICMS = (TNFeInfNFeDetImpostoICMSICMS40MotDesICMS)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMS40MotDesICMS), codigoMotDes);
                            }
                            else
                            {
                                ListIcmsDeson.Add(numeroItem);
                            }

                            return ICMS40;
                        }
                    case "41":
                        {
                            // CST 41 and 50 reuse the ICMS40 type, and only the CST member tells
                            // them apart.
                            TNFeInfNFeDetImpostoICMSICMS40 ICMS41 = new TNFeInfNFeDetImpostoICMSICMS40();

                            origem = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                            ICMS41.orig = (Torig)Enum.Parse(typeof(Torig), origem);

                            ICMS41.CST = TNFeInfNFeDetImpostoICMSICMS40CST.Item41;

                            if (nfeItem.Prod_IcmsValorDes > decimal.Zero)
                            {
                                ICMS41.vICMSDeson = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorDes, this._decimal2casas, '.');
                                codigoMotDes = string.Format("Item{0}", nfeItem.Prod_IcmsMotDes);
                                ICMS41.motDesICMS = (TNFeInfNFeDetImpostoICMSICMS40MotDesICMS)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMS40MotDesICMS), codigoMotDes);
                            }
                            else
                            {
                                ListIcmsDeson.Add(numeroItem);
                            }

                            return ICMS41;
                        }
                    case "50":
                        {
                            TNFeInfNFeDetImpostoICMSICMS40 ICMS50 = new TNFeInfNFeDetImpostoICMSICMS40();

                            origem = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                            ICMS50.orig = (Torig)Enum.Parse(typeof(Torig), origem);

                            ICMS50.CST = TNFeInfNFeDetImpostoICMSICMS40CST.Item50;

                            if (nfeItem.Prod_IcmsValorDes > decimal.Zero)
                            {
                                ICMS50.vICMSDeson = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorDes, this._decimal2casas, '.');
                                codigoMotDes = string.Format("Item{0}", nfeItem.Prod_IcmsMotDes);
                                ICMS50.motDesICMS = (TNFeInfNFeDetImpostoICMSICMS40MotDesICMS)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMS40MotDesICMS), codigoMotDes);
                            }
                            else
                            {
                                ListIcmsDeson.Add(numeroItem);
                            }

                            return ICMS50;
                        }
                    case "51":
                        {
                            TNFeInfNFeDetImpostoICMSICMS51 ICMS51 = new TNFeInfNFeDetImpostoICMSICMS51();

                            origem = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                            ICMS51.orig = (Torig)Enum.Parse(typeof(Torig), origem);

                            ICMS51.CST = TNFeInfNFeDetImpostoICMSICMS51CST.Item51;

                            modalidadeCalculo = string.Format("Item{0}", nfeItem.Prod_IcmsModBaseCalculo);
                            ICMS51.modBC = (TNFeInfNFeDetImpostoICMSICMS51ModBC)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMS51ModBC), modalidadeCalculo);

                            ICMS51.pRedBC = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercReducaoBC, this._decimal2casas, '.');
                            ICMS51.vBC = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorBC, this._decimal2casas, '.');
                            ICMS51.pICMS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsAliquota, this._decimal2casas, '.');
                            ICMS51.vICMS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValor, this._decimal2casas, '.');

                            return ICMS51;
                        }
                    // CST 60 carries only the substitution values retained earlier.
                    case "60":
                        {
                            TNFeInfNFeDetImpostoICMSICMS60 ICMS60 = new TNFeInfNFeDetImpostoICMSICMS60();

                            origem = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                            ICMS60.orig = (Torig)Enum.Parse(typeof(Torig), origem);

                            ICMS60.CST = TNFeInfNFeDetImpostoICMSICMS60CST.Item60;

                            ICMS60.vBCSTRet = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorBCRetST, this._decimal2casas, '.');
                            ICMS60.vICMSSTRet = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorRetST, this._decimal2casas, '.');

                            return ICMS60;
                        }
                    case "70":
                        {
                            TNFeInfNFeDetImpostoICMSICMS70 ICMS70 = new TNFeInfNFeDetImpostoICMSICMS70();

                            origem = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                            ICMS70.orig = (Torig)Enum.Parse(typeof(Torig), origem);

                            ICMS70.CST = TNFeInfNFeDetImpostoICMSICMS70CST.Item70;

                            ICMS70.vBC = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorBC, this._decimal2casas, '.');
                            ICMS70.vICMS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValor, this._decimal2casas, '.');

                            modalidadeCalculo = string.Format("Item{0}", nfeItem.Prod_IcmsModBaseCalculo);
                            ICMS70.modBC = (TNFeInfNFeDetImpostoICMSICMS70ModBC)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMS70ModBC), modalidadeCalculo);

                            modalidadeCalculoST = string.Format("Item{0}", nfeItem.Prod_IcmsModBCST);

                            ICMS70.modBCST = (TNFeInfNFeDetImpostoICMSICMS70ModBCST)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMS70ModBCST), modalidadeCalculoST);
                            ICMS70.pICMS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsAliquota, this._decimal2casas, '.');
                            ICMS70.pICMSST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercAliquotaST, this._decimal2casas, '.');
                            ICMS70.pMVAST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercMargValAdST, this._decimal2casas, '.');
                            ICMS70.pRedBC = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercReducaoBC, this._decimal2casas, '.');
                            ICMS70.pRedBCST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercRedBCST, this._decimal2casas, '.');
                            ICMS70.vBCST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorBCST, this._decimal2casas, '.');
                            ICMS70.vICMSST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorST, this._decimal2casas, '.');

                            if (nfeItem.Prod_IcmsValorDes > decimal.Zero)
                            {
                                ICMS70.vICMSDeson = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorDes, this._decimal2casas, '.');
                                codigoMotDes = string.Format("Item{0}", nfeItem.Prod_IcmsMotDes);
                                ICMS70.motDesICMS = (TNFeInfNFeDetImpostoICMSICMS70MotDesICMS)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMS70MotDesICMS), codigoMotDes);
                            }
                            else
                            {
                                ListIcmsDeson.Add(numeroItem);
                            }

                            return ICMS70;
                        }
                    case "90":
                        {
                            TNFeInfNFeDetImpostoICMSICMS90 ICMS90 = new TNFeInfNFeDetImpostoICMSICMS90();

                            origem = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                            ICMS90.orig = (Torig)Enum.Parse(typeof(Torig), origem);

                            ICMS90.CST = TNFeInfNFeDetImpostoICMSICMS90CST.Item90;

                            ICMS90.vBC = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorBC, this._decimal2casas, '.');
                            ICMS90.vICMS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValor, this._decimal2casas, '.');

                            modalidadeCalculo = string.Format("Item{0}", nfeItem.Prod_IcmsModBaseCalculo);
                            ICMS90.modBC = (TNFeInfNFeDetImpostoICMSICMS90ModBC)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMS90ModBC), modalidadeCalculo);

                            modalidadeCalculoST = string.Format("Item{0}", nfeItem.Prod_IcmsModBCST);
                            ICMS90.modBCST = (TNFeInfNFeDetImpostoICMSICMS90ModBCST)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMS90ModBCST), modalidadeCalculoST);

                            ICMS90.pICMS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsAliquota, this._decimal2casas, '.');
                            ICMS90.pICMSST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercAliquotaST, this._decimal2casas, '.');
                            ICMS90.pMVAST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercMargValAdST, this._decimal2casas, '.');
                            ICMS90.pRedBC = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercReducaoBC, this._decimal2casas, '.');
                            ICMS90.pRedBCST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercRedBCST, this._decimal2casas, '.');
                            ICMS90.vBCST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorBCST, this._decimal2casas, '.');
                            ICMS90.vICMSST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorST, this._decimal2casas, '.');

                            if (nfeItem.Prod_IcmsValorDes > decimal.Zero)
                            {
                                ICMS90.vICMSDeson = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorDes, this._decimal2casas, '.');
                                codigoMotDes = string.Format("Item{0}", nfeItem.Prod_IcmsMotDes);
                                ICMS90.motDesICMS = (TNFeInfNFeDetImpostoICMSICMS90MotDesICMS)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMS90MotDesICMS), codigoMotDes);
                            }
                            else
                            {
                                ListIcmsDeson.Add(numeroItem);
                            }

                            return ICMS90;
                        }
                    // Simples Nacional codes from here on fill the CSOSN member instead of CST.
                    // 101 adds the credit rate and value.
                    case "101":
                        {
                            TNFeInfNFeDetImpostoICMSICMSSN101 ICMSSN101 = new TNFeInfNFeDetImpostoICMSICMSSN101()
                            {
                                CSOSN = TNFeInfNFeDetImpostoICMSICMSSN101CSOSN.Item101
                            };

                            origem = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                            ICMSSN101.orig = (Torig)Enum.Parse(typeof(Torig), origem);

                            ICMSSN101.pCredSN = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsAliqCredSN, this._decimal2casas, '.');
                            ICMSSN101.vCredICMSSN = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorCredSN, this._decimal2casas, '.');

                            return ICMSSN101;
                        }
                    case "102":
                        {
                            TNFeInfNFeDetImpostoICMSICMSSN102 ICMSSN102 = new TNFeInfNFeDetImpostoICMSICMSSN102()
                            {
                                CSOSN = TNFeInfNFeDetImpostoICMSICMSSN102CSOSN.Item102
                            };

                            origem = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                            ICMSSN102.orig = (Torig)Enum.Parse(typeof(Torig), origem);

                            return ICMSSN102;
                        }
                    case "103":
                        {
                            // 103, 300 and 400 reuse the ICMSSN102 type with a different CSOSN,
                            // carrying only the origin.
                            TNFeInfNFeDetImpostoICMSICMSSN102 ICMSSN103 = new TNFeInfNFeDetImpostoICMSICMSSN102()
                            {
                                CSOSN = TNFeInfNFeDetImpostoICMSICMSSN102CSOSN.Item103
                            };

                            origem = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                            ICMSSN103.orig = (Torig)Enum.Parse(typeof(Torig), origem);

                            return ICMSSN103;
                        }
                    case "300":
                        {
                            TNFeInfNFeDetImpostoICMSICMSSN102 ICMSSN300 = new TNFeInfNFeDetImpostoICMSICMSSN102()
                            {
                                CSOSN = TNFeInfNFeDetImpostoICMSICMSSN102CSOSN.Item300
                            };

                            origem = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                            ICMSSN300.orig = (Torig)Enum.Parse(typeof(Torig), origem);

                            return ICMSSN300;
                        }
                    case "400":
                        {
                            TNFeInfNFeDetImpostoICMSICMSSN102 ICMSSN400 = new TNFeInfNFeDetImpostoICMSICMSSN102()
                            {
                                CSOSN = TNFeInfNFeDetImpostoICMSICMSSN102CSOSN.Item400
                            };

                            origem = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                            ICMSSN400.orig = (Torig)Enum.Parse(typeof(Torig), origem);

                            return ICMSSN400;
                        }
                    case "201":
                        {
                            TNFeInfNFeDetImpostoICMSICMSSN201 ICMSSN201 = new TNFeInfNFeDetImpostoICMSICMSSN201()
                            {
                                CSOSN = TNFeInfNFeDetImpostoICMSICMSSN201CSOSN.Item201
                            };

                            origem = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                            ICMSSN201.orig = (Torig)Enum.Parse(typeof(Torig), origem);

                            ICMSSN201.pCredSN = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsAliqCredSN, this._decimal2casas, '.');
                            modalidadeCalculoST = string.Format("Item{0}", nfeItem.Prod_IcmsModBCST);

                            ICMSSN201.modBCST = (TNFeInfNFeDetImpostoICMSICMSSN201ModBCST)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMSSN201ModBCST), modalidadeCalculoST);
                            ICMSSN201.pICMSST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercAliquotaST, this._decimal2casas, '.');
                            ICMSSN201.pMVAST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercMargValAdST, this._decimal2casas, '.');
                            ICMSSN201.pRedBCST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercRedBCST, this._decimal2casas, '.');
                            ICMSSN201.vBCST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorBCST, this._decimal2casas, '.');
                            ICMSSN201.vICMSST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorST, this._decimal2casas, '.');
                            ICMSSN201.vCredICMSSN = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorCredSN, this._decimal2casas, '.');

                            return ICMSSN201;
                        }
                    case "202":
                        {
                            TNFeInfNFeDetImpostoICMSICMSSN202 ICMSSN202 = new TNFeInfNFeDetImpostoICMSICMSSN202()
                            {
                                CSOSN = TNFeInfNFeDetImpostoICMSICMSSN202CSOSN.Item202
                            };

                            modalidadeCalculoST = string.Format("Item{0}", nfeItem.Prod_IcmsModBCST);
                            ICMSSN202.modBCST = (TNFeInfNFeDetImpostoICMSICMSSN202ModBCST)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMSSN202ModBCST), modalidadeCalculoST);
                            origem = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                            ICMSSN202.orig = (Torig)Enum.Parse(typeof(Torig), origem);
                            ICMSSN202.pICMSST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercAliquotaST, this._decimal2casas, '.');
                            ICMSSN202.pMVAST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercMargValAdST, this._decimal2casas, '.');
                            ICMSSN202.pRedBCST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercRedBCST, this._decimal2casas, '.');
                            ICMSSN202.vBCST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorBCST, this._decimal2casas, '.');
                            ICMSSN202.vICMSST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorST, this._decimal2casas, '.');
                            return ICMSSN202;
                        }
                    case "203":
                        {
                            // 203 reuses the ICMSSN202 type with its own CSOSN and the same
                            // substitution fields.
                            TNFeInfNFeDetImpostoICMSICMSSN202 ICMSSN203 = new TNFeInfNFeDetImpostoICMSICMSSN202()
                            {
                                CSOSN = TNFeInfNFeDetImpostoICMSICMSSN202CSOSN.Item203
                            };

                            modalidadeCalculoST = string.Format("Item{0}", nfeItem.Prod_IcmsModBCST);
                            ICMSSN203.modBCST = (TNFeInfNFeDetImpostoICMSICMSSN202ModBCST)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMSSN202ModBCST), modalidadeCalculoST);

                            origem = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                            ICMSSN203.orig = (Torig)Enum.Parse(typeof(Torig), origem);

                            ICMSSN203.pICMSST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercAliquotaST, this._decimal2casas, '.');
                            ICMSSN203.pMVAST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercMargValAdST, this._decimal2casas, '.');
                            ICMSSN203.pRedBCST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercRedBCST, this._decimal2casas, '.');
                            ICMSSN203.vBCST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorBCST, this._decimal2casas, '.');
                            ICMSSN203.vICMSST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorST, this._decimal2casas, '.');
                            return ICMSSN203;
                        }
                    // CSOSN 500 reports the substitution base and value retained earlier.
                    case "500":
                        {
                            TNFeInfNFeDetImpostoICMSICMSSN500 ICMSSN500 = new TNFeInfNFeDetImpostoICMSICMSSN500();

                            origem = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                            ICMSSN500.orig = (Torig)Enum.Parse(typeof(Torig), origem);

                            ICMSSN500.CSOSN = TNFeInfNFeDetImpostoICMSICMSSN500CSOSN.Item500;
                            ICMSSN500.vBCSTRet = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorBCRetST, this._decimal2casas, '.');
                            ICMSSN500.vICMSSTRet = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorRetST, this._decimal2casas, '.');
                            return ICMSSN500;
                        }
                    case "900":
                        {
                            TNFeInfNFeDetImpostoICMSICMSSN900 ICMSSN900 = new TNFeInfNFeDetImpostoICMSICMSSN900()
                            {
                                CSOSN = TNFeInfNFeDetImpostoICMSICMSSN900CSOSN.Item900
                            };

                            origem = string.Format("Item{0}", nfeItem.Prod_IcmsOrig);
                            ICMSSN900.orig = (Torig)Enum.Parse(typeof(Torig), origem);

                            modalidadeCalculo = string.Format("Item{0}", nfeItem.Prod_IcmsModBaseCalculo);
                            ICMSSN900.modBC = (TNFeInfNFeDetImpostoICMSICMSSN900ModBC)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMSSN900ModBC), modalidadeCalculo);

                            modalidadeCalculoST = string.Format("Item{0}", nfeItem.Prod_IcmsModBCST);
                            ICMSSN900.modBCST = (TNFeInfNFeDetImpostoICMSICMSSN900ModBCST)Enum.Parse(typeof(TNFeInfNFeDetImpostoICMSICMSSN900ModBCST), modalidadeCalculoST);

                            ICMSSN900.vBC = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorBC, this._decimal2casas, '.');
                            ICMSSN900.vICMS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValor, this._decimal2casas, '.');

                            ICMSSN900.pICMS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsAliquota, this._decimal2casas, '.');
                            ICMSSN900.pICMSST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercAliquotaST, this._decimal2casas, '.');
                            // In code 900 the margin and reduction percentages are optional. A
                            // zero or negative value becomes null and is left out, while the other
                            // values are always written.
                            ICMSSN900.pMVAST = nfeItem.Prod_IcmsPercMargValAdST > decimal.Zero ? ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercMargValAdST, this._decimal2casas, '.') : null;
                            ICMSSN900.pRedBC = nfeItem.Prod_IcmsPercReducaoBC > decimal.Zero ? ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercReducaoBC, this._decimal2casas, '.') : null;
                            ICMSSN900.pRedBCST = nfeItem.Prod_IcmsPercRedBCST > decimal.Zero ? ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsPercRedBCST, this._decimal2casas, '.') : null;

                            ICMSSN900.vBCST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorBCST, this._decimal2casas, '.');
                            ICMSSN900.vICMSST = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorST, this._decimal2casas, '.');

                            ICMSSN900.pCredSN = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsAliqCredSN, this._decimal2casas, '.');
                            ICMSSN900.vCredICMSSN = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IcmsValorCredSN, this._decimal2casas, '.');
                            return ICMSSN900;
                        }
                }
            }
            return null;
        }

        /// <summary>
        /// Builds the taxed IPI group from the base and rate, which the schema stores as a choice
        /// list.
        /// </summary>
        private object CriarTag_IPITrib(NFe_Item nfeItem)
        {
            TIpiIPITrib tIpiITrib = new TIpiIPITrib();
            // A CST of 0 becomes "Item00", and two-digit codes stay as they are.
            string iPITrib = string.Format("Item{0}", nfeItem.Prod_IpiCST.ToString().PadRight(2, '0'));
            tIpiITrib.CST = (TIpiIPITribCST)Enum.Parse(typeof(TIpiIPITribCST), iPITrib);
            tIpiITrib.vIPI = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IpiValor, this._decimal2casas, '.');

            IList<string> listaItensTag = new List<string>();
            IList<ItemsChoiceType> listaItemsChoiceType = new List<ItemsChoiceType>();

            // Items and ItemsElementName are parallel arrays. The value at each index is written
            // under the element name at the same index, so both lists must be added to in the same
            // order.
            listaItensTag.Add(ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IpiValorBC, this._decimal2casas, '.'));
            listaItemsChoiceType.Add(ItemsChoiceType.vBC);

            listaItensTag.Add(ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_IpiAliquota, this._decimal2casas, '.'));
            listaItemsChoiceType.Add(ItemsChoiceType.pIPI);

            tIpiITrib.Items = listaItensTag.ToArray();
            tIpiITrib.ItemsElementName = listaItemsChoiceType.ToArray();

            return tIpiITrib;
        }

        private object CriarTag_IPIINT(NFe_Item nfeItem)
        {
            TIpiIPINT tIpiIpiint = new TIpiIPINT();

            if (nfeItem.Prod_IpiCST.ToString() == "00" &&
                nfeItem.Prod_IpiCST.ToString() == "49" &&
                nfeItem.Prod_IpiCST.ToString() == "50" &&
                nfeItem.Prod_IpiCST.ToString() == "99")
            {
                return null;
            }

            // Pads the CST on the left, so 1 becomes "Item01", which must match a TIpiIPINTCST
            // member.
            string ipiIpiint = string.Format("Item{0}", nfeItem.Prod_IpiCST.ToString().PadLeft(2, '0'));
            tIpiIpiint.CST = (TIpiIPINTCST)Enum.Parse(typeof(TIpiIPINTCST), ipiIpiint);

            return tIpiIpiint;
        }

        /// <summary>
        /// Rate-based PIS group: CST padded to two digits, such as 1 giving "Item01", plus base,
        /// rate and value.
        /// </summary>
        private object CriarTag_PISAliq(NFe_Item nfeItem)
        {
            TNFeInfNFeDetImpostoPISPISAliq tNFeInfNFeDetImpostoPISPISAliq = new TNFeInfNFeDetImpostoPISPISAliq();
            string pisAliqCST = string.Format("Item{0}", nfeItem.Prod_PisCst.ToString().PadLeft(2, '0'));
            tNFeInfNFeDetImpostoPISPISAliq.CST = (TNFeInfNFeDetImpostoPISPISAliqCST)Enum.Parse(typeof(TNFeInfNFeDetImpostoPISPISAliqCST), pisAliqCST);
            tNFeInfNFeDetImpostoPISPISAliq.vBC = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_PisAliq_ValorBC, this._decimal2casas, '.');
            tNFeInfNFeDetImpostoPISPISAliq.pPIS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_PisAliq_PercAliquota, this._decimal2casas, '.');
            tNFeInfNFeDetImpostoPISPISAliq.vPIS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_Pis_Valor, this._decimal2casas, '.');
            return tNFeInfNFeDetImpostoPISPISAliq;
        }

        /// <summary>
        /// Quantity-based PIS group: quantity and value per unit replace base and rate.
        /// </summary>
        private object CriarTag_PISQtde(NFe_Item nfeItem)
        {
            TNFeInfNFeDetImpostoPISPISQtde tNFeInfNFeDetImpostoPISPISQtde = new TNFeInfNFeDetImpostoPISPISQtde();
            string pisAliqCST = string.Format("Item{0}", nfeItem.Prod_PisCst.ToString().PadLeft(2, '0'));
            tNFeInfNFeDetImpostoPISPISQtde.CST = (TNFeInfNFeDetImpostoPISPISQtdeCST)Enum.Parse(typeof(TNFeInfNFeDetImpostoPISPISQtdeCST), pisAliqCST);
            tNFeInfNFeDetImpostoPISPISQtde.qBCProd = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_PisQ_QuantBCProd, this._decimal2casas, '.');
            tNFeInfNFeDetImpostoPISPISQtde.vAliqProd = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_PisQ_ValorAliquota, this._decimal2casas, '.');
            tNFeInfNFeDetImpostoPISPISQtde.vPIS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_Pis_Valor, this._decimal2casas, '.');
            return tNFeInfNFeDetImpostoPISPISQtde;
        }

        /// <summary>
        /// Non-taxed PIS group, which carries only the CST.
        /// </summary>
        private object CriarTag_PISNt(NFe_Item nfeItem)
        {
            TNFeInfNFeDetImpostoPISPISNT tNFeInfNFeDetImpostoPISPISNT = new TNFeInfNFeDetImpostoPISPISNT();
            string pisAliqCST = string.Format("Item{0}", nfeItem.Prod_PisCst.ToString().PadLeft(2, '0'));
            tNFeInfNFeDetImpostoPISPISNT.CST = (TNFeInfNFeDetImpostoPISPISNTCST)Enum.Parse(typeof(TNFeInfNFeDetImpostoPISPISNTCST), pisAliqCST);
            return tNFeInfNFeDetImpostoPISPISNT;
        }

        /// <summary>
        /// Other-operations PIS group. Base and rate go through the parallel Items and
        /// ItemsElementName arrays, while vPIS is a plain field.
        /// </summary>
        private object CriarTag_PISOutr(NFe_Item nfeItem)
        {
            TNFeInfNFeDetImpostoPISPISOutr tNFeInfNFeDetImpostoPISPISOutr = new TNFeInfNFeDetImpostoPISPISOutr();
            string pisAliqCST = string.Format("Item{0}", nfeItem.Prod_PisCst.ToString().PadLeft(2, '0'));
            tNFeInfNFeDetImpostoPISPISOutr.CST = (TNFeInfNFeDetImpostoPISPISOutrCST)Enum.Parse(typeof(TNFeInfNFeDetImpostoPISPISOutrCST), pisAliqCST);

            IList<string> listaItensTag = new List<string>();
            IList<ItemsChoiceType1> listaItemsChoiceType = new List<ItemsChoiceType1>();

            listaItensTag.Add(ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_PisOut_ValorBC, this._decimal2casas, '.'));
            listaItemsChoiceType.Add(ItemsChoiceType1.vBC);

            listaItensTag.Add(ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_PisOut_PercAliquota, this._decimal2casas, '.'));
            listaItemsChoiceType.Add(ItemsChoiceType1.pPIS);

            tNFeInfNFeDetImpostoPISPISOutr.vPIS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_Pis_Valor, this._decimal2casas, '.');

            tNFeInfNFeDetImpostoPISPISOutr.Items = listaItensTag.ToArray();
            tNFeInfNFeDetImpostoPISPISOutr.ItemsElementName = listaItemsChoiceType.ToArray();

            return tNFeInfNFeDetImpostoPISPISOutr;
        }

        /// <summary>
        /// PIS substitution group built from the item's ST base, rate and value, with base and rate
        /// in the parallel choice arrays.
        /// </summary>
        private object CriarTag_PISST(NFe_Item nfeItem)
        {
            TNFeInfNFeDetImpostoPISST tNFeInfNFeDetImpostoPISST = new TNFeInfNFeDetImpostoPISST();

            IList<string> listaItensProdTag = new List<string>();
            IList<ItemsChoiceType2> listaItemsChoiceType = new List<ItemsChoiceType2>();

            listaItensProdTag.Add(ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_PisST_ValorBC, this._decimal2casas, '.'));
            listaItemsChoiceType.Add(ItemsChoiceType2.vBC);

            listaItensProdTag.Add(ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_PisST_PercAliquota, this._decimal2casas, '.'));
            listaItemsChoiceType.Add(ItemsChoiceType2.pPIS);

            tNFeInfNFeDetImpostoPISST.vPIS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_PisST_Valor, this._decimal2casas, '.');

            tNFeInfNFeDetImpostoPISST.Items = listaItensProdTag.ToArray();
            tNFeInfNFeDetImpostoPISST.ItemsElementName = listaItemsChoiceType.ToArray();

            return tNFeInfNFeDetImpostoPISST;
        }

        /// <summary>
        /// Rate-based COFINS group, built the same way as the PIS one from the COFINS fields.
        /// </summary>
        private object CriarTag_COFINSAliq(NFe_Item nfeItem)
        {
            TNFeInfNFeDetImpostoCOFINSCOFINSAliq tNFeInfNFeDetImpostoCOFINSCOFINSAliq = new TNFeInfNFeDetImpostoCOFINSCOFINSAliq();
            string cofinsAliqCST = string.Format("Item{0}", nfeItem.Prod_CofinsCst.ToString().PadLeft(2, '0'));
            tNFeInfNFeDetImpostoCOFINSCOFINSAliq.CST = (TNFeInfNFeDetImpostoCOFINSCOFINSAliqCST)Enum.Parse(typeof(TNFeInfNFeDetImpostoCOFINSCOFINSAliqCST), cofinsAliqCST);
            tNFeInfNFeDetImpostoCOFINSCOFINSAliq.vBC = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_CofinsAliq_ValorBC, this._decimal2casas, '.');
            tNFeInfNFeDetImpostoCOFINSCOFINSAliq.pCOFINS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_CofinsAliq_PercAliquota, this._decimal2casas, '.');
            tNFeInfNFeDetImpostoCOFINSCOFINSAliq.vCOFINS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_Cofins_Valor, this._decimal2casas, '.');
            return tNFeInfNFeDetImpostoCOFINSCOFINSAliq;
        }

        /// <summary>
        /// Quantity-based COFINS group: quantity and value per unit.
        /// </summary>
        private object CriarTag_COFINSQtde(NFe_Item nfeItem)
        {
            TNFeInfNFeDetImpostoCOFINSCOFINSQtde tNFeInfNFeDetImpostoCOFINSCOFINSQtde = new TNFeInfNFeDetImpostoCOFINSCOFINSQtde();
            string cofinsQtdeCST = string.Format("Item{0}", nfeItem.Prod_CofinsCst.ToString().PadLeft(2, '0'));
            tNFeInfNFeDetImpostoCOFINSCOFINSQtde.CST = (TNFeInfNFeDetImpostoCOFINSCOFINSQtdeCST)Enum.Parse(typeof(TNFeInfNFeDetImpostoCOFINSCOFINSQtdeCST), cofinsQtdeCST);
            tNFeInfNFeDetImpostoCOFINSCOFINSQtde.qBCProd = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_CofinsQ_QuantBCProd, this._decimal2casas, '.');
            tNFeInfNFeDetImpostoCOFINSCOFINSQtde.vAliqProd = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_CofinsQ_ValorAliProd, this._decimal2casas, '.');
            tNFeInfNFeDetImpostoCOFINSCOFINSQtde.vCOFINS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_Cofins_Valor, this._decimal2casas, '.');
            return tNFeInfNFeDetImpostoCOFINSCOFINSQtde;
        }

        /// <summary>
        /// Non-taxed COFINS group, which carries only the CST.
        /// </summary>
        private object CriarTag_COFINSNT(NFe_Item nfeItem)
        {
            TNFeInfNFeDetImpostoCOFINSCOFINSNT tNFeInfNFeDetImpostoCOFINSCOFINSNT = new TNFeInfNFeDetImpostoCOFINSCOFINSNT();
            string cofinsNtCST = string.Format("Item{0}", nfeItem.Prod_CofinsCst.ToString().PadLeft(2, '0'));
            tNFeInfNFeDetImpostoCOFINSCOFINSNT.CST = (TNFeInfNFeDetImpostoCOFINSCOFINSNTCST)Enum.Parse(typeof(TNFeInfNFeDetImpostoCOFINSCOFINSNTCST), cofinsNtCST);
            return tNFeInfNFeDetImpostoCOFINSCOFINSNT;
        }

        /// <summary>
        /// Other-operations COFINS group. Base and rate go through the parallel choice arrays, and
        /// vCOFINS is set directly.
        /// </summary>
        private object CriarTag_COFINSOutr(NFe_Item nfeItem)
        {
            TNFeInfNFeDetImpostoCOFINSCOFINSOutr tNFeInfNFeDetImpostoCOFINSCOFINSOutr = new TNFeInfNFeDetImpostoCOFINSCOFINSOutr();
            string cofinsOutrCST = string.Format("Item{0}", nfeItem.Prod_CofinsCst.ToString().PadLeft(2, '0'));
            tNFeInfNFeDetImpostoCOFINSCOFINSOutr.CST = (TNFeInfNFeDetImpostoCOFINSCOFINSOutrCST)Enum.Parse(typeof(TNFeInfNFeDetImpostoCOFINSCOFINSOutrCST), cofinsOutrCST);

            IList<string> listaItensTag = new List<string>();
            IList<ItemsChoiceType3> listaItemsChoiceType = new List<ItemsChoiceType3>();

            listaItensTag.Add(ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_CofinsOut_ValorBC, this._decimal2casas, '.'));
            listaItemsChoiceType.Add(ItemsChoiceType3.vBC);

            listaItensTag.Add(ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_CofinsOut_PercAliq, this._decimal2casas, '.'));
            listaItemsChoiceType.Add(ItemsChoiceType3.pCOFINS);

            tNFeInfNFeDetImpostoCOFINSCOFINSOutr.vCOFINS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_Cofins_Valor, this._decimal2casas, '.');

            tNFeInfNFeDetImpostoCOFINSCOFINSOutr.Items = listaItensTag.ToArray();
            tNFeInfNFeDetImpostoCOFINSCOFINSOutr.ItemsElementName = listaItemsChoiceType.ToArray();

            return tNFeInfNFeDetImpostoCOFINSCOFINSOutr;
        }

        /// <summary>
        /// COFINS substitution group built from the item's ST base, rate and value.
        /// </summary>
        private object CriarTag_COFINSST(NFe_Item nfeItem)
        {
            TNFeInfNFeDetImpostoCOFINSST tNFeInfNFeDetImpostoCOFINSST = new TNFeInfNFeDetImpostoCOFINSST();

            IList<string> listaItensProdTag = new List<string>();
            IList<ItemsChoiceType4> listaItemsChoiceType = new List<ItemsChoiceType4>();

            listaItensProdTag.Add(ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_CofinsST_ValorBC, this._decimal2casas, '.'));
            listaItemsChoiceType.Add(ItemsChoiceType4.vBC);

            listaItensProdTag.Add(ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_CofinsST_PercAliquota, this._decimal2casas, '.'));
            listaItemsChoiceType.Add(ItemsChoiceType4.pCOFINS);

            tNFeInfNFeDetImpostoCOFINSST.vCOFINS = ValidarCampo.ValidarCampoDecimal(nfeItem.Prod_CofinsST_Valor, this._decimal2casas, '.');

            tNFeInfNFeDetImpostoCOFINSST.Items = listaItensProdTag.ToArray();
            tNFeInfNFeDetImpostoCOFINSST.ItemsElementName = listaItemsChoiceType.ToArray();

            return tNFeInfNFeDetImpostoCOFINSST;
        }

        /// <summary>
        /// Fills ICMSTot from the totals that SELRENEX_Calc.CalcularTotalNFE stored on the entity,
        /// then adds the three interstate ICMS sums from the det groups already built. det must
        /// therefore be assigned on infNfe before this runs.
        /// </summary>
        private TNFeInfNFeTotal CriarTag_TNFeInfNFeTotal(SelreNex.Dominio.Entidades.NFe selreNex, TNFeInfNFe infNfe)
        {
            TNFeInfNFeTotal tNFeInfNFeTotal = new TNFeInfNFeTotal();
            TNFeInfNFeTotalICMSTot tNFeInfNFeTotalIcmsTot = new TNFeInfNFeTotalICMSTot();
            tNFeInfNFeTotal.ICMSTot = tNFeInfNFeTotalIcmsTot;

            // A zero total is written as "0" instead of the 2-decimal format, so the element is
            // always present.
            tNFeInfNFeTotalIcmsTot.vBC = selreNex.Icms_ValorTotalBaseCalculo == decimal.Zero ? "0" : ValidarCampo.ValidarCampoDecimal(selreNex.Icms_ValorTotalBaseCalculo, this._decimal2casas, '.');
            tNFeInfNFeTotalIcmsTot.vICMS = selreNex.Icms_ValorTotal == decimal.Zero ? "0" : ValidarCampo.ValidarCampoDecimal(selreNex.Icms_ValorTotal, this._decimal2casas, '.');
            tNFeInfNFeTotalIcmsTot.vBCST = selreNex.Icms_ValorBCST == decimal.Zero ? "0" : ValidarCampo.ValidarCampoDecimal(selreNex.Icms_ValorBCST, this._decimal2casas, '.');
            tNFeInfNFeTotalIcmsTot.vST = selreNex.Icms_ValorTotalST == decimal.Zero ? "0" : ValidarCampo.ValidarCampoDecimal(selreNex.Icms_ValorTotalST, this._decimal2casas, '.');
            tNFeInfNFeTotalIcmsTot.vICMSDeson = selreNex.Icms_ValorTotalDesonerado == decimal.Zero ? "0" : ValidarCampo.ValidarCampoDecimal(selreNex.Icms_ValorTotalDesonerado, this._decimal2casas, '.');
            tNFeInfNFeTotalIcmsTot.vProd = selreNex.Icms_ValorTotalProdServicos == decimal.Zero ? "0" : ValidarCampo.ValidarCampoDecimal(selreNex.Icms_ValorTotalProdServicos, this._decimal2casas, '.');
            tNFeInfNFeTotalIcmsTot.vFrete = selreNex.Icms_ValorTotalFrete == decimal.Zero ? "0" : ValidarCampo.ValidarCampoDecimal(selreNex.Icms_ValorTotalFrete, this._decimal2casas, '.');
            tNFeInfNFeTotalIcmsTot.vSeg = selreNex.Icms_ValorTotalSeguro == decimal.Zero ? "0" : ValidarCampo.ValidarCampoDecimal(selreNex.Icms_ValorTotalSeguro, this._decimal2casas, '.');
            tNFeInfNFeTotalIcmsTot.vDesc = selreNex.Icms_ValorTotalDesconto == decimal.Zero ? "0" : ValidarCampo.ValidarCampoDecimal(selreNex.Icms_ValorTotalDesconto, this._decimal2casas, '.');
            tNFeInfNFeTotalIcmsTot.vII = selreNex.Icms_ValorTotalImpostoImportacao == decimal.Zero ? "0" : ValidarCampo.ValidarCampoDecimal(selreNex.Icms_ValorTotalImpostoImportacao, this._decimal2casas, '.');
            tNFeInfNFeTotalIcmsTot.vIPI = selreNex.Icms_ValorTotalIPI == decimal.Zero ? "0" : ValidarCampo.ValidarCampoDecimal(selreNex.Icms_ValorTotalIPI, this._decimal2casas, '.');
            tNFeInfNFeTotalIcmsTot.vPIS = selreNex.Icms_ValorTotalPIS == decimal.Zero ? "0" : ValidarCampo.ValidarCampoDecimal(selreNex.Icms_ValorTotalPIS, this._decimal2casas, '.');
            tNFeInfNFeTotalIcmsTot.vCOFINS = selreNex.Icms_ValorTotalCOFINS == decimal.Zero ? "0" : ValidarCampo.ValidarCampoDecimal(selreNex.Icms_ValorTotalCOFINS, this._decimal2casas, '.');
            tNFeInfNFeTotalIcmsTot.vOutro = selreNex.Icms_ValorTotalOutro == decimal.Zero ? "0" : ValidarCampo.ValidarCampoDecimal(selreNex.Icms_ValorTotalOutro, this._decimal2casas, '.');
            tNFeInfNFeTotalIcmsTot.vNF = selreNex.Icms_ValorNF == decimal.Zero ? "0" : ValidarCampo.ValidarCampoDecimal(selreNex.Icms_ValorNF, this._decimal2casas, '.');

            decimal vICMSUFDest = 0, vICMSUFRemet = 0, vFCPUFDest = 0;
            // Items without an ICMSUFDest group are skipped. For the others, the '.'-formatted
            // strings are parsed with the invariant culture and added. Text that fails to parse
            // adds 0.
            foreach (var prod in infNfe.det)
            {
                if (prod.imposto == null|| prod.imposto.ICMSUFDest == null)
                    continue;


                 var value = prod.imposto.ICMSUFDest.vICMSUFDest;
                 decimal temp = 0;
                 decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out temp);

                 vICMSUFDest += temp;

                 var value2 = prod.imposto.ICMSUFDest.vICMSUFRemet;
                 decimal temp2 = 0;
                 decimal.TryParse(value2, NumberStyles.Number, CultureInfo.InvariantCulture, out temp2);

                 vICMSUFRemet += temp2;

                 var value3 = prod.imposto.ICMSUFDest.vFCPUFDest;
                 decimal temp3 = 0;
                 decimal.TryParse(value3, NumberStyles.Number, CultureInfo.InvariantCulture, out temp3);

                 vFCPUFDest += temp3;
            }

            // With no interstate items, all three sums are formatted from 0, so the elements are
            // still written.
            tNFeInfNFeTotalIcmsTot.vICMSUFDest = ValidarCampo.ValidarCampoDecimal(vICMSUFDest, this._decimal2casas, '.');
            tNFeInfNFeTotalIcmsTot.vICMSUFRemet = ValidarCampo.ValidarCampoDecimal(vICMSUFRemet, this._decimal2casas, '.');
            tNFeInfNFeTotalIcmsTot.vFCPUFDest = ValidarCampo.ValidarCampoDecimal(vFCPUFDest, this._decimal2casas, '.');

            return tNFeInfNFeTotal;
        }

        /// <summary>
        /// Builds the transport group. modFrete is always written. The carrier, retained ICMS and
        /// volume data are added only when a carrier CPF or CNPJ exists and the mode is not Item9.
        /// </summary>
        private TNFeInfNFeTransp CriarTag_TNFeInfNFeTransp(SelreNex.Dominio.Entidades.NFe selreNex)
        {
            TNFeInfNFeTransp tNfeInfNfeTransp = new TNFeInfNFeTransp();

            string consultaModeloFrete = string.Format("Item{0}", selreNex.Trans_ModoFrete.ToString());
            tNfeInfNfeTransp.modFrete = (TNFeInfNFeTranspModFrete)Enum.Parse(typeof(TNFeInfNFeTranspModFrete), consultaModeloFrete);

            // Same rule as for the recipient: empty counts as zero and the text must otherwise be
            // numeric.
            decimal cpfPart = selreNex.Trans_CPF == "" ? decimal.Zero : Convert.ToDecimal(selreNex.Trans_CPF);
            decimal cnpjPart = selreNex.Trans_CNPJ == "" ? decimal.Zero : Convert.ToDecimal(selreNex.Trans_CNPJ);

            if (cnpjPart == decimal.Zero && cpfPart == decimal.Zero)
            {
                return tNfeInfNfeTransp;
            }

            // Mode Item9 returns only modFrete, even if carrier documents are stored.
            if (tNfeInfNfeTransp.modFrete == TNFeInfNFeTranspModFrete.Item9)
            {
                return tNfeInfNfeTransp;
            }

            tNfeInfNfeTransp.transporta = new TNFeInfNFeTranspTransporta();
            TNFeInfNFeTranspTransporta tNFeInfNFeTranspTransporta = tNfeInfNfeTransp.transporta;

            // A CNPJ wins over a CPF and is padded to 14 digits. The CPF is padded to 11.
            if (cnpjPart > decimal.Zero)
            {
                tNFeInfNFeTranspTransporta.ItemElementName = ItemChoiceType6.CNPJ;
                tNFeInfNFeTranspTransporta.Item = selreNex.Trans_CNPJ?.PadLeft(14, '0');
            }
            else
            {
                tNFeInfNFeTranspTransporta.ItemElementName = ItemChoiceType6.CPF;
                tNFeInfNFeTranspTransporta.Item = selreNex.Trans_CPF?.PadLeft(11, '0');
            }

            tNfeInfNfeTransp.transporta = tNFeInfNFeTranspTransporta;

            if (!string.IsNullOrEmpty(selreNex.Trans_InscricaoEstadual))
            {
                tNFeInfNFeTranspTransporta.IE = selreNex.Trans_InscricaoEstadual;
            }

            // The carrier UF is optional. When it is set, it must match a TUf member, and
            // UFSpecified makes serialization include it.
            if (!string.IsNullOrEmpty(selreNex.Trans_SiglaUF))
            {
                TUf tUf = (TUf)Enum.Parse(typeof(TUf), selreNex.Trans_SiglaUF);
                tNFeInfNFeTranspTransporta.UF = tUf;
                tNFeInfNFeTranspTransporta.UFSpecified = true;
            }

            tNFeInfNFeTranspTransporta.xEnder = ValidarCampo.ValidarString(selreNex.Trans_EnderecoCompleto, 0);
            tNFeInfNFeTranspTransporta.xMun = ValidarCampo.ValidarString(selreNex.Trans_NomeMunicipio, 0);
            tNFeInfNFeTranspTransporta.xNome = ValidarCampo.ValidarString(selreNex.Trans_NomeRazaoSocial, 0);

            // Retained ICMS on transport is written only for a positive service value. Its CFOP is
            // added only when above zero.
            if (selreNex.RetTrans_ValorServico > decimal.Zero)
            {
                TNFeInfNFeTranspRetTransp tNFeInfNFeTranspRetTransp = new TNFeInfNFeTranspRetTransp();
                tNfeInfNfeTransp.retTransp = tNFeInfNFeTranspRetTransp;

                if (selreNex.RetTrans_CFOP > 0)
                {
                    string consultaCfop = string.Format("Item{0}", selreNex.RetTrans_CFOP);
                    tNFeInfNFeTranspRetTransp.CFOP = (TCfopTransp)Enum.Parse(typeof(TCfopTransp), consultaCfop);
                }
                tNFeInfNFeTranspRetTransp.cMunFG = selreNex.RetTrans_CodMunicipioGerador.ToString();
                tNFeInfNFeTranspRetTransp.pICMSRet = ValidarCampo.ValidarCampoDecimal(selreNex.RetTrans_PercICMSRet, this._decimal2casas, '.');
                tNFeInfNFeTranspRetTransp.vBCRet = ValidarCampo.ValidarCampoDecimal(selreNex.RetTrans_ValorBCICMS, this._decimal2casas, '.');
                tNFeInfNFeTranspRetTransp.vICMSRet = ValidarCampo.ValidarCampoDecimal(selreNex.RetTrans_ValorICMS, this._decimal2casas, '.');
                tNFeInfNFeTranspRetTransp.vServ = ValidarCampo.ValidarCampoDecimal(selreNex.RetTrans_ValorServico, this._decimal2casas, '.');
            }

            // A single vol entry is written when a quantity is stored, with weights to 3 decimals
            // and at most one seal number.
            if (selreNex.Vol_Quantidade > 0)
            {
                var tNFeInfNFeTranspVol = new TNFeInfNFeTranspVol();
                tNfeInfNfeTransp.vol = new TNFeInfNFeTranspVol[] { tNFeInfNFeTranspVol };
                tNFeInfNFeTranspVol.esp = ValidarCampo.ValidarString(selreNex.Vol_Especie, 0);
                tNFeInfNFeTranspVol.marca = ValidarCampo.ValidarString(selreNex.Vol_Marca, 0);
                tNFeInfNFeTranspVol.nVol = ValidarCampo.ValidarString(selreNex.Vol_Numeracao, 0);
                tNFeInfNFeTranspVol.pesoB = ValidarCampo.ValidarCampoDecimal(selreNex.Vol_PesoBruto, this._decimal3casas, '.');
                tNFeInfNFeTranspVol.pesoL = ValidarCampo.ValidarCampoDecimal(selreNex.Vol_PesoLiquido, this._decimal3casas, '.');
                tNFeInfNFeTranspVol.qVol = selreNex.Vol_Quantidade.ToString();

                if (!string.IsNullOrEmpty(selreNex.Vol_NLacre))
                {
                    var tNFeInfNFeTranspVolLacres = new TNFeInfNFeTranspVolLacres();
                    tNFeInfNFeTranspVol.lacres = new TNFeInfNFeTranspVolLacres[1];
                    tNFeInfNFeTranspVol.lacres[0] = tNFeInfNFeTranspVolLacres;
                    tNFeInfNFeTranspVolLacres.nLacre = selreNex.Vol_NLacre;
                }
            }

            return tNfeInfNfeTransp;
        }

        /// <summary>
        /// Builds the billing group. fat is written only when both original and net values are
        /// positive, and each duplicate adds a dup entry. The result is null when there is neither,
        /// so no cobr element is written.
        /// </summary>
        private TNFeInfNFeCobr CriarTag_TNFeInfNFeCobr(SelreNex.Dominio.Entidades.NFe selreNex)
        {
            TNFeInfNFeCobr tNFeInfNFeCobr = null;
            // Both values are formatted up front, but they are used only when fat is created.
            string fatVlrLiq = ValidarCampo.ValidarCampoDecimal(selreNex.Fat_ValorLiquido, this._decimal2casas, '.');
            string fatVlrOrig = ValidarCampo.ValidarCampoDecimal(selreNex.Fat_ValorOriginal, this._decimal2casas, '.');

            if (selreNex.Fat_ValorOriginal > decimal.Zero && selreNex.Fat_ValorLiquido > decimal.Zero)
            {
                tNFeInfNFeCobr = new TNFeInfNFeCobr();
                TNFeInfNFeCobrFat tNFeInfNFeCobrFat = new TNFeInfNFeCobrFat();
                tNFeInfNFeCobr.fat = tNFeInfNFeCobrFat;
                tNFeInfNFeCobrFat.nFat = selreNex.Fat_NumeroFatura;
                // A zero invoice discount becomes null and is left out.
                tNFeInfNFeCobrFat.vDesc = selreNex.Fat_ValorDesconto == decimal.Zero ? null : ValidarCampo.ValidarCampoDecimal(selreNex.Fat_ValorDesconto, this._decimal2casas, '.');
                tNFeInfNFeCobrFat.vLiq = fatVlrLiq;
                tNFeInfNFeCobrFat.vOrig = fatVlrOrig;
            }

            IList<TNFeInfNFeCobrDup> tNfeInfNfeCobrDupList = new List<TNFeInfNFeCobrDup>();

            foreach (NFe_Duplicata selreNexDuplicata in selreNex.Duplicatas)
            {
                // Duplicates without an invoice still need the cobr container, so it is created
                // for the first duplicate when fat did not create it.
                if (tNFeInfNFeCobr == null)
                {
                    tNFeInfNFeCobr = new TNFeInfNFeCobr();
                }

                TNFeInfNFeCobrDup tNFeInfNFeCobrDup = new TNFeInfNFeCobrDup();
                // Due dates use _dataFormat, for example 2024-03-15.
                tNFeInfNFeCobrDup.dVenc = selreNexDuplicata.Dup_DataVencimento.ToString(this._dataFormat);
                tNFeInfNFeCobrDup.nDup = selreNexDuplicata.Dup_NumeroDuplicata;
                tNFeInfNFeCobrDup.vDup = ValidarCampo.ValidarCampoDecimal(selreNexDuplicata.Dup_ValorDuplicata, this._decimal2casas, '.');
                tNfeInfNfeCobrDupList.Add(tNFeInfNFeCobrDup);
            }

            if (tNfeInfNfeCobrDupList.Count > 0)
            {
                tNFeInfNFeCobr.dup = tNfeInfNfeCobrDupList.ToArray();
            }

            return tNFeInfNFeCobr;
        }

        /// <summary>
        /// Builds the additional-information group. The fisco text is copied when present. When
        /// there is a destination interstate ICMS total, a sentence with the three totals is
        /// appended once to Info_Complementares, and infCpl carries the result.
        /// </summary>
        private TNFeInfNFeInfAdic CriarTag_TNFeInfNFeInfAdic(SelreNex.Dominio.Entidades.NFe selreNex, TNFeInfNFeTotal total)
        {
            TNFeInfNFeInfAdic tNFeInfNFeInfAdic = new TNFeInfNFeInfAdic();

            if (selreNex.Info_Fisco != string.Empty && selreNex.Info_Fisco != null)
            {
                tNFeInfNFeInfAdic.infAdFisco = selreNex.Info_Fisco;
            }

            decimal valorDifal;

            valorDifal = 0;
            // The total is parsed after turning the dot into a comma, using the current culture.
            // Only whether it is above zero is used, and a failed parse gives 0, so no text is
            // added.
            decimal.TryParse(total.ICMSTot.vICMSUFDest.Replace(".","," ),out valorDifal);

            if (valorDifal> 0)
            {
                string infProtesto = string.Empty;
                // The amounts are quoted with commas, so "44.00" is shown as "R$44,00".
                infProtesto = string.Format(" Valores totais do ICMS Interestadual: DIFAL da UF destino R${0} + FCP R${1}; DIFAL da UF Origem R${2}.",
                            total.ICMSTot.vICMSUFDest.Replace(".",","), total.ICMSTot.vFCPUFDest.Replace(".", ","), total.ICMSTot.vICMSUFRemet.Replace(".", ","));

                // Info_Complementares lives on the entity and is saved in TransmitirNfe, so the
                // Contains check keeps a regenerated note from getting the same sentence twice.
                if (string.IsNullOrEmpty(selreNex.Info_Complementares) || !selreNex.Info_Complementares.Contains(infProtesto))
                {
                    selreNex.Info_Complementares += infProtesto;
                }
            }

            // infCpl is left out when there is neither stored text nor an added DIFAL sentence.
            if (!string.IsNullOrEmpty(selreNex.Info_Complementares))
            {
                tNFeInfNFeInfAdic.infCpl = selreNex.Info_Complementares;
            }

            return tNFeInfNFeInfAdic;
        }
    }
}
