/*
 * Queries the national distribution service for documents addressed to a CNPJ, starting after a
 * given NSU, and turns the response into NFeDestinada records. ConsultarNFeDestinada drives the
 * flow: GerarXml serializes the request, CriarEnvelope copies it into the SOAP template,
 * Transmissao sends it, and ProcessarRetorno reads the status, the NSU counters and each
 * gzip-compressed docZip. The caller gets the highest NSU returned and a continuation flag through
 * out parameters. It can therefore loop, passing ultimoNsuRetorno back as ultNsu, until
 * indicadorContinuacao is false. On every call both the envelope and the response are handed to
 * ProcessadorRegistros.SalvarXML under fixed names.
 */
using SelreNex.Dominio.BO;
using SelreNex.Dominio.Util;
using QuariMex.Schemas.DFe.NFeDistDFe;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml;

namespace QuariMex.BO
{
    public class ConsultaNFeDestinada
    {
        /// <summary>
        /// Returns one NFeDestinada per resNFe or nfeProc document found in the response. The list
        /// is empty when there is no docZip, and motivo then carries the status text.
        /// </summary>
        public List<NFeDestinada> ConsultarNFeDestinada(string cnpj, X509Certificate2 certificado, string url, long ultNsu, short ambiente, out long ultimoNsuRetorno, out bool indicadorContinuacao, out string motivo)
        {
            // These resets are overwritten by ProcessarRetorno, which assigns all three out values
            // itself.
            motivo = string.Empty;
            ultimoNsuRetorno = 0;
            indicadorContinuacao = false;

            XmlDocument xmlEnvio = GerarXml(cnpj, ultNsu, ambiente);
            XmlDocument envelopeSOAP = CriarEnvelope(xmlEnvio);
            // The envelope is passed to SalvarXML before transmission, so it is stored even if the
            // send throws; the response is stored the same way right after.
            ProcessadorRegistros.SalvarXML(envelopeSOAP, "env_destinada.xml");

            Transmissao transmissao = new Transmissao();
            XmlDocument xmlRetorno = transmissao.TransmitirNFE4(envelopeSOAP, certificado, url, 43, "", 0);
            ProcessadorRegistros.SalvarXML(xmlRetorno, "ret_destinada.xml");
            return ProcessarRetorno(xmlRetorno, out ultimoNsuRetorno, out indicadorContinuacao, out motivo);
        }

        /// <summary>
        /// Builds a version 1.01 distDFeInt request identified by CNPJ, with a distNSU item that
        /// asks for the documents after ultNsu.
        /// </summary>
        private XmlDocument GerarXml(string cnpj, long ultNsu, short ambiente)
        {
            distDFeInt consulta = new distDFeInt();
            consulta.versao = TVerDistDFe.Item101;
            // ambiente is mapped onto TAmb by member name, so a value with no matching "Item"
            // member makes Enum.Parse throw ArgumentException.
            var item = string.Format("Item{0}", ambiente);
            consulta.tpAmb = (TAmb)Enum.Parse(typeof(TAmb), item);
            consulta.ItemElementName = ItemChoiceType.CNPJ;
            consulta.Item = cnpj;

            distDFeIntDistNSU nsu = new distDFeIntDistNSU();
            consulta.Item1 = nsu;
            // ultNSU is sent left-padded with zeros to 15 characters, so 123 becomes
            // "000000000000123".
            nsu.ultNSU = ultNsu.ToString().PadLeft(15, '0');

            XmlDocument xml = Serializacao.Serializar(consulta, "http://www.portalfiscal.inf.br/nfe");
            return xml;
        }

        /// <summary>
        /// Loads the SOAP_DFe template and fills its first nfeDadosMsg element with the request. A
        /// template without that element is returned without the request.
        /// </summary>
        private XmlDocument CriarEnvelope(XmlDocument xml)
        {
            XmlDocument soapDoc = new XmlDocument();
            soapDoc.LoadXml(SOAP_Envelopes.SOAP_DFe);
            if (soapDoc.GetElementsByTagName("nfeDadosMsg").Count > 0)
            {
                XmlNode nodeSoap = soapDoc.GetElementsByTagName("nfeDadosMsg")[0];
                // Removes the request's first child, which must be the XML declaration and not the
                // root, or InnerXml would be empty; this also changes the caller's document.
                xml.RemoveChild(xml.FirstChild);
                nodeSoap.InnerXml = xml.InnerXml;
            }
            return soapDoc;
        }

        //Eventos: http://www.nfe.fazenda.gov.br/portal/exibirArquivo.aspx?conteudo=OaTo4vCZ0g0=
        //Local XML: http://www.nfe.fazenda.gov.br/portal/exibirArquivo.aspx?conteudo=/KkDkxSf+VQ=
        private List<NFeDestinada> ProcessarRetorno(XmlDocument xmlRetorno, out long ultimoNsuRetorno, out bool indicadorContinuacao, out string motivo)
        {
            // Reads the first cStat, xMotivo, ultNSU and maxNSU anywhere in the response. Missing
            // elements leave empty text or zero, and unparsable NSU text also yields zero, because
            // TryParse sets its out value to 0 on failure.
            indicadorContinuacao = false;
            var cStat = string.Empty;
            if (xmlRetorno.GetElementsByTagName("cStat").Count > 0)
                cStat = xmlRetorno.GetElementsByTagName("cStat")[0].InnerText;
            var xMotivo = string.Empty;
            if (xmlRetorno.GetElementsByTagName("xMotivo").Count > 0)
                xMotivo = xmlRetorno.GetElementsByTagName("xMotivo")[0].InnerText;

            ultimoNsuRetorno = 0;
            if (xmlRetorno.GetElementsByTagName("ultNSU").Count > 0)
                long.TryParse(xmlRetorno.GetElementsByTagName("ultNSU")[0].InnerText, out ultimoNsuRetorno);

            long maxNsu = 0;
            if (xmlRetorno.GetElementsByTagName("maxNSU").Count > 0)
                long.TryParse(xmlRetorno.GetElementsByTagName("maxNSU")[0].InnerText, out maxNsu);

            // More documents remain when maxNSU exceeds the returned ultNSU: ultNSU 950 with
            // maxNSU 1000 sets the flag, while equal values or a missing maxNSU leave it false.
            if (maxNsu > ultimoNsuRetorno)
                indicadorContinuacao = true;

            // motivo defaults to "cStat - xMotivo". 137 and 656 replace it with fixed messages,
            // and 656 also resets ultimoNsuRetorno to 0 after the continuation flag was already
            // computed from the original value.
            motivo = string.Format("{0} - {1}", cStat, xMotivo);
            if (cStat.Equals("137"))
                motivo = cStat + " - Não foram localizados documentos no ambiente nacional da SEFAZ. Por orientação da SEFAZ, aguarde 1 hora para uma nova consulta";
            if (cStat.Equals("656"))
            {
                motivo = cStat + " - Consumo indevido do Web Service da SEFAZ. Tente novamente em 1 hora";
                ultimoNsuRetorno = 0;
            }

            var result = new List<NFeDestinada>();
            if (xmlRetorno.GetElementsByTagName("docZip").Count > 0)
            {
                // Whenever a docZip is present, motivo is cleared whatever cStat said.
                motivo = string.Empty;

                XmlNodeList lista = xmlRetorno.GetElementsByTagName("docZip");
                foreach (XmlNode item in lista)
                {
                    var nsu = 0;
                    // The NSU attribute must exist and is parsed as int, so "000000000000123"
                    // gives 123, while non-numeric text or a value beyond int range gives 0.
                    int.TryParse(item.Attributes["NSU"].Value, out nsu);

                    // Each docZip holds base64 text of a gzip stream, which is fully decompressed
                    // into memory and read as UTF-8 XML. Invalid base64 throws FormatException,
                    // and data that is not gzip throws InvalidDataException, ending the whole
                    // call.
                    byte[] gzBuffer = Convert.FromBase64String(item.InnerText);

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
                                // Only decompressed documents containing resNFe or nfeProc produce
                                // a record; any other document is skipped without a message.
                                if (xmlResultado.GetElementsByTagName("resNFe").Count > 0)
                                {
                                    XmlNode resNFe = xmlResultado.GetElementsByTagName("resNFe")[0];

                                    NFeDestinada nfeDest = new NFeDestinada();
                                    nfeDest.Nsu_NFe = nsu;
                                    // CNPJ and CPF are optional. The remaining resNFe children are
                                    // read without a null check, so each must be present or a
                                    // NullReferenceException ends the call.
                                    if (resNFe["CNPJ"] != null)
                                        nfeDest.Cnpj_Emitente = resNFe["CNPJ"].InnerText;
                                    if (resNFe["CPF"] != null)
                                        nfeDest.Cpf_Emitente = resNFe["CPF"].InnerText;
                                    nfeDest.Chave_NFe = resNFe["chNFe"].InnerText;
                                    nfeDest.Nome_Emitente = resNFe["xNome"].InnerText;
                                    nfeDest.Ie_Emitente = resNFe["IE"].InnerText;
                                    short tpNf = 0;
                                    short.TryParse(resNFe["tpNF"].InnerText, out tpNf);
                                    nfeDest.Tipo_Operacao_NFe = tpNf;
                                    var strValor = resNFe["vNF"].InnerText;
                                    decimal valor =  new decimal() ;
                                    // vNF is parsed with the invariant culture, so "1234.56" gives
                                    // 1234.56; on failure the value is 0.
                                    decimal.TryParse(strValor, NumberStyles.Number, CultureInfo.InvariantCulture, out valor);
                                    nfeDest.Valor_Total_NFe = valor;
                                    nfeDest.Digest_Value_NFe = resNFe["digVal"].InnerText;
                                    DateTime dtEmi = DateTime.Today;
                                    // On a parse failure TryParse sets dtEmi to DateTime.MinValue,
                                    // overwriting the DateTime.Today start value.
                                    DateTime.TryParse(resNFe["dhEmi"].InnerText, out dtEmi);
                                    nfeDest.Data_Emissao_NFe = dtEmi;
                                    short cSitNFe = 0;
                                    short.TryParse(resNFe["cSitNFe"].InnerText, out cSitNFe);
                                    nfeDest.Situacao_NFe = cSitNFe;
                                    // cSitConf is optional; when it is absent,
                                    // Situacao_Confirmacao keeps its default of 0.
                                    if (resNFe["cSitConf"] != null)
                                    {
                                        short cSitConf = 0;
                                        short.TryParse(resNFe["cSitConf"].InnerText, out cSitConf);
                                        nfeDest.Situacao_Confirmacao = cSitConf;
                                    }
                                    result.Add(nfeDest);
                                }
                                else if (xmlResultado.GetElementsByTagName("nfeProc").Count > 0)
                                {
                                    XmlElement nfeProc = (XmlElement)xmlResultado.GetElementsByTagName("nfeProc")[0];

                                    NFeDestinada nfeDest = new NFeDestinada();
                                    nfeDest.Nsu_NFe = nsu;
                                    // emit, ide, ICMSTot, infProt and infNFe are the first
                                    // descendants of each name inside nfeProc. Only digVal is read
                                    // null-conditionally; the other children are required.
                                    XmlNode emit = nfeProc.GetElementsByTagName("emit")[0];
                                    XmlNode ide = nfeProc.GetElementsByTagName("ide")[0];
                                    XmlNode total = nfeProc.GetElementsByTagName("ICMSTot")[0];
                                    XmlNode prot = nfeProc.GetElementsByTagName("infProt")[0];
                                    XmlNode infNfe = nfeProc.GetElementsByTagName("infNFe")[0];
                                    // The key is the infNFe Id attribute with every "NFe" removed,
                                    // so "NFe" followed by 44 digits becomes the 44 digits.
                                    var chNFe = infNfe.Attributes["Id"].InnerText.Replace("NFe","");
                                    if (emit["CNPJ"] != null)
                                        nfeDest.Cnpj_Emitente = emit["CNPJ"].InnerText;
                                    if (emit["CPF"] != null)
                                        nfeDest.Cpf_Emitente = emit["CPF"].InnerText;
                                    nfeDest.Chave_NFe = chNFe;
                                    nfeDest.Nome_Emitente = emit["xNome"].InnerText;
                                    nfeDest.Ie_Emitente = emit["IE"].InnerText;
                                    short tpNf = 0;
                                    short.TryParse(ide["tpNF"].InnerText, out tpNf);
                                    nfeDest.Tipo_Operacao_NFe = tpNf;
                                    var strValor = total["vNF"].InnerText;
                                    decimal valor = new decimal();
                                    decimal.TryParse(strValor, NumberStyles.Number, CultureInfo.InvariantCulture, out valor);
                                    nfeDest.Valor_Total_NFe = valor;
                                    nfeDest.Digest_Value_NFe = prot["digVal"]?.InnerText; // protNFe.infProt.digVal
                                    DateTime dtEmi = DateTime.Today;
                                    DateTime.TryParse(ide["dhEmi"].InnerText, out dtEmi);
                                    nfeDest.Data_Emissao_NFe = dtEmi;
                                    nfeDest.Situacao_NFe = 1; //Autorizada
                                    result.Add(nfeDest);
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }
    }
}
