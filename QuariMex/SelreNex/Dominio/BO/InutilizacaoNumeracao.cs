/*
 * Voids (inutiliza) a range of NF-e numbers. The fields are filled either by hand or from a stored
 * NFe record. GerarXml serializes and signs the request, and CriarEnvelopeInutNum wraps it in the
 * SOAP template. The envelope goes to QuariMex.BO.SAT.Mfe when the UF code is 23 and the model is
 * "65", and to Util.Transmissao.TransmitirNFE4 otherwise. ProcessarRetorno then copies the
 * response's cStat and xMotivo into Ret_cSatus and Ret_Motivo. Both SolicitarInutilizacao
 * overloads run these steps in that order and share the instance's properties as state.
 */
using SelreNex.Dominio.Enumerados;
using SelreNex.Dominio.Util;
using Lansazo.Framework.Repositorio;
using QuariMex.Schemas.v4.inutNFe_v4;
using NFe_SoapEnvelopes = QuariMex.SOAP_Envelopes;
using System;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Xml;

namespace SelreNex.Dominio.BO
{
    public class InutilizacaoNumeracao
    {
        /// <summary>
        /// Each instance gets its own repository from the factory; only the entity-based overload
        /// uses it.
        /// </summary>
        private IRepositorio<Entidades.NFe> repNfe = RepositorioFactory<Entidades.NFe>.CriarRepositorio();

        #region Propriedades
        public string CodigoUfEmitente { get; set; }
        public string Ano { get; set; }
        public int NumeracaoIncial { get; set; }
        public int NumeracaoFinal { get; set; }
        public string CnpjEmitente { get; set; }
        public string ModeloDocumento { get; set; }
        public string Serie { get; set; }
        public int Ambiente { get; set; }
        /// <summary>
        /// Ret_cSatus and Ret_Motivo are written only by ProcessarRetorno, and become empty strings
        /// when the response lacks the tag.
        /// </summary>
        public string Ret_cSatus { get; set; }
        public string Ret_Motivo { get; set; }
        public string Justificativa { get; set; }
        #endregion

        /// <summary>
        /// Voids the single number of a stored NFe and persists the request, the response and the
        /// outcome on that record.
        /// </summary>
        public void SolicitarInutilizacao(Entidades.NFe nfEletronica, System.Security.Cryptography.X509Certificates.X509Certificate2 certificado, string url)
        {
            try
            {
                // The values are taken from the repository's copy, looked up by Id, not from the
                // object passed in.
                Entidades.NFe entidade = repNfe.Retorna(nfEletronica.Id);

                XmlDocument xmlInutNfe = new XmlDocument();

                this.CodigoUfEmitente = entidade.Ide_CodUFEmitente.ToString();
                // Keeps the last two digits of the four-digit emission year, giving the
                // two-character Ano that the ID and the ano field expect.
                this.Ano = entidade.Ide_DataHoraEmissao.Year.ToString().Substring(2, 2);
                this.NumeracaoIncial = entidade.Ide_NumeroNF;
                // Initial and final are the same number, so the range covers exactly that one
                // NF-e.
                this.NumeracaoFinal = entidade.Ide_NumeroNF;
                this.CnpjEmitente = entidade.Emit_CNPJ;
                this.ModeloDocumento = entidade.Ide_ModeloDocumento;
                this.Serie = entidade.Ide_Serie.ToString();
                this.Ambiente = entidade.Ide_Ambiente;
                this.Justificativa = "Erro na emissao da NFe";

                XmlDocument xmlRequestInut = GerarXml(certificado, url);
                XmlDocument xmlSoap = CriarEnvelopeInutNum(xmlRequestInut, entidade.Ide_CodUFEmitente.ToString());
                // SalvarXML's result is assigned to the entity, but the entity reaches the
                // repository only after a response is processed, so a transmission exception skips
                // the Salva call.
                entidade.XML_Inutilizacao = ProcessadorRegistros.SalvarXML(xmlSoap, entidade, Tipo_Prefixo_Arquivo_NFE.inut_);

                string nameSpace = "";

                if (entidade.Ide_CodUFEmitente.Equals(26))
                    nameSpace = "http://www.portalfiscal.inf.br/nfe/wsdl/NFeInutilizacao4/nfeInutilizacaoNF";

                // When the UF code is 23 and the model is "65", the integrator path is taken, and
                // the namespace chosen above is not used.
                if (entidade.Ide_CodUFEmitente.Equals(23) && entidade.Ide_ModeloDocumento.Equals("65"))
                {
                    QuariMex.BO.SAT.Mfe objSat = new QuariMex.BO.SAT.Mfe();
                    xmlInutNfe = objSat.InutilizarNfceIntegrador(xmlSoap, entidade);
                }
                else
                {

                    Util.Transmissao proxyInutNumer = new Util.Transmissao();

                    xmlInutNfe = proxyInutNumer.TransmitirNFE4(xmlSoap, certificado, url, entidade.Ide_CodUFEmitente, nameSpace, 0);
                }

                ProcessarRetorno(xmlInutNfe);

                entidade.CodMotivo = this.Ret_cSatus;
                // Combines status and reason, e.g. cStat "999" with xMotivo "X" gives "999 - X".
                entidade.Motivo = string.Format("{0} - {1}", this.Ret_cSatus, this.Ret_Motivo);
                entidade.XML_Inutilizacao_Ret = ProcessadorRegistros.SalvarXML(xmlInutNfe, entidade, Tipo_Prefixo_Arquivo_NFE.inut_ret_);
                this.repNfe.Salva(entidade);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Voids the range set through the public properties, with no entity stored. Callers must
        /// fill the properties before calling and read Ret_cSatus and Ret_Motivo afterwards.
        /// </summary>
        public void SolicitarInutilizacao(X509Certificate2 certificado, string url)
        {
            try
            {
                // Justificativa needs at least 15 characters, and Ano, UF code and model need
                // exactly 2 each. Zero is allowed for both numbers.
                if (String.IsNullOrEmpty(this.Justificativa) || this.Justificativa.Length < 15)
                    throw new Exception("O campo justificativa está inválido");
                if (String.IsNullOrEmpty(this.Ano) || !(this.Ano.Length == 2))
                    throw new Exception("O campo ano está inválido");
                if (String.IsNullOrEmpty(this.CnpjEmitente))
                    throw new Exception("O campo cnpj do emitente está inválido");
                if (String.IsNullOrEmpty(this.CodigoUfEmitente) || !(this.CodigoUfEmitente.Length == 2))
                    throw new Exception("O campo codigo da UF do emitente está inválido");
                if (String.IsNullOrEmpty(this.ModeloDocumento) || !(this.ModeloDocumento.Length == 2))
                    throw new Exception("O campo modelo do documento está inválido");
                if (this.NumeracaoIncial < 0)
                    throw new Exception("O campo número incial está inválido");
                if (this.NumeracaoFinal < 0)
                    throw new Exception("O campo número final está inválido");
                if (String.IsNullOrEmpty(this.Serie))
                    throw new Exception("O campo série está inválido");


                XmlDocument xmlRequestInut = GerarXml(certificado, url);
                XmlDocument xmlSoap = CriarEnvelopeInutNum(xmlRequestInut, CodigoUfEmitente);
                XmlDocument xmlInutNfe = new XmlDocument();

                string nameSpace = "";

                if (this.CodigoUfEmitente.Equals("23") && this.ModeloDocumento.Equals("65"))
                {
                    
                    QuariMex.BO.SAT.Mfe objSat = new QuariMex.BO.SAT.Mfe();
                    // No entity exists here, so the integrator receives null in its place.
                    xmlInutNfe = objSat.InutilizarNfceIntegrador(xmlSoap, null);
                }
                else
                {
                    if (this.CodigoUfEmitente.Equals("26"))
                        nameSpace = "http://www.portalfiscal.inf.br/nfe/wsdl/NFeInutilizacao4/nfeInutilizacaoNF";

                    Util.Transmissao proxyInutNumer = new Util.Transmissao();

                    // The UF string already passed the two-character check, but Int32.Parse still
                    // throws if it isn't numeric.
                    xmlInutNfe = proxyInutNumer.TransmitirNFE4(xmlSoap, certificado, url, Int32.Parse(this.CodigoUfEmitente), nameSpace, 0);
                }

                ProcessarRetorno(xmlInutNfe);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void ProcessarRetorno(XmlDocument xmlRetorno)
        {
            string status = string.Empty;

            // GetElementsByTagName searches the whole response and takes the first match, whatever
            // its depth.
            if (xmlRetorno.GetElementsByTagName("cStat").Count > 0)
                status = xmlRetorno.GetElementsByTagName("cStat")[0].InnerText;

            string motivo = string.Empty;

            if (xmlRetorno.GetElementsByTagName("xMotivo").Count > 0)
                motivo = xmlRetorno.GetElementsByTagName("xMotivo")[0].InnerText;

            this.Ret_cSatus = status;
            this.Ret_Motivo = motivo;
        }

        private XmlDocument CriarEnvelopeInutNum(XmlDocument xml, string codUF)
        {
            // Count() here counts the template string's characters, so an empty template fails
            // before LoadXml.
            if (NFe_SoapEnvelopes.SOAP_Request_Inutilizacao4_00.Count() == 0)
                throw new Exception("O envelope SOAP da Inutilização de Numerção não foi localizado");

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(NFe_SoapEnvelopes.SOAP_Request_Inutilizacao4_00);

            // Each placeholder in the template is filled only if present; a missing node is
            // skipped without error.
            if (doc.GetElementsByTagName("cUF").Count > 0)
            {
                XmlNode nodeCodUF = doc.GetElementsByTagName("cUF")[0];
                nodeCodUF.InnerText = codUF;
            }

            if (doc.GetElementsByTagName("versaoDados").Count > 0)
            {
                XmlNode nodeVersaoDados = doc.GetElementsByTagName("versaoDados")[0];
                nodeVersaoDados.InnerText = "3.10";
            }

            if (doc.GetElementsByTagName("nfeDadosMsg").Count > 0)
            {
                XmlNode nodeMensagem = doc.GetElementsByTagName("nfeDadosMsg")[0];
                // This changes the caller's document by removing its first child node; only the
                // remaining markup is embedded as the message body.
                xml.RemoveChild(xml.FirstChild);
                nodeMensagem.InnerXml = xml.InnerXml;
            }

            return doc;
        }

        private XmlDocument GerarXml(X509Certificate2 certificado, string url)
        {
            XmlDocument xmlReturno = new XmlDocument();
            xmlReturno.LoadXml(NFe_SoapEnvelopes.NFE_Inutirilizacao);

            TInutNFe inut = new TInutNFe();

            inut.versao = "4.00";
            TInutNFeInfInut infInut = inut.infInut = new TInutNFeInfInut();

            string item = string.Format("Item{0}", CodigoUfEmitente);
            // The enum member is found by name, e.g. UF "26" becomes "Item26". A code with no
            // matching member makes Enum.Parse throw ArgumentException.
            infInut.cUF = (TCodUfIBGE)Enum.Parse(typeof(TCodUfIBGE), item);
            infInut.ano = this.Ano;

            string numeracaoInicial = this.NumeracaoIncial.ToString();
            string numeracaoFinal = this.NumeracaoFinal.ToString();

            // The ID joins UF, year, CNPJ padded to 14, model, series padded to 3, and both
            // numbers padded to 9. For example, UF "12", year "34", CNPJ "123", model "65", series
            // "1" and numbers 7 to 9 give "ID" + "12" + "34" + "00000000000123" + "65" + "001" +
            // "000000007" + "000000009", which is 43 characters after the "ID".
            string id = string.Format("ID{0}{1}{2}{3}{4}{5}{6}", CodigoUfEmitente, Ano.ToString(), CnpjEmitente.PadLeft(14, '0'), ModeloDocumento, Serie.PadLeft(3, '0'), numeracaoInicial.PadLeft(9, '0'), numeracaoFinal.PadLeft(9, '0'));
            infInut.Id = id;
            infInut.CNPJ = CnpjEmitente.PadLeft(14, '0');

            item = string.Format("Item{0}", ModeloDocumento);
            infInut.mod = (TMod)Enum.Parse(typeof(TMod), item);
            infInut.nNFIni = numeracaoInicial.ToString();
            infInut.nNFFin = numeracaoFinal.ToString();
            string serie = Serie;
            infInut.serie = serie;

            item = string.Format("Item{0}", this.Ambiente);
            // Ambiente is mapped by name too, e.g. 2 becomes "Item2".
            infInut.tpAmb = (TAmb)Enum.Parse(typeof(TAmb), item);
            // Special characters are removed after the length check has already passed.
            infInut.xJust = Dominio.Util.Texto.RemoverCaracteresEspeciais(Justificativa).Trim();
            infInut.xServ = TInutNFeInfInutXServ.INUTILIZAR;

            XmlDocument xmlReturn = Util.Serializacao.Serializar<TInutNFe>(inut, "http://www.portalfiscal.inf.br/nfe");
            // The signature covers the infInut element and is appended as the last child of
            // inutNFe. If no inutNFe element exists, the indexer yields null and the document is
            // returned unsigned.
            XmlElement signElement = Util.AssinarXML.AssinarXmlNfe(xmlReturn, "infInut", certificado);
            XmlNode platFormaRec = xmlReturn.GetElementsByTagName("inutNFe")[0];

            if (platFormaRec != null)
            {
                platFormaRec.AppendChild(signElement);
            }

            return xmlReturn;
        }
    }
}
