/*
 * Queries a municipal NFS-e web service in three ways and builds a printable PDF of an issued
 * note. The three queries are lot status by protocol, note by RPS identification, and note status
 * by number and emission date. Each query builds a request object, serializes it, wraps it in a
 * SOAP envelope for a named operation, and saves the request XML. It then resolves the URL from
 * the provider's IBGE city code and environment, and transmits with the client certificate. A
 * matching Processar method unwraps the reply, maps it to a StatusNFSe, writes status and motive
 * onto the note and persists it through repNFSe. The print path fills one view-model row from the
 * note and its items, renders it with an embedded report, and writes the PDF under the assembly
 * folder.
 */
using System;
using ValidarCampo = SelreNex.Dominio.Util.ValidarCampo;
using System.Xml;
using System.Xml.Serialization;
using System.Security.Cryptography.X509Certificates;
using System.Linq;

using QuariMex.Entidades;
using QuariMex.Entidades.NFSe;
using QuariMex.Util;

using SelreNex.Dominio;
using SelreNex.Dominio.Util;
using SelreNex.Dominio.Enumerados;
using SelreNex.Dominio.BO;

using Lansazo.Framework.Repositorio;
using Lansazo.Framework.Util;

using QuariMex.NFSe.Schemas.SchemaPassoFundo;

using Microsoft.Reporting.WinForms;
using System.IO;
using System.Reflection;
using QuariMex.NFSe.RS.PassoFundo.RPS.ModelView;
using System.Collections.Generic;


namespace QuariMex.NFSe.RS.PassoFundo
{
    public class ConsultaNFSe_PassoFundo : IConsultaNFSe
    {
        /// <summary>
        /// Repository used by every Processar method to persist the note after its status, motive
        /// and any returned data have been written onto it.
        /// </summary>
        private IRepositorio<GRS_NFSe> repNFSe = RepositorioFactory<GRS_NFSe>.CriarRepositorio();
        private IRepositorio<IEntidade> repositorio = RepositorioFactory<IEntidade>.CriarRepositorio();

        #region ConsultaLoteNFSe

        /// <summary>
        /// Lot query, keyed by the protocol stored on the note. The result depends only on the
        /// parsed reply, so a reply without the expected wrapper leaves the note untouched and
        /// returns Aguardando.
        /// </summary>
        public StatusNFSe ConsultarLoteNFSe(GRS_NFSe nfse, X509Certificate2 certificado)
        {
            //Gerar XML do envio da consulta do lote
            XmlDocument xmlEnvio = this.GerarXmlConsultaLote(nfse, certificado);

            // The envelope names the SOAP operation and takes the city code, which is cast
            // directly here, so the note must have Prest_Cod_Ibge_Cidade filled.
            XmlDocument sXMLFinal = QuariMex.Util.SoapHelper.CriarEnvelope(xmlEnvio, "consultarSituacaoLoteRps", (int)nfse.Prest_Cod_Ibge_Cidade);
            // The envelope is saved before transmission, so the outgoing request is on record even
            // if the call below throws.
            ProcessadorRegistros.SalvarXMLNFSe(sXMLFinal, nfse, Tipo_Prefixo_Arquivo_NFSe.con_lote_);
            // Ambiente equal to 1 selects production; any other value, including null, selects
            // homologation.
            var sURL_ConsultaLoteNFSe = NFSe_WebServices.Retorna_URLConsultaNFSe((int)nfse.Prest_Cod_Ibge_Cidade, nfse.Ambiente == 1 ? Tipo_AmbienteNFe.Producao : Tipo_AmbienteNFe.Homologacao);

            //Chamar WebServices SOAP
            var transmissao = new SelreNex.Dominio.Util.Transmissao();
            XmlDocument sRetorno = transmissao.TransmitirNFSe(sXMLFinal, (X509Certificate2)certificado,
                sURL_ConsultaLoteNFSe, null, "text/xml; charset=utf-8");

            // Processing is split from transmission so the reply is parsed and persisted in one
            // place per query type.
            return ProcessarRetornoConsultaLote(sRetorno, nfse);

        }

        /// <summary>
        /// Maps the lot reply to a status. Situacao "4" gives Transmitida. Any other Situacao
        /// together with MensagemRetorno gives Aguardando for "2" and RetornoAtualizado otherwise.
        /// With no MensagemRetorno and Situacao not "4", the status stays Aguardando with an empty
        /// motive.
        /// </summary>
        private StatusNFSe ProcessarRetornoConsultaLote(XmlDocument xmlRetorno, GRS_NFSe nfse)
        {
            StatusNFSe retorno = StatusNFSe.Aguardando;
            // The server's answer is carried inside the ns:return element. When it is absent
            // nothing is saved or persisted and Aguardando is returned.
            if (xmlRetorno.GetElementsByTagName("ns:return").Count > 0)
            {
                // InnerText yields the escaped inner document as plain XML text, which must be
                // parsed a second time to reach the service's own elements.
                string sRetornoXML = xmlRetorno.GetElementsByTagName("ns:return")[0].InnerText;
                XmlDocument docRetorno = new XmlDocument();
                // Clearing the resolver keeps the parser from fetching external DTDs or entities
                // referenced by the returned text.
                docRetorno.XmlResolver = null;
                docRetorno.LoadXml(sRetornoXML);
                // The unwrapped inner reply, not the SOAP envelope, is what gets archived with the
                // return prefix.
                ProcessadorRegistros.SalvarXMLNFSe(docRetorno, nfse, Tipo_Prefixo_Arquivo_NFSe.con_lote_ret_);

                string sMotivo = string.Empty;
                string sSituacao = string.Empty;

                if (docRetorno.GetElementsByTagName("Situacao").Count > 0)
                    sSituacao = docRetorno.GetElementsByTagName("Situacao")[0].InnerText;

                // The outer test lets Situacao "4" succeed even when no MensagemRetorno is
                // present, while the other branches are reached only if the service sent
                // MensagemRetorno.
                if (docRetorno.GetElementsByTagName("MensagemRetorno").Count > 0 || sSituacao.Equals("4"))
                {
                    if (sSituacao.Equals("4"))
                    {
                        retorno = StatusNFSe.Transmitida;
                        sMotivo = "Lote processado com Sucesso";
                    }
                    else if (sSituacao.Equals("2"))
                    {
                        retorno = StatusNFSe.Aguardando;
                        if (docRetorno.GetElementsByTagName("Mensagem").Count > 0)
                            sMotivo = docRetorno.GetElementsByTagName("Mensagem")[0].InnerText;
                        // For status "2" the correction text is appended directly after the
                        // message with no separator. The error branch below joins them with two
                        // spaces.
                        if (docRetorno.GetElementsByTagName("Correcao").Count > 0)
                            sMotivo += docRetorno.GetElementsByTagName("Correcao")[0].InnerText;
                    }
                    else
                    {
                        if (docRetorno.GetElementsByTagName("Mensagem").Count > 0)
                            sMotivo = docRetorno.GetElementsByTagName("Mensagem")[0].InnerText;

                        if (docRetorno.GetElementsByTagName("Correcao").Count > 0)
                            sMotivo = sMotivo + "  " + docRetorno.GetElementsByTagName("Correcao")[0].InnerText;

                        retorno = StatusNFSe.RetornoAtualizado;

                    }
                }

                // Motivo, Situacao and status are written together and saved, so a later run can
                // see the raw Situacao code as well as the mapped status.
                nfse.Motivo = sMotivo;
                nfse.Situacao = sSituacao;
                nfse.StatusNFSe = retorno;
                repNFSe.Salva(nfse);
            }

            return retorno;

        }

        /// <summary>
        /// Only provider identification and the stored protocol are sent. The certificate parameter
        /// is not used when building the body.
        /// </summary>
        private XmlDocument GerarXmlConsultaLote(GRS_NFSe nfse, X509Certificate2 certificado)
        {
            var envio = new ConsultarSituacaoLoteRpsEnvio();
            envio.Prestador = new tcIdentificacaoPrestador();
            envio.Prestador.Cnpj = nfse.Prest_Cnpj;
            envio.Prestador.InscricaoMunicipal = nfse.Prest_Im;
            envio.Protocolo = nfse.Numero_Protocolo;

            // Uses the serializer overload without an explicit encoding, unlike the other two
            // requests, which force ISO-8859-1.
            XmlDocument xmlEnvio = Serializacao.Serializar<ConsultarSituacaoLoteRpsEnvio>(envio, "http://www.portalfiscal.inf.br/nfe");

            return xmlEnvio;
        }
        #endregion

        #region ConsultarNFSe

        /// <summary>
        /// Looks up the note by its RPS number, series and type, and on success copies the NFS-e
        /// number and verification code back onto the note.
        /// </summary>
        public StatusNFSe ConsultarNFSe(GRS_NFSe nfse, X509Certificate2 certificado)
        {
            //Gerar XML do envio da consulta
            XmlDocument xmlEnvio = this.GerarXmlConsultaNFSe(nfse, certificado);

            string sSoapOperation = "consultarNfsePorRps";

            XmlDocument sXMLFinal = QuariMex.Util.SoapHelper.CriarEnvelope(xmlEnvio, sSoapOperation, (int)nfse.Prest_Cod_Ibge_Cidade);
            // A missing city code becomes 0 for the URL lookup only, because the envelope above
            // has already cast the value directly.
            int iCodigoMunicipio = nfse.Prest_Cod_Ibge_Cidade == null ? 0 : (int)nfse.Prest_Cod_Ibge_Cidade;
            Tipo_AmbienteNFe tipoAmbiente = nfse.Ambiente == 1 ? Tipo_AmbienteNFe.Producao : Tipo_AmbienteNFe.Homologacao;
            string sURL_ConsultaLoteNFSe = NFSe_WebServices.Retorna_URLConsultaNFSe(iCodigoMunicipio, tipoAmbiente);

            ProcessadorRegistros.SalvarXMLNFSe(sXMLFinal, nfse, Tipo_Prefixo_Arquivo_NFSe.con_);
            //Chamar WebServices SOAP
            var transmissao = new SelreNex.Dominio.Util.Transmissao();
            var sRetorno = transmissao.TransmitirNFSe(sXMLFinal, (X509Certificate2)certificado,
                sURL_ConsultaLoteNFSe, null, "text/xml; charset=utf-8");

            return ProcessarRetornoConsultaNFSe(sRetorno, nfse);

        }

        /// <summary>
        /// Numero_Rps.Value throws if the RPS number is null, so this query needs a note whose RPS
        /// has been numbered. Tipo is fixed at 1 for every request.
        /// </summary>
        public XmlDocument GerarXmlConsultaNFSe(GRS_NFSe nfse, X509Certificate2 certificado)
        {
            var envio = new ConsultarNfseRpsEnvio();
            envio.IdentificacaoRps = new tcIdentificacaoRps();
            envio.IdentificacaoRps.Numero = nfse.Numero_Rps.Value.ToString();
            envio.IdentificacaoRps.Serie = nfse.Serie_Rps;
            envio.IdentificacaoRps.Tipo = 1;
            envio.Prestador = new tcIdentificacaoPrestador();
            envio.Prestador.Cnpj = nfse.Prest_Cnpj;
            envio.Prestador.InscricaoMunicipal = nfse.Prest_Im;

            XmlDocument xmlEnvio = Serializacao.Serializar<ConsultarNfseRpsEnvio>(envio, System.Text.Encoding.GetEncoding("ISO-8859-1"), "http://www.abrasf.org.br/ABRASF/arquivos/nfse.xsd");

            return xmlEnvio;
        }

        /// <summary>
        /// Starts from RetornoAtualizado with a not-found motive and upgrades to Transmitida only
        /// when an Nfse element holds a positive number. Success requires the number to parse as an
        /// integer greater than zero.
        /// </summary>
        public StatusNFSe ProcessarRetornoConsultaNFSe(XmlDocument xmlRetorno, GRS_NFSe nfse)
        {
            StatusNFSe retorno = StatusNFSe.Aguardando;
            if (xmlRetorno.GetElementsByTagName("ns:return").Count > 0)
            {
                string sRetornoXML = xmlRetorno.GetElementsByTagName("ns:return")[0].InnerText;
                XmlDocument docRetorno = new XmlDocument();
                docRetorno.XmlResolver = null;
                docRetorno.LoadXml(sRetornoXML);
                ProcessadorRegistros.SalvarXMLNFSe(docRetorno, nfse, Tipo_Prefixo_Arquivo_NFSe.con_ret_);

                // Default outcome whenever an Nfse element is missing, so an empty or error-only
                // reply still updates the note instead of leaving it waiting.
                string sMotivo = "Nota não encontrada na base da prefeitura";
                retorno = StatusNFSe.RetornoAtualizado;


                if (docRetorno.GetElementsByTagName("Nfse").Count > 0)
                {
                    string sNumeroNota = string.Empty;
                    // Reads the first element named Numero anywhere in the reply, so document
                    // order decides which number is taken.
                    if (docRetorno.GetElementsByTagName("Numero").Count > 0)
                        sNumeroNota = docRetorno.GetElementsByTagName("Numero")[0].InnerText;

                    string sCodigoVerificacao = string.Empty;
                    if (docRetorno.GetElementsByTagName("CodigoVerificacao").Count > 0)
                        sCodigoVerificacao = docRetorno.GetElementsByTagName("CodigoVerificacao")[0].InnerText;

                    // The verification code is stored before the number check, so it is saved even
                    // when the note ends up not found.
                    nfse.Codigo_Verificao = sCodigoVerificacao;

                    int numOut = 0;
                    // TryParse leaves numOut at 0 for empty or non-numeric text. For example,
                    // Numero "abc" or "0" keeps RetornoAtualizado with the not-found motive.
                    int.TryParse(sNumeroNota, out numOut);
                    if (numOut > 0)
                    {
                        nfse.Numero_NFSe = numOut;
                        retorno = StatusNFSe.Transmitida;
                        sMotivo = "Nota processada";
                    }
                }

                nfse.StatusNFSe = retorno;
                nfse.Motivo = sMotivo;
                repNFSe.Salva(nfse);
            }

            return retorno;

        }
        #endregion

        #region ConsultaStatusNFSe

        /// <summary>
        /// Queries by NFS-e number, emission date and taker. It can detect cancellation, which the
        /// RPS query above cannot.
        /// </summary>
        public StatusNFSe ConsultaStatusNFSe(GRS_NFSe nfse, X509Certificate2 certificado)
        {
            //Gerar XML do envio da consulta
            XmlDocument xmlEnvio = this.GerarXmlConsultaStatusNFSe(nfse, certificado);

            XmlDocument sXMLFinal = QuariMex.Util.SoapHelper.CriarEnvelope(xmlEnvio, "consultarNfse", (int)nfse.Prest_Cod_Ibge_Cidade);
            ProcessadorRegistros.SalvarXMLNFSe(sXMLFinal, nfse, Tipo_Prefixo_Arquivo_NFSe.con_status_);
            var sURL_ConsultaLoteNFSe = NFSe_WebServices.Retorna_URLConsultaNFSe((int)nfse.Prest_Cod_Ibge_Cidade, nfse.Ambiente == 1 ? Tipo_AmbienteNFe.Producao : Tipo_AmbienteNFe.Homologacao);

            //Chamar WebServices SOAP
            var transmissao = new SelreNex.Dominio.Util.Transmissao();
            XmlDocument sRetorno = transmissao.TransmitirNFSe(sXMLFinal, (X509Certificate2)certificado,
                sURL_ConsultaLoteNFSe, null, "text/xml; charset=utf-8");

            return ProcessarRetornoConsultaStatusNFSe(sRetorno, nfse);

        }

        /// <summary>
        /// Start and end of the emission period are both set from the same timestamp. The cast
        /// throws if Data_Hora_Emissao is null, and Numero_NFSe.ToString() sends an empty string
        /// when the number is null.
        /// </summary>
        public XmlDocument GerarXmlConsultaStatusNFSe(GRS_NFSe nfse, X509Certificate2 certificado)
        {
            var envio = new ConsultarNfseEnvio();
            envio.NumeroNfse = nfse.Numero_NFSe.ToString();
            envio.Prestador = new tcIdentificacaoPrestador();
            envio.Prestador.Cnpj = nfse.Prest_Cnpj;
            envio.Prestador.InscricaoMunicipal = nfse.Prest_Im;
            envio.PeriodoEmissao = new ConsultarNfseEnvioPeriodoEmissao();
            envio.PeriodoEmissao.DataFinal = (DateTime)nfse.Data_Hora_Emissao;
            envio.PeriodoEmissao.DataInicial = (DateTime)nfse.Data_Hora_Emissao;
            envio.Tomador = new tcIdentificacaoTomador();
            envio.Tomador.InscricaoMunicipal = nfse.Tom_Im;

            // CNPJ takes priority over CPF. If both are empty, CpfCnpj is left null and only the
            // municipal registration identifies the taker.
            if (!string.IsNullOrEmpty(nfse.Tom_Cnpj))
            {
                envio.Tomador.CpfCnpj = new QuariMex.NFSe.Schemas.SchemaPassoFundo.tcCpfCnpj();
                envio.Tomador.CpfCnpj.ItemElementName = QuariMex.NFSe.Schemas.SchemaPassoFundo.ItemChoiceType.Cnpj;
                envio.Tomador.CpfCnpj.Item = ValidarCampo.ValidarString(nfse.Tom_Cnpj);
            }
            else if (!string.IsNullOrEmpty(nfse.Tom_Cpf))
            {
                envio.Tomador.CpfCnpj = new QuariMex.NFSe.Schemas.SchemaPassoFundo.tcCpfCnpj();
                envio.Tomador.CpfCnpj.ItemElementName = QuariMex.NFSe.Schemas.SchemaPassoFundo.ItemChoiceType.Cpf;
                envio.Tomador.CpfCnpj.Item = ValidarCampo.ValidarString(nfse.Tom_Cpf);
            }

            XmlDocument xmlEnvio = Serializacao.Serializar<ConsultarNfseEnvio>(envio, System.Text.Encoding.GetEncoding("ISO-8859-1"), "http://www.abrasf.org.br/ABRASF/arquivos/nfse.xsd");

            return xmlEnvio;
        }

        /// <summary>
        /// Later checks override earlier ones. Nfse gives Transmitida, NfseCancelamento overrides
        /// it with Cancelada, and any Mensagem overrides both with RetornoAtualizado and the
        /// message text. For example, a reply carrying both Nfse and Mensagem ends as
        /// RetornoAtualizado.
        /// </summary>
        private StatusNFSe ProcessarRetornoConsultaStatusNFSe(XmlDocument xmlRetorno, GRS_NFSe nfse)
        {
            StatusNFSe retorno = StatusNFSe.Aguardando;
            if (xmlRetorno.GetElementsByTagName("ns:return").Count > 0)
            {
                string sRetornoXML = xmlRetorno.GetElementsByTagName("ns:return")[0].InnerText;
                XmlDocument docRetorno = new XmlDocument();
                docRetorno.XmlResolver = null;
                docRetorno.LoadXml(sRetornoXML);
                ProcessadorRegistros.SalvarXMLNFSe(docRetorno, nfse, Tipo_Prefixo_Arquivo_NFSe.con_status_ret_);

                string sMotivo = string.Empty;
                if (docRetorno.GetElementsByTagName("Nfse").Count > 0)
                {
                    retorno = StatusNFSe.Transmitida;
                    sMotivo = "Nota processada";
                }

                if (docRetorno.GetElementsByTagName("NfseCancelamento").Count > 0)
                {
                    retorno = StatusNFSe.Cancelada;
                    sMotivo = "NFS-e cancelada";

                    DateTime data;
                    // If the cancellation timestamp does not parse, the note keeps its previous
                    // Data_Hora_Cancelamento while still being marked Cancelada.
                    if (DateTime.TryParse(docRetorno.GetElementsByTagName("DataHoraCancelamento")[0].InnerText, out data))
                    {
                        nfse.Data_Hora_Cancelamento = data;
                    }
                }

                if (docRetorno.GetElementsByTagName("Mensagem").Count > 0)
                {
                    retorno = StatusNFSe.RetornoAtualizado;
                    sMotivo = docRetorno.GetElementsByTagName("Mensagem")[0].InnerText;

                }

                // With none of the three elements present, the note is saved as Aguardando with an
                // empty motive.
                nfse.Motivo = sMotivo;
                nfse.StatusNFSe = retorno;
                repNFSe.Salva(nfse);
            }

            return retorno;

        }
        #endregion

        #region BaixarPDFNFSe

        /// <summary>
        /// Always throws for this city, so callers must not rely on a downloaded PDF here and use
        /// IprimirPDFNFSe to render one locally.
        /// </summary>
        public string BaixarPDFNFSe(GRS_NFSe nfse, X509Certificate2 certificado)
        {
            throw new NotImplementedException("Método não disponível para Passo Fundo");
        }
        #endregion

        #region IMPRESSÃO PDF LIVRE EMISSÃO
        /// <summary>
        /// Maps the two-digit operation code to its label, where the tens digit is the group and
        /// the units digit the item. For example, 64 gives the "[6.4]" text. Any code not listed
        /// returns an empty string, which then prints as a blank nature of operation.
        /// </summary>
        private string RetornaDescricaoNOP(int codigoNop)
        {
            string desc = string.Empty;

            switch (codigoNop)
            {
                case 51: desc = "[5.1] Imposto Devido em Passo Fundo, com obrigação de retenção na fonte";
                    break;
                case 52: desc = "[5.2] Imposto devido em Passo Fundo, sem obrigação de retenção na fonte";
                    break;
                case 53: desc = "[5.3] Imposto recolhido pelo Regime Único de Arrecadação (Simples Nacional)";
                    break;
                case 54: desc = "[5.4] Imposto devido a Passo Fundo, com obrigação de retenção na fonte, tributado de";
                    break;
                case 55: desc = "[5.5] Isento";
                    break;
                case 56: desc = "[5.6] Imune";
                    break;
                case 57: desc = "[5.7] Exigibilidade suspensa por decisão judicial";
                    break;
                case 58: desc = "[5.8] Imposto recolhido com valor fixo";
                    break;
                case 61: desc = "[6.1] Imposto devido em Passo Fundo, com obrigação de retenção na fonte";
                    break;
                case 62: desc = "[6.2] Imposto devido em Passo Fundo, sem obrigação de retenção na fonte";
                    break;
                case 63: desc = "[6.3] Imposto recolhido pelo Regime Único de Arrecadação (Simples Nacional)";
                    break;
                case 64: desc = "[6.4] Imposto devido fora de Passo Fundo";
                    break;
                case 65: desc = "[6.5] Isento";
                    break;
                case 66: desc = "[6.6] Imune";
                    break;
                case 67: desc = "[6.7] Exigibilidade suspensa por decisão judicial";
                    break;
                case 68: desc = "[6.8] Imposto recolhido com valor fixo";
                    break;
                case 71: desc = "[7.1] Imposto devido a Passo Fundo";
                    break;
                case 72: desc = "[7.2] Não tributável";
                    break;
            }

            return desc;
        }

        /// <summary>
        /// Decodes a base64 PDF and writes it to the same per-provider, per-month, per-key path as
        /// the MemoryStream overload below. Invalid base64 makes Convert.FromBase64String throw
        /// before anything is written.
        /// </summary>
        private string SalvarPDF_NFSe(string strPDF64btis, GRS_NFSe nfse)
        {
            string rootPatch = Assembly.GetExecutingAssembly().Location;
            rootPatch = Path.GetDirectoryName(rootPatch);

            // Builds the year-month folder name with a zero-padded month. An emission in month 3
            // gives the year followed by "-03".
            string dirAnoMes = string.Format("{0}-{1}", nfse.Data_Hora_Emissao.Value.Year,
                                           nfse.Data_Hora_Emissao.Value.Month.ToString().PadLeft(2, '0'));

            // The target folder is the assembly directory, then XML_NFSe, the provider CNPJ, the
            // year-month and the document key. This method does not create it, so it must already
            // exist or the FileStream constructor throws.
            string dirDestino = string.Format("{0}\\{1}\\{2}\\{3}\\{4}",
                rootPatch, "XML_NFSe", nfse.Prest_Cnpj, dirAnoMes, nfse.Chave_Documento_Fiscal);

            byte[] btPDF = Convert.FromBase64String(strPDF64btis);

            string destinoPDF = string.Format("{0}\\{1}.pdf", dirDestino, nfse.Chave_Documento_Fiscal);
            // Removing an existing file is required because FileMode.CreateNew throws when the
            // file is already there.
            if (File.Exists(destinoPDF))
            {
                File.Delete(destinoPDF);
            }

            FileStream file = new FileStream(destinoPDF, FileMode.CreateNew);
            BinaryWriter wr = new BinaryWriter(file);
            wr.Write(btPDF, 0, btPDF.Length);
            wr.Close();

            return destinoPDF;
        }

        /// <summary>
        /// Builds one view-model row from the note and its items, sums item values into the note
        /// totals, and renders it to a PDF file whose path is returned. Data_Hora_Emissao and
        /// Data_Hora_Emissa_Rps must be non-null because .Value is read directly.
        /// </summary>
        public string IprimirPDFNFSe(GRS_NFSe nfse)
        {
            var rpsPDF = new MV_RPS_PassoFundo();
            rpsPDF.DataHoraEmissaoNFSe = nfse.Data_Hora_Emissao.Value.ToString("dd/MM/yyyy") + " às " + nfse.Data_Hora_Emissao.Value.ToString("HH:mm:ss");
            // ToShortDateString follows the current thread culture, unlike the NFS-e emission line
            // above, which uses a fixed day/month/year pattern.
            rpsPDF.DataEmissaoRPS = nfse.Data_Hora_Emissa_Rps.Value.ToShortDateString();
            rpsPDF.NumeroNFSe = nfse.Numero_NFSe.ToString();
            rpsPDF.NumeroRPS = nfse.Numero_Rps.ToString();
            rpsPDF.NaturezaOperacao = RetornaDescricaoNOP(nfse.Codigo_NOP);
            rpsPDF.CodigoVerificacao = nfse.Codigo_Verificao;

            var itens = nfse.Itens;

            var municipio = nfse.Prest_Desc_Cidade;
            rpsPDF.MunicipioPrestacaoServico = municipio;
            rpsPDF.CNAE_Fiscal = nfse.Codigo_Cnae;
            rpsPDF.Prest_RazaoSocial = nfse.Prest_Nome;
            rpsPDF.Prest_Cnpj = Texto.FormatarCNPJ(nfse.Prest_Cnpj);
            rpsPDF.Prest_Telefone = string.Format("({0}) - {1}", nfse.Prest_Fone_Ddd, nfse.Prest_Fone_Numero);

            rpsPDF.Prest_Municipio = nfse.Prest_Desc_Cidade;
            rpsPDF.Prest_IM = nfse.Prest_Im;
            rpsPDF.Prest_Endereco = string.Format("{0}, {1} - {2}", nfse.Prest_Logradouro, nfse.Prest_Numero, nfse.Prest_Bairro);
            rpsPDF.Prest_Cep = Texto.FormatarCEP(nfse.Prest_Cep);
            rpsPDF.Prest_Email = nfse.Prest_Email;

            rpsPDF.Tom_RazaoSocial = nfse.Tom_Nome;
            rpsPDF.Tom_Municipio = nfse.Tom_Desc_Cidade;

            rpsPDF.Tom_IM = nfse.Tom_Im;
            rpsPDF.Tom_Telefone = string.Format("({0}) - {1}", nfse.Tom_Fone_Ddd, nfse.Tom_Fone_Numero);
            rpsPDF.Tom_Endereco = string.Format("{0}, {1} - {2}", nfse.Tom_Logradouro, nfse.Tom_Numero, nfse.Tom_Bairro);
            rpsPDF.Tom_Email = nfse.Tom_Email;
            // For display the CPF wins when both identifiers are filled, the reverse of the
            // priority used when building the status query.
            rpsPDF.Tom_CpfCnpj = !string.IsNullOrEmpty(nfse.Tom_Cpf) ? Texto.FormatarCPF(nfse.Tom_Cpf) : Texto.FormatarCNPJ(nfse.Tom_Cnpj);
            rpsPDF.Tom_Cep = Texto.FormatarCEP(nfse.Tom_Cep);

            decimal cofins = 0,
                csll = 0,
                descricoes = 0,
                inss = 0,
                ir = 0,
                pispasep = 0,
                valorIss = 0,
                valorIssRetidoFonte = 0,
                valorLiquido = 0,
                valorServicos = 0,
                valorBase = 0;

            string descricoesItensServico = string.Empty;
            var tributoMunicipal = "";
            

            // Because tributoMunicipal is empty, this line shows the first item's service code
            // followed by " - ". First throws when the note has no items.
            rpsPDF.ItemListaServico = itens.First().Cod_Servico_LC + " - " + (tributoMunicipal);

            // The rate shown is taken from the first item only, and .Value throws if that item has
            // no ISS percentage.
            rpsPDF.Aliquota = nfse.Itens[0].Perc_Iss.Value;

            foreach (var i in itens)
            {
                if (!string.IsNullOrEmpty(descricoesItensServico))
                    descricoesItensServico += " - ";

                descricoesItensServico += i.Desc_Servico;

                // Nullable item amounts are cast to decimal, so a null in any of these fields
                // throws during the loop.
                valorBase += (decimal)i.Valor_Bciss;

                ir += i.Valor_Retencao_Ir;
                inss += (decimal)i.Valor_Ret_Inss;
                csll += i.Valor_Retencao_Csll;
                pispasep += i.Valor_Retencao_Pispasep;
                cofins += i.Valor_Retencao_Cofins;
                valorIss += (decimal)i.Valor_Iss;
                valorIssRetidoFonte += i.Valor_Retencao_Iss;
                // Each item's total is rounded to two decimals before being summed. For example,
                // quantity 3 at 33.333 gives 99.999, which adds 100.00.
                valorServicos += Math.Round((decimal)i.Valor_Uni * (decimal)i.Qtd_Trib, 2);
                descricoes += (decimal)i.Valor_Desconto;

            }

            // The net value subtracts discounts, all federal retentions and the ISS withheld. For
            // example, 1000 in services, 50 discount, 6.50 PIS, 30 COFINS, 0 INSS, 15 IR, 10 CSLL
            // and 20 ISS withheld gives 868.50.
            valorLiquido = valorServicos - descricoes - pispasep - cofins - inss - ir - csll - valorIssRetidoFonte;

            
            rpsPDF.ValorConfis = cofins;
            rpsPDF.ValorCsll = csll;
            rpsPDF.ValorDescontos = descricoes;
            rpsPDF.ValorInss = inss;
            rpsPDF.ValorIr = ir;
            rpsPDF.ValorIss = valorIss;
            rpsPDF.ValorIssRetidoFonte = valorIssRetidoFonte;
            rpsPDF.ValorLiquidoNota = valorLiquido;
            rpsPDF.ValorPisPasep = pispasep;
            rpsPDF.DescricaoServico = descricoesItensServico;
            // The retentions total covers only the federal withholdings and leaves out the ISS
            // withheld. With the figures above it is 61.50.
            rpsPDF.ValorRetencoes = ir + inss + csll + pispasep + cofins;
            rpsPDF.ValorServicos = valorServicos;
            rpsPDF.BaseCalculo = valorBase;

            // The report binds to a collection, so the single row is wrapped in a list.
            var listaRps = new List<MV_RPS_PassoFundo>();
            listaRps.Add(rpsPDF);

            return GerarPDF(listaRps, nfse);
        }

        /// <summary>
        /// Loads the report definition embedded as a resource, binds the rows under the dataset
        /// name "dts_rps", renders to PDF bytes and hands them to the stream-based save. The data
        /// source name must match the dataset defined inside the report.
        /// </summary>
        private string GerarPDF(List<MV_RPS_PassoFundo> lista, GRS_NFSe nfse)
        {
            var rp = new Microsoft.Reporting.WinForms.ReportViewer();

            rp.Visible = true;
            var reportStream = new MemoryStream(Rec_RPS.RPS_PassoFundo);
            rp.LocalReport.LoadReportDefinition(reportStream);

            // Clearing first ensures only this list feeds the report, even though the viewer was
            // just created.
            rp.LocalReport.DataSources.Clear();
            rp.LocalReport.DataSources.Add(new ReportDataSource("dts_rps", lista));

            rp.LocalReport.Refresh();
            rp.RefreshReport();




            string mimeType;
            string encoding;
            string fileNameExtension;
            string[] streams;
            Warning[] warnings;

            // Local rendering to the "PDF" format returns the whole document as a byte array. The
            // out values are required by the signature and are not used afterwards.
            byte[] renderedBytes = rp.LocalReport.Render("PDF", null, out mimeType, out encoding, out fileNameExtension, out streams, out warnings);

            MemoryStream msRps = new MemoryStream(renderedBytes);

            // Passing a MemoryStream selects the stream overload of SalvarPDF_NFSe rather than the
            // base64 one.
            return SalvarPDF_NFSe(msRps, nfse);
        }

        /// <summary>
        /// Writes the rendered bytes to the same folder layout as the base64 variant, deleting any
        /// previous file first because CreateNew refuses to overwrite. The target folder must
        /// already exist.
        /// </summary>
        private string SalvarPDF_NFSe(MemoryStream msRps, GRS_NFSe nfse)
        {
            string rootPatch = Assembly.GetExecutingAssembly().Location;
            rootPatch = Path.GetDirectoryName(rootPatch);

            string dirAnoMes = string.Format("{0}-{1}", nfse.Data_Hora_Emissao.Value.Year,
                                           nfse.Data_Hora_Emissao.Value.Month.ToString().PadLeft(2, '0'));

            string dirDestino = string.Format("{0}\\{1}\\{2}\\{3}\\{4}",
                rootPatch, "XML_NFSe", nfse.Prest_Cnpj, dirAnoMes, nfse.Chave_Documento_Fiscal);

            string destinoPDF = string.Format("{0}\\{1}.pdf", dirDestino, nfse.Chave_Documento_Fiscal);
            if (File.Exists(destinoPDF))
                File.Delete(destinoPDF);

            // ToArray copies the whole stream content regardless of its current position, so the
            // stream does not need rewinding.
            byte[] renderedBytes = msRps.ToArray();
            var file = new System.IO.FileStream(destinoPDF, System.IO.FileMode.CreateNew, System.IO.FileAccess.ReadWrite);
            file.Write(renderedBytes, 0, renderedBytes.Length);
            file.Close();

            return destinoPDF;
        }
        #endregion

    }
}
