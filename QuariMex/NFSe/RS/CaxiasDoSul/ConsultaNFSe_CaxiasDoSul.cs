/*
 * Query operations against the municipal NFS-e web service: query a single note, query a lot,
 * query a note's state and download its PDF. Each public operation builds a request object,
 * serializes it, signs it and appends the signature. It then wraps the request in a SOAP envelope
 * named after the service operation, saves the envelope, posts it with the certificate and parses
 * the reply. Replies carry their payload as XML text inside a return element, which is reparsed,
 * saved under its own file prefix and read for fields such as sit, nProt, sitNFS-e or mot. The
 * status operations write the outcome onto the note and persist it through the shared repository;
 * the PDF operation instead decodes Base64 content into a file and returns its path.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using QuariMex.NFSe.SchemasCaxiasDoSul;
using SelreNex.Dominio.Util;
using System.Xml;
using System.IO;
using System.Reflection;
using SelreNex.Dominio.Enumerados;
using QuariMex.Util;
using SelreNex.Dominio.BO;
using Lansazo.Framework.Repositorio;

namespace QuariMex.NFSe.RS.CaxiasDoSul
{
    public class ConsultaNFSe_CaxiasDoSul : IConsultaNFSe
    {
        /// <summary>
        /// Repository shared by every processing method below to persist the note after its fields
        /// are updated from a reply.
        /// </summary>
        IRepositorio<Entidades.NFSe.GRS_NFSe> repNFSe = RepositorioFactory<Entidades.NFSe.GRS_NFSe>.CriarRepositorio();
        #region INFSe Members

        public SelreNex.Dominio.Enumerados.StatusNFSe ConsultarNFSe(Entidades.NFSe.GRS_NFSe nfse, X509Certificate2 certificado)
        {

            XmlDocument xml = GerarXmlConsultaNFSe(nfse, certificado);            
            XmlDocument xmlCompleto = SoapHelper.CriarEnvelope(xml, "consultarNotaFiscal", nfse.Prest_Cod_Ibge_Cidade.Value);
            int idCidade = nfse.Prest_Cod_Ibge_Cidade == null ? 0 : nfse.Prest_Cod_Ibge_Cidade.Value;
            // Ambiente is compared with the integer value of Producao; any other stored value
            // selects Homologacao, which only changes the URL chosen next.
            Tipo_AmbienteNFe ambiente = nfse.Ambiente == Tipo_AmbienteNFe.Producao.GetHashCode() ? Tipo_AmbienteNFe.Producao : Tipo_AmbienteNFe.Homologacao;
            string url = NFSe_WebServices.Retorna_URLEnvioLoteNFSe(idCidade, ambiente);
            // The envelope is saved with the con_ prefix before transmission, so it is on disk
            // even when sending fails.
            ProcessadorRegistros.SalvarXMLNFSe(xmlCompleto, nfse, Tipo_Prefixo_Arquivo_NFSe.con_);
            
            Transmissao transmissao = new Transmissao();
            XmlDocument xmlRetorno = transmissao.TransmitirNFSe(xmlCompleto, certificado, url, null, "application/soap+xml; charset=utf-8");
            SelreNex.Dominio.Enumerados.StatusNFSe retorno = this.ProcessarRetornoConsultaNFSe(xmlRetorno, nfse);

            return retorno;
        }

        public XmlDocument GerarXmlConsultaNFSe(Entidades.NFSe.GRS_NFSe nfse, X509Certificate2 certificado)
        {
            pedConsultaTrans pedConsultaTrans = new pedConsultaTrans();
            
            pedConsultaTrans.versao = "1.0";
            pedConsultaTrans.CNPJ = nfse.Prest_Cnpj;
            // The note is identified to the service only by the provider CNPJ and its access key.
            pedConsultaTrans.chvAcessoNFSe = nfse.Chave_Documento_Fiscal;

            //Tenta serializar apara XML
            XmlDocument xmlDocumentoFiscal = Serializacao.Serializar<pedConsultaTrans>(pedConsultaTrans, "http://www.portalfiscal.inf.br/nfe");
            // Signing needs the serialized document, and the resulting signature element is
            // appended inside pedConsultaTrans; if that element is missing nothing is appended.
            XmlElement xmlAssinado = AssinarXML.AssinarXmlNFSe(xmlDocumentoFiscal, "pedConsultaTrans", certificado);
            XmlNode nodeNFSe = xmlDocumentoFiscal.GetElementsByTagName("pedConsultaTrans")[0];

            if (nodeNFSe != null)
            {
                nodeNFSe.AppendChild(xmlAssinado);
            }
            return xmlDocumentoFiscal;
        }

        public SelreNex.Dominio.Enumerados.StatusNFSe ProcessarRetornoConsultaNFSe(XmlDocument xmlRetorno, Entidades.NFSe.GRS_NFSe nfse)
        {
            SelreNex.Dominio.Enumerados.StatusNFSe statusRetorno = SelreNex.Dominio.Enumerados.StatusNFSe.Aguardando;

            // Without a return element no field of the note changes, nothing is saved, and
            // Aguardando is returned.
            if (xmlRetorno.GetElementsByTagName("return").Count > 0)
            {
                // The return element holds XML as text, so its InnerText is loaded into a new
                // document with external resolution turned off.
                string strRetorno = xmlRetorno.GetElementsByTagName("return")[0].InnerText;
                XmlDocument xmlRetornoNFSe = new XmlDocument();
                xmlRetornoNFSe.XmlResolver = null;
                xmlRetornoNFSe.LoadXml(strRetorno);
                ProcessadorRegistros.SalvarXMLNFSe(xmlRetornoNFSe, nfse, Tipo_Prefixo_Arquivo_NFSe.con_ret_);

                string status = string.Empty;
                if(xmlRetornoNFSe.GetElementsByTagName("sit").Count > 0)
                    status = xmlRetornoNFSe.GetElementsByTagName("sit")[0].InnerText;
                string nProt = string.Empty;
                if (xmlRetornoNFSe.GetElementsByTagName("nProt").Count > 0)
                    nProt = xmlRetornoNFSe.GetElementsByTagName("nProt")[0].InnerText;

                // sit equal to "100" gives Transmitida; any other value, or no sit at all (empty
                // string), gives RetornoAtualizado and the first mot becomes the reason.
                statusRetorno = SelreNex.Dominio.Enumerados.StatusNFSe.Transmitida;
                string motivo = string.Empty;

                if (!status.Equals("100"))
                {
                    if (xmlRetornoNFSe.GetElementsByTagName("mot").Count > 0)
                        motivo = xmlRetornoNFSe.GetElementsByTagName("mot")[0].InnerText;
                    statusRetorno = SelreNex.Dominio.Enumerados.StatusNFSe.RetornoAtualizado;
                }
                // Protocol and situation are written even when empty, replacing earlier values on
                // the note.
                nfse.Numero_Protocolo = nProt;
                nfse.Situacao = status;
                nfse.StatusNFSe = statusRetorno;
                // Motivo is replaced only when the reply has a reason, so a successful query keeps
                // the previous text.
                if (!string.IsNullOrEmpty(motivo))
                    nfse.Motivo = motivo;

                repNFSe.Salva(nfse);

            }

            return statusRetorno;
        }

        /// <summary>
        /// Asks the obterCriticaLote operation for the outcome of the lot numbered in Numero_Lote
        /// and maps the first note of the reply to a status.
        /// </summary>
        public SelreNex.Dominio.Enumerados.StatusNFSe ConsultarLoteNFSe(Entidades.NFSe.GRS_NFSe nfse, X509Certificate2 certificado)
        {
            XmlDocument xmlRemessaNFSe = GerarXmlConsultaLote(nfse, certificado);
            // Prest_Cod_Ibge_Cidade must have a value here; reading Value on an empty nullable
            // throws InvalidOperationException before anything is built or sent.
            int idCidade = nfse.Prest_Cod_Ibge_Cidade.Value;
            string metodo = "obterCriticaLote";
            XmlDocument xmlCompleto = SoapHelper.CriarEnvelope(xmlRemessaNFSe, metodo, idCidade);
            // The lot request is saved with the con_lote_ prefix before it is posted.
            ProcessadorRegistros.SalvarXMLNFSe(xmlCompleto, nfse, Tipo_Prefixo_Arquivo_NFSe.con_lote_);

            Tipo_AmbienteNFe ambiente = nfse.Ambiente == Tipo_AmbienteNFe.Producao.GetHashCode() ? Tipo_AmbienteNFe.Producao : Tipo_AmbienteNFe.Homologacao;
            string url = NFSe_WebServices.Retorna_URLEnvioLoteNFSe(idCidade, ambiente);

            Transmissao transmissao = new Transmissao();
            XmlDocument xmlRetorno = transmissao.TransmitirNFSe(xmlCompleto, certificado, url, null, "application/soap+xml; charset=utf-8");
            SelreNex.Dominio.Enumerados.StatusNFSe retornoTransmissao = this.ProcessarRetornoConsultaLote(xmlRetorno, nfse);

            return retornoTransmissao;
        }

        /// <summary>
        /// Método responsável por processar o retorno da solicitação de consulta de nota fiscal.
        /// </summary>
        /// <param name="xmlRetorno">XML de retorno do processamento da nota fiscal.</param>
        /// <returns>Retorna o status do arquivo.</returns>
        private SelreNex.Dominio.Enumerados.StatusNFSe ProcessarRetornoConsultaLote(XmlDocument xmlRetorno, Entidades.NFSe.GRS_NFSe nfse)
        {
            // Starts at Aguardando, which is also the result when no return element or no NFSe
            // element is present.
            SelreNex.Dominio.Enumerados.StatusNFSe statusRetorno = SelreNex.Dominio.Enumerados.StatusNFSe.Aguardando;
            if (xmlRetorno.GetElementsByTagName("return").Count > 0)
            {
                //Carrega objeto de processamento da NFe
                string strRetorno = xmlRetorno.GetElementsByTagName("return")[0].InnerText;

                XmlDocument xmlRetornoNFSe = new XmlDocument();
                xmlRetornoNFSe.XmlResolver = null;
                xmlRetornoNFSe.LoadXml(strRetorno);

                // The reparsed reply is saved with the con_lote_ret_ prefix before any field is
                // read, so it is kept even if reading fails later.
                ProcessadorRegistros.SalvarXMLNFSe(xmlRetornoNFSe, nfse, Tipo_Prefixo_Arquivo_NFSe.con_lote_ret_);

                string motivo = string.Empty;
                string status = string.Empty;
                // Only the first NFSe element is examined; sit and mot are looked up inside it,
                // not elsewhere in the reply.
                if (xmlRetornoNFSe.GetElementsByTagName("NFSe").Count > 0)
                {
                    XmlElement rootNfse = (XmlElement)xmlRetornoNFSe.GetElementsByTagName("NFSe")[0];
                    if (rootNfse.GetElementsByTagName("sit").Count > 0)
                        status = rootNfse.GetElementsByTagName("sit")[0].InnerText;

                    // sit "100" maps to Transmitida, "217" to Aguardando and "200" to
                    // LoteRejeitado, each taking the first mot as reason; for example sit "200"
                    // with one mot gives LoteRejeitado and that mot's text.
                    if (status.Equals("100"))
                    {
                        statusRetorno = SelreNex.Dominio.Enumerados.StatusNFSe.Transmitida;
                        if (rootNfse.GetElementsByTagName("mot").Count > 0)
                            motivo = rootNfse.GetElementsByTagName("mot")[0].InnerText;
                    }
                    else if (status.Equals("217"))
                    {
                        statusRetorno = SelreNex.Dominio.Enumerados.StatusNFSe.Aguardando;
                        if (rootNfse.GetElementsByTagName("mot").Count > 0)
                            motivo = rootNfse.GetElementsByTagName("mot")[0].InnerText;
                    }
                    else if (status.Equals("200"))
                    {
                        statusRetorno = SelreNex.Dominio.Enumerados.StatusNFSe.LoteRejeitado;
                        if (rootNfse.GetElementsByTagName("mot").Count > 0)
                            motivo = rootNfse.GetElementsByTagName("mot")[0].InnerText;
                    }
                    else
                    {
                        // For any other code the reason comes from the second mot element (index
                        // 1), so with zero or one mot the reason stays empty and the status is
                        // RetornoAtualizado.
                        if (rootNfse.GetElementsByTagName("mot").Count > 1)
                            motivo = rootNfse.GetElementsByTagName("mot")[1].InnerText;
                        statusRetorno = SelreNex.Dominio.Enumerados.StatusNFSe.RetornoAtualizado;
                    }
                }
                else
                    motivo = "Nenhuma nota encontrada para o lote informado: " + nfse.Numero_Lote;

                // Here Motivo is always overwritten, even with an empty string, and
                // Numero_Protocolo is not touched.
                nfse.Motivo = motivo;
                nfse.Situacao = status;
                nfse.StatusNFSe = statusRetorno;

                repNFSe.Salva(nfse);
            }

            return statusRetorno;
        }

        private XmlDocument GerarXmlConsultaLote(Entidades.NFSe.GRS_NFSe nfse, X509Certificate2 certificado)
        {
            pedidoStatusLote pedStatusLoteRPS = new pedidoStatusLote();
            
            pedStatusLoteRPS.versao = "1.0";
            pedStatusLoteRPS.CNPJ = nfse.Prest_Cnpj;
            // The lot query carries only the provider CNPJ and the lot number, with no access key.
            pedStatusLoteRPS.cLote = nfse.Numero_Lote;

            //Tenta serializar apara XML
            XmlDocument xmlDocumentoFiscal = Serializacao.Serializar<pedidoStatusLote>(pedStatusLoteRPS, "http://www.portalfiscal.inf.br/nfe");
            // The signature is built over the serialized pedidoStatusLote document and then
            // appended inside that element when it is found.
            XmlElement xmlAssinado = AssinarXML.AssinarXmlNFSe(xmlDocumentoFiscal, "pedidoStatusLote", certificado);
            XmlNode childNFSe = xmlDocumentoFiscal.GetElementsByTagName("pedidoStatusLote")[0];

            if (childNFSe != null)
            {
                childNFSe.AppendChild(xmlAssinado);
            }
            return xmlDocumentoFiscal;
        }

        /// <summary>
        /// Uses the same consultarNotaFiscal operation and the same request as ConsultarNFSe, but
        /// reads the note's own state from sitNFS-e instead of relying on sit.
        /// </summary>
        public SelreNex.Dominio.Enumerados.StatusNFSe ConsultaStatusNFSe(Entidades.NFSe.GRS_NFSe nfse, X509Certificate2 certificado)
        {

            XmlDocument xml = GerarXmlConsultaStatusNFSe(nfse, certificado);

            // The city code must be set; Value on an empty nullable throws before the envelope is
            // built.
            int idCidade = nfse.Prest_Cod_Ibge_Cidade.Value;
            string metodo = "consultarNotaFiscal"; 
            XmlDocument xmlCompleto = SoapHelper.CriarEnvelope(xml, metodo, idCidade);

            Tipo_AmbienteNFe ambiente = nfse.Ambiente == Tipo_AmbienteNFe.Producao.GetHashCode() ? Tipo_AmbienteNFe.Producao : Tipo_AmbienteNFe.Homologacao;
            string url = NFSe_WebServices.Retorna_URLEnvioLoteNFSe(idCidade, ambiente);
            // Saved with the con_status_ prefix so status queries are kept apart from plain
            // queries.
            ProcessadorRegistros.SalvarXMLNFSe(xmlCompleto, nfse, Tipo_Prefixo_Arquivo_NFSe.con_status_);
            
            Transmissao transmissao = new Transmissao();
            XmlDocument xmlRetorno = transmissao.TransmitirNFSe(xmlCompleto, certificado, url, null, "application/soap+xml; charset=utf-8");
            SelreNex.Dominio.Enumerados.StatusNFSe retorno = this.ProcessarRetornoConsultaStatusNFSe(xmlRetorno, nfse);

            return retorno;

        }

        /// <summary>
        /// Produces the same signed pedConsultaTrans document as GerarXmlConsultaNFSe.
        /// </summary>
        private XmlDocument GerarXmlConsultaStatusNFSe(Entidades.NFSe.GRS_NFSe nfse, X509Certificate2 certificado)
        {
            pedConsultaTrans pedConsultaTrans = new pedConsultaTrans();
            
            pedConsultaTrans.versao = "1.0";
            pedConsultaTrans.CNPJ = nfse.Prest_Cnpj;
            pedConsultaTrans.chvAcessoNFSe = nfse.Chave_Documento_Fiscal;

            //Tenta serializar apara XML
            XmlDocument xmlDocumentoFiscal = Serializacao.Serializar<pedConsultaTrans>(pedConsultaTrans, "http://www.portalfiscal.inf.br/nfe");
            XmlElement xmlAssinado = AssinarXML.AssinarXmlNFSe(xmlDocumentoFiscal, "pedConsultaTrans", certificado);
            XmlNode nodeNFSe = xmlDocumentoFiscal.GetElementsByTagName("pedConsultaTrans")[0];
            if (nodeNFSe != null)
            {
                nodeNFSe.AppendChild(xmlAssinado);
            }
            return xmlDocumentoFiscal;
        }

        public SelreNex.Dominio.Enumerados.StatusNFSe ProcessarRetornoConsultaStatusNFSe(XmlDocument xmlRetorno, Entidades.NFSe.GRS_NFSe nfse)
        {
            SelreNex.Dominio.Enumerados.StatusNFSe statusRetorno = SelreNex.Dominio.Enumerados.StatusNFSe.Aguardando;       

            if (xmlRetorno.GetElementsByTagName("return").Count > 0)
            {
                string strRetorno = xmlRetorno.GetElementsByTagName("return")[0].InnerText;
                XmlDocument xmlRetornoNFSe = new XmlDocument();
                xmlRetornoNFSe.XmlResolver = null;
                xmlRetornoNFSe.LoadXml(strRetorno);
                // The reply is stored with the con_status_ret_ prefix before its fields are read.
                ProcessadorRegistros.SalvarXMLNFSe(xmlRetornoNFSe, nfse, Tipo_Prefixo_Arquivo_NFSe.con_status_ret_);

                string status = string.Empty;
                if (xmlRetornoNFSe.GetElementsByTagName("sit").Count > 0)
                    status = xmlRetornoNFSe.GetElementsByTagName("sit")[0].InnerText;
                string nProt = string.Empty;
                if (xmlRetornoNFSe.GetElementsByTagName("nProt").Count > 0)
                    nProt = xmlRetornoNFSe.GetElementsByTagName("nProt")[0].InnerText;

                // This initial value is always replaced by the switch below; sit is stored on the
                // note but does not decide the status.
                statusRetorno = SelreNex.Dominio.Enumerados.StatusNFSe.Transmitida;
                string statusNFSE = string.Empty;
                if (xmlRetornoNFSe.GetElementsByTagName("sitNFS-e").Count > 0)
                    statusNFSE = xmlRetornoNFSe.GetElementsByTagName("sitNFS-e")[0].InnerText;
                // sitNFS-e "1" maps to Transmitida, "3" to Cancelada and "5" to NaoTransmitida;
                // any other value, including an absent element, maps to RetornoAtualizado.
                switch (statusNFSE)
                {
                    case "1":
                        statusRetorno = SelreNex.Dominio.Enumerados.StatusNFSe.Transmitida;
                        break;
                    case "3":
                        statusRetorno = SelreNex.Dominio.Enumerados.StatusNFSe.Cancelada;
                        break;
                    case "5":
                        statusRetorno = SelreNex.Dominio.Enumerados.StatusNFSe.NaoTransmitida;
                        break;
                    default:
                        statusRetorno = SelreNex.Dominio.Enumerados.StatusNFSe.RetornoAtualizado;
                        break;
                }

                // Unlike the other processing methods, this one never reads mot and leaves Motivo
                // unchanged.
                nfse.Numero_Protocolo = nProt;
                nfse.Situacao = status;
                nfse.StatusNFSe = statusRetorno;

                repNFSe.Salva(nfse);
            }

            return statusRetorno;
        }

        #endregion

        #region IBaixarPDF Members

        /// <summary>
        /// Returns the path of the saved PDF, or an empty string when the reply has no return
        /// element or no PDF content; the note is not updated or persisted.
        /// </summary>
        public string BaixarPDFNFSe(Entidades.NFSe.GRS_NFSe nfse, X509Certificate2 certificado)
        {
            XmlDocument xmlRemessaNFSe = GerarXmlBaixarPDFNFSe(nfse, certificado);
            // The city code must have a value, as in the other operations that read Value
            // directly.
            int idCidade = nfse.Prest_Cod_Ibge_Cidade.Value;
            string metodo = "obterNotasEmPDF";
            XmlDocument xmlCompleto = SoapHelper.CriarEnvelope(xmlRemessaNFSe, metodo, idCidade);
            ProcessadorRegistros.SalvarXMLNFSe(xmlCompleto, nfse, Tipo_Prefixo_Arquivo_NFSe.con_lote_);

            Tipo_AmbienteNFe ambiente = nfse.Ambiente == Tipo_AmbienteNFe.Producao.GetHashCode() ? Tipo_AmbienteNFe.Producao : Tipo_AmbienteNFe.Homologacao;
            string url = NFSe_WebServices.Retorna_URLEnvioLoteNFSe(idCidade, ambiente);
            // The envelope is also saved with the bx_pdf prefix, right before transmission.
            ProcessadorRegistros.SalvarXMLNFSe(xmlCompleto, nfse, Tipo_Prefixo_Arquivo_NFSe.bx_pdf);

            Transmissao transmissao = new Transmissao();
            XmlDocument xmlRetorno = transmissao.TransmitirNFSe(xmlCompleto, certificado, url, null, "application/soap+xml; charset=utf-8");
            string retornoPDF = this.ProcessarRetornoBaixarPDFNFSe(xmlRetorno, nfse);

            return retornoPDF;
        }

        private XmlDocument GerarXmlBaixarPDFNFSe(Entidades.NFSe.GRS_NFSe nfse, X509Certificate2 certificado)
        {
            pedidoNFSePDF pedNFSePDF = new pedidoNFSePDF();
            
            pedNFSePDF.versao = "1.0";
            pedNFSePDF.CNPJ = nfse.Prest_Cnpj;
            // Start and end of the range are the same number, so exactly one note is requested;
            // for example Numero_NFSe 57 sends "57" in both fields.
            pedNFSePDF.notaInicial = nfse.Numero_NFSe.ToString();
            pedNFSePDF.notaFinal = nfse.Numero_NFSe.ToString();            
            pedNFSePDF.serieNotaFiscal = nfse.Serie_Documento;

            //Tenta serializar apara XML
            XmlDocument xmlDocumentoFiscal = Serializacao.Serializar<pedidoNFSePDF>(pedNFSePDF, "http://www.portalfiscal.inf.br/nfe");
            // The pedidoNFSePDF request is signed after serialization and the signature appended
            // inside it when the element is found.
            XmlElement xmlAssinado = AssinarXML.AssinarXmlNFSe(xmlDocumentoFiscal, "pedidoNFSePDF", certificado);
            XmlNode nodeNFSe = xmlDocumentoFiscal.GetElementsByTagName("pedidoNFSePDF")[0];           

            if (nodeNFSe != null)
            {
                nodeNFSe.AppendChild(xmlAssinado);
            }
            return xmlDocumentoFiscal;
        }

        public string ProcessarRetornoBaixarPDFNFSe(XmlDocument xmlRetorno, Entidades.NFSe.GRS_NFSe nfse) 
        {
            // Without a return element the method returns an empty string and nothing is written
            // to disk.
            if (xmlRetorno.GetElementsByTagName("return").Count > 0)
            {
                string strRetorno = xmlRetorno.GetElementsByTagName("return")[0].InnerText;
                XmlDocument xmlRetornoPDF = new XmlDocument();
                xmlRetornoPDF.XmlResolver = null;
                xmlRetornoPDF.LoadXml(strRetorno);
                ProcessadorRegistros.SalvarXMLNFSe(xmlRetornoPDF, nfse, Tipo_Prefixo_Arquivo_NFSe.bx_pdf_ret);

                string status = string.Empty;
                if (xmlRetornoPDF.GetElementsByTagName("sit").Count > 0)
                    status = xmlRetornoPDF.GetElementsByTagName("sit")[0].InnerText;
                string pdfRetorno = string.Empty;
                // The PDF arrives as Base64 text in the first NFS-ePDF element.
                if (xmlRetornoPDF.GetElementsByTagName("NFS-ePDF").Count > 0)
                    pdfRetorno = xmlRetornoPDF.GetElementsByTagName("NFS-ePDF")[0].InnerText;

                // An empty or missing PDF element ends the method with an empty string and no
                // file.
                if (string.IsNullOrEmpty(pdfRetorno))
                    return string.Empty;
                return this.SalvarPDF_NFSe(pdfRetorno, nfse);
            }
            else
                return string.Empty;
        }

        /// <summary>
        /// Writes the decoded PDF to a folder path built from the assembly's directory, XML_NFSe,
        /// the provider CNPJ, the emission year and month, and the access key, and returns the full
        /// file path.
        /// </summary>
        private string SalvarPDF_NFSe(string strPDF64btis, Entidades.NFSe.GRS_NFSe nfse)
        {
            string Caminho_Local = Assembly.GetExecutingAssembly().Location;
            Caminho_Local = Path.GetDirectoryName(Caminho_Local);
            // Data_Hora_Emissao must have a value; the month is padded to two digits, so month 3
            // becomes "03" and the folder reads "<year>-03".
            string caminhoMes = string.Format("{0}-{1}", nfse.Data_Hora_Emissao.Value.Year, nfse.Data_Hora_Emissao.Value.Month.ToString().PadLeft(2, '0'));
            string caminho = string.Format("{0}\\{1}\\{2}\\{3}\\{4}", Caminho_Local, "XML_NFSe", nfse.Prest_Cnpj, caminhoMes, nfse.Chave_Documento_Fiscal);
            // Decoding happens before the file is touched, so invalid Base64 throws
            // FormatException and leaves any existing PDF in place.
            Byte[] bytPDF = Convert.FromBase64String(strPDF64btis);

            #region Trata caminho e arquivo

            string caminhoArquivo = string.Format("{0}\\{1}.pdf", caminho, nfse.Chave_Documento_Fiscal);

            // An existing file is deleted because FileMode.CreateNew throws when the file already
            // exists; the folder itself is not created here and must already exist.
            if (File.Exists(caminhoArquivo))
            {
                File.Delete(caminhoArquivo);
            }


            #endregion

            FileStream fs = new FileStream(caminhoArquivo, FileMode.CreateNew);
            BinaryWriter bwPDF = new BinaryWriter(fs);
            bwPDF.Write(bytPDF, 0, bytPDF.Length);
            // Closing the writer also flushes and closes the underlying FileStream, releasing the
            // file.
            bwPDF.Close();

            return caminhoArquivo;
        }

        #endregion

        #region IImprimirNFSe Members

        public string IprimirPDFNFSe(Entidades.NFSe.GRS_NFSe nfse)
        {
            throw new NotImplementedException("Método de impressão não disponível para Caxias do Sul, utilize o método 'BaixarPDFNFSe'");
        }

        #endregion
    }
}
