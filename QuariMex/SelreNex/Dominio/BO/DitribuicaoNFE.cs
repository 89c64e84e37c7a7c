using System;
using System.IO;
using System.Xml;
using NHibernate;
using SelreNex.Dominio.Entidades;
using SelreNex.Dominio.Enumerados;

namespace SelreNex.Dominio.BO
{
    /// <summary>
    /// Monta o XML de distribuição (nfeProc: a NF-e assinada e o protocolo de autorização) de uma nota autorizada,
    /// grava o arquivo (prefixo dist_) e guarda o caminho em XML_Distribuicao.
    /// </summary>
    public class DitribuicaoNFE
    {
        private const string NS_NFE = "http://www.portalfiscal.inf.br/nfe";

        private ISession Session { get; set; }

        public DitribuicaoNFE(ISession session)
        {
            Session = session;
        }

        /// <summary>
        /// xmlProtocolo: o protNFe da autorização; vazio = procurado nos retornos gravados da nota
        /// (consulta do recibo/situação e retorno do envio).
        /// </summary>
        public void ProcessarDocumentoParaDistribuicao(NFe nfe, string xmlProtocolo)
        {
            // The signed NFe is read from the saved send file by access key. A missing file or no
            // match throws before anything is written.
            XmlElement nfeAssinada = LocalizarElemento(nfe.XML_Envio, "NFe", nfe.Ide_ChaveAcessoNFe);
            if (nfeAssinada == null)
                throw new Exception("O XML de envio da NF-e não foi localizado: " + nfe.XML_Envio);

            XmlElement protNFe;
            if (!string.IsNullOrEmpty(xmlProtocolo))
            {
                var doc = new XmlDocument();
                doc.LoadXml(xmlProtocolo);
                protNFe = doc.DocumentElement;
            }
            else
            {
                // The status-query return is tried first and the send return only as a fallback,
                // so when both hold a protocol the one from the query wins.
                protNFe = LocalizarElemento(nfe.XML_ConsultaSituacao_Ret, "protNFe", nfe.Ide_ChaveAcessoNFe)
                          ?? LocalizarElemento(nfe.XML_Envio_Ret, "protNFe", nfe.Ide_ChaveAcessoNFe);
            }
            if (protNFe == null)
                throw new Exception("O protocolo de autorização da NF-e não foi localizado: " + nfe.Ide_ChaveAcessoNFe);

            var nfeProc = new XmlDocument();
            nfeProc.AppendChild(nfeProc.CreateXmlDeclaration("1.0", "UTF-8", null));
            XmlElement raiz = nfeProc.CreateElement("nfeProc", NS_NFE);
            raiz.SetAttribute("versao", "4.00");
            nfeProc.AppendChild(raiz);
            // NFe goes in before protNFe. Both are deep-imported, so the source documents stay
            // untouched.
            raiz.AppendChild(nfeProc.ImportNode(nfeAssinada, true));
            raiz.AppendChild(nfeProc.ImportNode(protNFe, true));

            nfe.XML_Distribuicao = ProcessadorRegistros.SalvarXML(nfeProc, nfe, Tipo_Prefixo_Arquivo_NFE.dist_);
            Session.SaveOrUpdate(nfe);
        }

        /// <summary>
        /// Primeiro elemento com o nome dado, no arquivo, que se refere à chave (chNFe ou Id do infNFe).
        /// </summary>
        private static XmlElement LocalizarElemento(string arquivo, string nome, string chave)
        {
            if (string.IsNullOrEmpty(arquivo) || !File.Exists(arquivo))
                return null;

            var doc = new XmlDocument();
            doc.Load(arquivo);
            // The match is a substring test on the inner XML, so the first element that mentions
            // the key anywhere wins. An empty key takes the first element found.
            foreach (XmlElement elemento in doc.GetElementsByTagName(nome))
                if (string.IsNullOrEmpty(chave) || elemento.InnerXml.Contains(chave))
                    return elemento;
            return null;
        }
    }
}
