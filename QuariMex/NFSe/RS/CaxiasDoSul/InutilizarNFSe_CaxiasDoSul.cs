/*
 * Builds a signed solicitacaoInutilizacao request that lists NFSe numbers with their series, wraps
 * it in a SOAP envelope, posts it to the service URL chosen by IBGE city code and environment, and
 * reads the reply. InutilizarNFSe works from one stored GRS_NFSe: it saves the sent and received
 * XML and writes protocol, situation, status and reason back through the repository.
 * InutilizarFaixaNFSe takes a CNPJ, a series and a list of numbers, and returns a status plus a
 * text message without saving anything. In both paths the reply's payload is the XML text inside
 * the first "return" element, parsed as its own document.
 */
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml;
using SelreNex.Dominio.Enumerados;
using SelreNex.Dominio.Util;
using Lansazo.Framework.Repositorio;
using QuariMex.Entidades.NFSe;
using QuariMex.NFSe.SchemasCaxiasDoSul;
using QuariMex.Util;
using SelreNex.Dominio.BO;

namespace QuariMex.NFSe.RS.CaxiasDoSul
{
    public class InutilizarNFSe_CaxiasDoSul : IInutilizaNFSe
    {
        /// <summary>
        /// Created once per instance. Only the single-NFSe path uses it, to save the record after a
        /// reply is read.
        /// </summary>
        IRepositorio<GRS_NFSe> repNFSe = RepositorioFactory<GRS_NFSe>.CriarRepositorio();

        public StatusNFSe InutilizarNFSe(GRS_NFSe nfse, X509Certificate2 certificado)
        {
            var xml = GerarXmlInutilizacao(nfse, certificado);

            // Prest_Cod_Ibge_Cidade must have a value, because .Value throws
            // InvalidOperationException when it is null.
            XmlDocument xmlEnvio = SoapHelper.CriarEnvelope(xml, "inutilizacao", nfse.Prest_Cod_Ibge_Cidade.Value);
            // The city's IBGE code, not a state code, is what selects the service URL below.
            int codUF = nfse.Prest_Cod_Ibge_Cidade ?? 0;
            // Any Ambiente value other than Producao's integer, including unknown ones, selects
            // Homologacao.
            Tipo_AmbienteNFe ambiente = nfse.Ambiente == (int)(Tipo_AmbienteNFe.Producao) ? Tipo_AmbienteNFe.Producao : Tipo_AmbienteNFe.Homologacao;

            string urlEnvioLoteNFe = NFSe_WebServices.Retorna_URLEnvioLoteNFSe(codUF, ambiente);

            // The envelope is saved with the inut_ prefix before transmission, so the request is
            // kept even if the call throws.
            ProcessadorRegistros.SalvarXMLNFSe(xmlEnvio, nfse, Tipo_Prefixo_Arquivo_NFSe.inut_);

            var transmissao = new Transmissao();
            XmlDocument xmlRetorno = transmissao.TransmitirNFSe(xmlEnvio, certificado, urlEnvioLoteNFe, null, "application/soap+xml; charset=utf-8");

            return ProcessarRetornoInutilizacaoNFSe(xmlRetorno, nfse);
        }

        /// <summary>
        /// Builds a request with a single entry holding the NFSe's number and series.
        /// numeroSolicitacao comes from Id_Grs_Nfse, and the date and time come from the local
        /// clock. After serialization in the portalfiscal nfe namespace, the document is signed on
        /// solicitacaoInutilizacao. The signature node is appended as the last child of the first
        /// such element; if no such element exists, the indexer yields null and the document is
        /// returned unsigned.
        /// </summary>
        public XmlDocument GerarXmlInutilizacao(GRS_NFSe nfse, X509Certificate2 certificado)
        {
            var solicitacaoInutilizacao = new solicitacaoInutilizacao();
            solicitacaoInutilizacao.cnpjContribuinte = nfse.Prest_Cnpj;
            solicitacaoInutilizacao.dataSolicitacao = System.DateTime.Now;
            // The time is sent separately as 24-hour hours and minutes, for example 14:05.
            solicitacaoInutilizacao.horaSolicitacao = System.DateTime.Now.ToString("HH:mm");

            IList<inutilizar> lstnumerosInutilizados = new List<inutilizar>();

            var inutilizar1 = new inutilizar();
            // The entry is added before its fields are set; the list holds the same object, so the
            // values assigned next still appear in the array.
            lstnumerosInutilizados.Add(inutilizar1);
            inutilizar1.numero = nfse.Numero_NFSe.ToString();
            inutilizar1.serie = nfse.Serie_Documento;

            solicitacaoInutilizacao.numerosInutilizados = lstnumerosInutilizados.ToArray();

            solicitacaoInutilizacao.numeroSolicitacao = nfse.Id_Grs_Nfse.ToString();
            XmlDocument doc = Serializacao.Serializar(solicitacaoInutilizacao, "http://www.portalfiscal.inf.br/nfe");

            string tagAssinatura = "solicitacaoInutilizacao";
            var xmlDFeAssinada = AssinarXML.AssinarXmlNFSe(doc, tagAssinatura, certificado);

            XmlNode n = doc.GetElementsByTagName(tagAssinatura)[0];
            if (n != null)
            {
                n.AppendChild(xmlDFeAssinada);
            }

            return doc;
        }

        /// <summary>
        /// If the reply has no return element, this returns Aguardando and leaves nfse untouched.
        /// Otherwise the inner text is loaded as XML (LoadXml throws on malformed text) and saved
        /// with the inut_ret_ prefix before the status is derived.
        /// </summary>
        public StatusNFSe ProcessarRetornoInutilizacaoNFSe(XmlDocument xmlRetorno, GRS_NFSe nfse)
        {
            StatusNFSe statusNFSe = StatusNFSe.Aguardando;

            if (xmlRetorno.GetElementsByTagName("return").Count > 0)
            {
                string innerText = xmlRetorno.GetElementsByTagName("return")[0].InnerText;
                var doc = new XmlDocument();
                doc.LoadXml(innerText);
                ProcessadorRegistros.SalvarXMLNFSe(doc, nfse, Tipo_Prefixo_Arquivo_NFSe.inut_ret_);

                string situacao = string.Empty;
                if (doc.GetElementsByTagName("sit").Count > 0)
                    situacao = doc.GetElementsByTagName("sit")[0].InnerText;

                string protNFSe = string.Empty;
                if (doc.GetElementsByTagName("nProt").Count > 0)
                    protNFSe = doc.GetElementsByTagName("nProt")[0].InnerText;

                statusNFSe = StatusNFSe.Inutilizada;

                string mensagem = string.Empty;

                // A sit of "100" keeps Inutilizada. Any other value, including the empty string
                // when sit is missing, gives RetornoAtualizado, with mot as the reason or mensagem
                // when mot is empty.
                if (!situacao.Equals("100"))
                {
                    if (doc.GetElementsByTagName("mot").Count > 0)
                        mensagem = doc.GetElementsByTagName("mot")[0].InnerText;

                    if (string.IsNullOrEmpty(mensagem))
                        if (doc.GetElementsByTagName("mensagem").Count > 0)
                            mensagem = doc.GetElementsByTagName("mensagem")[0].InnerText;

                    statusNFSe = StatusNFSe.RetornoAtualizado;
                }

                // An inutilizado element anywhere overrides the sit check: the status becomes
                // Inutilizada and the reason is replaced with the fixed text. For example, a sit
                // other than 100 plus an inutilizado element ends as Inutilizada.
                if (doc.GetElementsByTagName("inutilizado").Count > 0)
                {
                    statusNFSe = StatusNFSe.Inutilizada;
                    mensagem = string.Format("NFSe {0} inutlizada", nfse.Numero_NFSe);
                }

                // Protocol and situation are written even when empty, which clears earlier values.
                // Motivo keeps its previous value when no message was found.
                nfse.Numero_Protocolo = protNFSe;
                nfse.Situacao = situacao;
                nfse.StatusNFSe = statusNFSe;
                if (!string.IsNullOrEmpty(mensagem))
                    nfse.Motivo = mensagem;
                repNFSe.Salva(nfse);
            }
            return statusNFSe;
        }

        /// <summary>
        /// Runs the same pipeline with caller-supplied values. Neither envelope nor reply is
        /// written to file and no record is updated; the readable outcome is returned through
        /// motivo.
        /// </summary>
        public StatusNFSe InutilizarFaixaNFSe(string cnpj, string serieDocumento, IList<int> numeracao, int idSolicitacao, int codIBGE, Tipo_AmbienteNFe ambiente, X509Certificate2 certificado, out string motivo)
        {
            var xml = GerarXmlFaixaInutilizacao(cnpj, serieDocumento, numeracao, idSolicitacao, certificado);

            XmlDocument xmlEnvio = SoapHelper.CriarEnvelope(xml, "inutilizacao", codIBGE);
            string urlEnvioLoteNFe = NFSe_WebServices.Retorna_URLEnvioLoteNFSe(codIBGE, ambiente);

            var transmissao = new Transmissao();
            XmlDocument xmlRetorno = transmissao.TransmitirNFSe(xmlEnvio, certificado, urlEnvioLoteNFe, null, "application/soap+xml; charset=utf-8");

            return ProcessarRetornoFaixaInutilizacaoNFSe(xmlRetorno, out motivo);
        }

        public XmlDocument GerarXmlFaixaInutilizacao(string cnpj, string serieDocumento, IList<int> numeracao, int idSolicitacao
            , X509Certificate2 certificado)
        {
            var solicitacaoInutilizacao = new solicitacaoInutilizacao();
            // Special characters are stripped from the CNPJ here, whereas the single-NFSe path
            // sends Prest_Cnpj as stored.
            solicitacaoInutilizacao.cnpjContribuinte = ValidarCampo.RemoverCaracteresEspeciais(cnpj);
            solicitacaoInutilizacao.dataSolicitacao = System.DateTime.Now;
            solicitacaoInutilizacao.horaSolicitacao = System.DateTime.Now.ToString("HH:mm");

            IList<inutilizar> lstnumerosInutilizados = new List<inutilizar>();

            // Creates one entry per number, all with the same series. Duplicates are sent as
            // given, and an empty list yields an empty numerosInutilizados array.
            foreach (int num in numeracao)
            {
                var inutilizar1 = new inutilizar();
                inutilizar1.numero = num.ToString();
                inutilizar1.serie = serieDocumento;
                lstnumerosInutilizados.Add(inutilizar1);
            }

            solicitacaoInutilizacao.numerosInutilizados = lstnumerosInutilizados.ToArray();

            solicitacaoInutilizacao.numeroSolicitacao = idSolicitacao.ToString();

            XmlDocument doc = Serializacao.Serializar(solicitacaoInutilizacao, "http://www.portalfiscal.inf.br/nfe");

            string tagAssinatura = "solicitacaoInutilizacao";
            var xmlDFeAssinada = AssinarXML.AssinarXmlNFSe(doc, tagAssinatura, certificado);

            XmlNode n = doc.GetElementsByTagName(tagAssinatura)[0];
            if (n != null)
            {
                n.AppendChild(xmlDFeAssinada);
            }

            return doc;
        }

        /// <summary>
        /// With no return element, motivo stays empty and the status is Aguardando. Otherwise every
        /// mensagem text is collected, followed by a fixed line pointing to the city portal. When
        /// protocolosInutilizacao exists, one line per inutilizado element is added after that.
        /// </summary>
        public StatusNFSe ProcessarRetornoFaixaInutilizacaoNFSe(XmlDocument xmlRetorno,out string motivo)
        {
            StatusNFSe statusNFSe = StatusNFSe.Aguardando;
            motivo = string.Empty;
            if (xmlRetorno.GetElementsByTagName("return").Count > 0)
            {
                string innerText = xmlRetorno.GetElementsByTagName("return")[0].InnerText;
                var doc = new XmlDocument();
                doc.LoadXml(innerText);

                var msgRetorno = new StringBuilder();

                if (doc.GetElementsByTagName("mensagem").Count > 0)
                {
                    foreach (XmlNode mensagem in doc.GetElementsByTagName("mensagem"))
                    {
                        msgRetorno.AppendLine(mensagem.InnerText);
                    }
                    msgRetorno.AppendLine("Em caso de dúvidas verifique a informação no portal da prefeitura");
                }

                if (doc.GetElementsByTagName("protocolosInutilizacao").Count > 0)
                {
                    foreach (XmlNode numInutilizado in doc.GetElementsByTagName("inutilizado"))
                    {
                        // Each inutilizado element must carry numero and serie attributes; if
                        // either is missing, .Value throws NullReferenceException.
                        string num = numInutilizado.Attributes["numero"].Value;
                        string ser = numInutilizado.Attributes["serie"].Value;
                        string linhaMsg = string.Format("Numero [{0}], série [{1}] inutlizada. Protocolo: [{2}]", num, ser, numInutilizado.InnerText);
                        msgRetorno.AppendLine(linhaMsg);
                    }
                }
                
                // The status is RetornoAtualizado only when messages exist and
                // protocolosInutilizacao does not; otherwise it is Inutilizada, even for a reply
                // with neither. For example, two mensagem elements plus protocolosInutilizacao
                // give Inutilizada, and motivo lists both messages, the portal line and the
                // protocol lines.
                statusNFSe = doc.GetElementsByTagName("mensagem").Count > 0 && doc.GetElementsByTagName("protocolosInutilizacao").Count == 0
                    ? StatusNFSe.RetornoAtualizado
                    : StatusNFSe.Inutilizada;
                motivo = msgRetorno.ToString();
            }

            return statusNFSe;
        }
    }
}
