using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Xml;
using QuariMex;
using SelreNex.Dominio.Util;
using Xunit;

namespace Testes.QuariMex
{
    public class TransmissaoTestes
    {
        [Fact]
        public void Envelope_vai_por_POST_ao_endereco_da_configuracao_com_o_caminho_da_URL_e_a_resposta_volta_como_XML()
        {
            var porta = new TcpListener(IPAddress.Loopback, 0);
            porta.Start();
            int numero = ((IPEndPoint)porta.LocalEndpoint).Port;
            porta.Stop();
            var servidor = new HttpListener();
            servidor.Prefixes.Add("http://127.0.0.1:" + numero + "/");
            servidor.Start();
            string recebido = null, caminho = null, metodo = null, tipo = null;
            var atendimento = Task.Run(() =>
            {
                var ctx = servidor.GetContext();
                metodo = ctx.Request.HttpMethod; caminho = ctx.Request.Url.AbsolutePath; tipo = ctx.Request.ContentType;
                recebido = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                var resposta = System.Text.Encoding.UTF8.GetBytes("<retConsStatServ xmlns=\"http://www.portalfiscal.inf.br/nfe\"><cStat>107</cStat></retConsStatServ>");
                ctx.Response.ContentType = "application/soap+xml; charset=utf-8";
                ctx.Response.OutputStream.Write(resposta, 0, resposta.Length);
                ctx.Response.Close();
            });

            Environment.SetEnvironmentVariable(Transmissao.CHAVE_URL_BASE, "http://127.0.0.1:" + numero);
            try
            {
                var envelope = new XmlDocument();
                envelope.LoadXml(SOAP_Envelopes.SOAP_Request_ConsultaServico4);
                var retorno = new Transmissao().TransmitirNFE4(envelope, null, "https://nfe.sefazrs.rs.gov.br/ws/NfeStatusServico/NfeStatusServico4.asmx", 43, "", 0);

                Assert.True(atendimento.Wait(10000));
                Assert.Equal("POST", metodo);
                Assert.Equal("/ws/NfeStatusServico/NfeStatusServico4.asmx", caminho);
                Assert.StartsWith("application/soap+xml", tipo);
                Assert.Contains("nfeDadosMsg", recebido);
                Assert.Equal("107", retorno.GetElementsByTagName("cStat")[0].InnerText);
            }
            finally
            {
                Environment.SetEnvironmentVariable(Transmissao.CHAVE_URL_BASE, null);
                servidor.Stop();
            }
        }
    }
}
