/*
 * Downloads the full XML of one NF-e by access key from the distribution service.
 * EfetuarDonwnloadNFe builds a consChNFe request with GerarXml and wraps it in the SOAP_DFe
 * template with CriarEnvelope. It then sends the envelope through Transmissao, and
 * ProcessarRetorno decompresses the first docZip of the response. The result is the decompressed
 * document when it contains nfeProc; otherwise it is null, with the reason in motivo.
 */
using SelreNex.Dominio.Util;
using QuariMex.Schemas.DFe.NFeDistDFe;
using System;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml;

namespace QuariMex.BO
{
    public class DonwloadNFe
    {
        //Manual Integração: Item 6.5.a Download.pdf
        public XmlDocument EfetuarDonwnloadNFe(X509Certificate2 certificado, short ambiente, string cnpj, string chave, string url, out string motivo)
        {
            XmlDocument consultaNfeDest = GerarXml(certificado, ambiente, cnpj, chave);
            XmlDocument envelopeSOAP = CriarEnvelope(consultaNfeDest);

            Transmissao transmissao = new Transmissao();
            XmlDocument xmlRetorno = transmissao.TransmitirNFE4(envelopeSOAP, certificado, url, 91, "", 0);
            return ProcessarRetorno(xmlRetorno, out motivo);
        }

        /// <summary>
        /// Only the first docZip is used; any further ones are ignored.
        /// </summary>
        public XmlDocument ProcessarRetorno(XmlDocument xmlRetorno, out string motivo)
        {
            motivo = string.Empty;
            var cStat = string.Empty;
            if (xmlRetorno.GetElementsByTagName("cStat").Count > 0)
                cStat = xmlRetorno.GetElementsByTagName("cStat")[0].InnerText;
            
            var xMotivo = string.Empty;
            if (xmlRetorno.GetElementsByTagName("xMotivo").Count > 0)
                xMotivo = xmlRetorno.GetElementsByTagName("xMotivo")[0].InnerText;

            // For 137 a hint is appended to xMotivo on a new line. It only reaches motivo when the
            // response has no docZip.
            if (cStat == "137")
                xMotivo += string.Format("{0}O XML ainda não está disponível para download na SEFAZ. Por favor tente novamente em alguns minutos...", Environment.NewLine);

            if (xmlRetorno.GetElementsByTagName("docZip").Count > 0)
            {
                XmlNode docZip = xmlRetorno.GetElementsByTagName("docZip")[0];
                byte[] gzBuffer = Convert.FromBase64String(docZip.InnerText);

                //metodo para descompactar em GZIP: https://stackoverflow.com/questions/6833084/using-gzipstream-to-decompress-a-string-in-c-sharp
                //Documentação sobre Gzip: https://docs.microsoft.com/en-us/dotnet/api/system.io.compression.gzipstream?view=netframework-4.5
                using (var memoryCompressedStream = new MemoryStream(gzBuffer))
                {
                    using (var gZipStream = new GZipStream(memoryCompressedStream, CompressionMode.Decompress))
                    {
                        using (var memoryDecompressedStream = new MemoryStream())
                        {
                            gZipStream.CopyTo(memoryDecompressedStream);

                            String decompressResult = Encoding.UTF8.GetString(memoryDecompressedStream.ToArray());
                            XmlDocument xmlResultado = new XmlDocument();
                            xmlResultado.LoadXml(decompressResult);
                            // The XmlNodeList indexer returns null for an index past its end, so a
                            // document without nfeProc reaches the null branch instead of
                            // throwing.
                            XmlNode nfeProc = xmlResultado.GetElementsByTagName("nfeProc")[0];
                            if (nfeProc == null)
                            {
                                motivo = "Xml de distribuição não está disponível para donwload";
                                return null;
                            }
                            // The whole decompressed document is returned, not just nfeProc, and
                            // motivo stays empty.
                            return xmlResultado;
                        }
                    }
                }
            }

            // Reached only when the response has no docZip, giving for example "137 - " followed
            // by xMotivo and the appended hint.
            motivo = string.Format("{0} - {1}", cStat, xMotivo);
            return null;
        }

        private XmlDocument GerarXml(X509Certificate2 certificado, short ambiente, string cnpj, string chave)
        {
            distDFeInt consulta = new distDFeInt();
            consulta.versao = TVerDistDFe.Item101;
            var item = string.Format("Item{0}", ambiente);
            consulta.tpAmb = (TAmb)Enum.Parse(typeof(TAmb), item);
            consulta.ItemElementName = ItemChoiceType.CNPJ;
            consulta.Item = cnpj;

            // Same request shape as the NSU query, but with a consChNFe item carrying the access
            // key instead of distNSU.
            distDFeIntConsChNFe consChNFe = new distDFeIntConsChNFe();
            consChNFe.chNFe = chave;
            consulta.Item1 = consChNFe;
            XmlDocument xml = Serializacao.Serializar(consulta, "http://www.portalfiscal.inf.br/nfe");
            return xml;
        }

        private XmlDocument CriarEnvelope(XmlDocument xml)
        {
            XmlDocument soapDoc = new XmlDocument();
            soapDoc.LoadXml(SOAP_Envelopes.SOAP_DFe);
            if (soapDoc.GetElementsByTagName("nfeDadosMsg").Count > 0)
            {
                XmlNode nodeSoap = soapDoc.GetElementsByTagName("nfeDadosMsg")[0];
                // Removes the request's first child, which must be the XML declaration, before
                // copying the remaining markup into nfeDadosMsg; the caller's document is
                // modified.
                xml.RemoveChild(xml.FirstChild);
                nodeSoap.InnerXml = xml.InnerXml;
            }
            return soapDoc;
        }
    }
}
