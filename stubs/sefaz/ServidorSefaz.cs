// Stand-in dos web services da SEFAZ para NF-e/NFC-e 4.00 (NFeAutorizacao4, NFeRetAutorizacao4,
// NFeStatusServico4, NFeConsultaProtocolo4, NFeRecepcaoEvento4, NFeInutilizacao4) e da distribuição
// DF-e do Ambiente Nacional (NFeDistribuicaoDFe), servido em http://127.0.0.1:<porta livre>.
// Recebe o envelope SOAP, entrega o conteúdo de nfeDadosMsg à BaseSefaz e devolve o retorno dela
// num envelope SOAP 1.2. O serviço é escolhido pelo elemento raiz da mensagem, não pelo caminho da URL.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

namespace SefazLocal
{
    public class ServidorSefaz : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly BaseSefaz _base = new BaseSefaz();
        private readonly ServicosAdicionais _adicionais = new ServicosAdicionais(); // MDF-e e NFS-e municipais

        public int Porta { get; private set; }

        /// <summary>Esquema, host e porta que substituem os da URL da SEFAZ.</summary>
        public string Endereco { get { return "http://127.0.0.1:" + Porta; } }

        /// <summary>false: a consulta de status responde 108 e os demais serviços respondem HTTP 503.</summary>
        public bool EmOperacao { get { return _base.EmOperacao; } set { _base.EmOperacao = value; } }

        public ServidorSefaz()
        {
            var tcp = new TcpListener(IPAddress.Loopback, 0);
            tcp.Start();
            Porta = ((IPEndPoint)tcp.LocalEndpoint).Port;
            tcp.Stop();

            // This serves plain HTTP on loopback and asks for no client certificate. The real
            // SEFAZ web services are reached only over HTTPS with mutual TLS, where the caller
            // presents its ICP-Brasil certificate.
            _listener.Prefixes.Add(Endereco + "/");
            _listener.Start();
            new Thread(Atender) { IsBackground = true }.Start();
        }

        private void Atender()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext contexto;
                try { contexto = _listener.GetContext(); }
                catch (Exception) { return; }

                try { Responder(contexto); }
                catch (Exception ex)
                {
                    try { Enviar(contexto.Response, 500, Falha(ex.Message)); } catch (Exception) { }
                }
            }
        }

        private void Responder(HttpListenerContext contexto)
        {
            if (contexto.Request.HttpMethod != "POST")
            {
                Enviar(contexto.Response, 405, Falha("Use POST"));
                return;
            }

            string corpo;
            using (var leitor = new StreamReader(contexto.Request.InputStream, Encoding.UTF8))
                corpo = leitor.ReadToEnd();

            var envelope = new XmlDocument { PreserveWhitespace = true };
            try { envelope.LoadXml(corpo); }
            catch (XmlException ex)
            {
                Enviar(contexto.Response, 500, Falha("XML mal formado: " + ex.Message));
                return;
            }

            if (_adicionais.Atender(envelope, contexto.Response))
                return;

            var dados = envelope.SelectSingleNode("//*[local-name()='nfeDadosMsg']/*") as XmlElement;
            if (dados == null)
            {
                Enviar(contexto.Response, 500, Falha("Elemento nfeDadosMsg ausente ou vazio"));
                return;
            }

            if (!EmOperacao && dados.LocalName != "consStatServ")
            {
                Enviar(contexto.Response, 503, Falha("Servico paralisado"));
                return;
            }

            XElement retorno = _base.Processar(dados);
            if (retorno == null)
            {
                Enviar(contexto.Response, 500, Falha("Mensagem nao reconhecida: " + dados.LocalName));
                return;
            }

            string ret = retorno.ToString(SaveOptions.DisableFormatting);
            string corpoSoap = dados.LocalName == "distDFeInt"
                ? "<nfeDistDFeInteresseResponse xmlns=\"http://www.portalfiscal.inf.br/nfe/wsdl/NFeDistribuicaoDFe\"><nfeDistDFeInteresseResult>"
                  + ret + "</nfeDistDFeInteresseResult></nfeDistDFeInteresseResponse>"
                : "<nfeResultMsg xmlns=\"http://www.portalfiscal.inf.br/nfe/wsdl/" + Servico(dados.LocalName) + "\">" + ret + "</nfeResultMsg>";
            Enviar(contexto.Response, 200, corpoSoap);
        }

        private static string Servico(string raiz)
        {
            switch (raiz)
            {
                case "enviNFe": return "NFeAutorizacao4";
                case "consReciNFe": return "NFeRetAutorizacao4";
                case "consStatServ": return "NFeStatusServico4";
                case "consSitNFe": return "NFeConsultaProtocolo4";
                case "envEvento": return "NFeRecepcaoEvento4";
                default: return "NFeInutilizacao4";
            }
        }

        private static string Falha(string motivo)
        {
            return "<soap:Fault><soap:Code><soap:Value>soap:Sender</soap:Value></soap:Code><soap:Reason><soap:Text xml:lang=\"pt-BR\">"
                   + SecurityElement.Escape(motivo) + "</soap:Text></soap:Reason></soap:Fault>";
        }

        private static void Enviar(HttpListenerResponse resposta, int status, string corpoSoap)
        {
            string xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://www.w3.org/2003/05/soap-envelope\"><soap:Body>"
                         + corpoSoap + "</soap:Body></soap:Envelope>";
            byte[] bytes = Encoding.UTF8.GetBytes(xml);
            resposta.StatusCode = status;
            resposta.ContentType = "application/soap+xml; charset=utf-8";
            resposta.ContentLength64 = bytes.Length;
            resposta.OutputStream.Write(bytes, 0, bytes.Length);
            resposta.Close();
        }

        public void Dispose()
        {
            if (_listener.IsListening)
                _listener.Stop();
            _listener.Close();
        }
    }
}
