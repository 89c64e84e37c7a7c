// Stand-in do Integrador Fiscal da SEFAZ do Ceará (o programa que atende o MF-e e a NFC-e do CE por arquivos).
// Lê cada pedido gravado na pasta Input e grava na pasta Output a resposta com o mesmo Identificador:
// - componente "MF-e": o método vai, com os parâmetros do pedido, à função de mesmo nome do SAT simulado
//   (libsat.so de stubs/sat, o mesmo equipamento que os wrappers DLL_Sat* usam no processo);
// - componente "NFCE" (NfeRecepcaoEvento, NfeInutilizacao): o envelope SOAP do parâmetro "dados" é enviado ao
//   stand-in da SEFAZ (chave QuariMex.UrlBaseWebServices do appSettings ou variável de ambiente de mesmo nome)
//   e a resposta dele volta no retorno.
// Sobe no próprio processo: new IntegradorLocal.ServidorIntegrador(pasta).
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace IntegradorLocal
{
    public class ServidorIntegrador : IDisposable
    {
        public const string CHAVE_URL_SEFAZ = "QuariMex.UrlBaseWebServices";

        private readonly string _entrada, _saida;
        private volatile bool _ativo = true;

        public ServidorIntegrador(string pasta)
        {
            _entrada = Path.Combine(pasta, "Input");
            _saida = Path.Combine(pasta, "Output");
            Directory.CreateDirectory(_entrada);
            Directory.CreateDirectory(_saida);
            new Thread(Atender) { IsBackground = true }.Start();
        }

        private void Atender()
        {
            while (_ativo)
            {
                foreach (string arquivo in Directory.GetFiles(_entrada, "*.xml"))
                {
                    XDocument pedido;
                    try { pedido = XDocument.Load(arquivo); }
                    catch (Exception) { continue; } // ainda sendo gravado
                    File.Delete(arquivo);
                    Responder(pedido, Path.GetFileName(arquivo));
                }
                Thread.Sleep(50);
            }
        }

        private void Responder(XDocument pedido, string nome)
        {
            var componente = pedido.Root.Element("Componente");
            var metodo = componente?.Element("Metodo");
            var parametros = (metodo?.Element("Parametros")?.Elements("Parametro") ?? Enumerable.Empty<XElement>())
                .ToDictionary(p => (string)p.Element("Nome"), p => (string)p.Element("Valor"));
            string nomeMetodo = (string)metodo?.Attribute("Nome"), codigo = "AP", mensagem = "Arquivo processado", retorno = null;
            try
            {
                switch ((string)componente?.Attribute("Nome"))
                {
                    case "MF-e": retorno = ChamarSat(nomeMetodo, parametros); break;
                    case "NFCE": retorno = EnviarSefaz(nomeMetodo, parametros["dados"]); break;
                    default: throw new InvalidOperationException("Componente desconhecido");
                }
            }
            catch (Exception ex)
            {
                codigo = "EP";
                mensagem = "Erro no processamento: " + ex.Message;
            }

            var resposta = new XElement("Integrador", pedido.Root.Element("Identificador"),
                new XElement("IntegradorResposta", new XElement("Codigo", codigo), new XElement("Valor", mensagem)),
                retorno == null ? null : new XElement("Resposta", new XElement("retorno", retorno)));
            string temporario = Path.Combine(_saida, nome + ".tmp");
            resposta.Save(temporario);
            File.Move(temporario, Path.Combine(_saida, nome));
        }

        /// <summary>Chama a função do SAT simulado de mesmo nome, com os parâmetros pelo nome.</summary>
        private static string ChamarSat(string metodo, Dictionary<string, string> parametros)
        {
            var funcao = typeof(Sat).GetMethod(metodo);
            if (funcao == null)
                throw new InvalidOperationException("Método desconhecido: " + metodo);
            object[] argumentos = funcao.GetParameters()
                .Select(p => p.ParameterType == typeof(int) ? (object)int.Parse(parametros[p.Name]) : parametros[p.Name]).ToArray();
            return Marshal.PtrToStringAnsi((IntPtr)funcao.Invoke(null, argumentos));
        }

        /// <summary>Envia o envelope SOAP ao stand-in da SEFAZ e devolve a resposta.</summary>
        private static string EnviarSefaz(string metodo, string envelope)
        {
            string url = ConfigurationManager.AppSettings[CHAVE_URL_SEFAZ];
            if (string.IsNullOrEmpty(url))
                url = Environment.GetEnvironmentVariable(CHAVE_URL_SEFAZ);
            if (string.IsNullOrEmpty(url))
                throw new InvalidOperationException("Endereço da SEFAZ não configurado (" + CHAVE_URL_SEFAZ + ")");
            using (var cliente = new WebClient { Encoding = Encoding.UTF8 })
            {
                cliente.Headers[HttpRequestHeader.ContentType] = "application/soap+xml; charset=utf-8";
                return cliente.UploadString(url.TrimEnd('/') + "/" + metodo, envelope);
            }
        }

        public void Dispose()
        {
            _ativo = false;
        }

        /// <summary>As funções do SAT simulado, com os nomes dos parâmetros que o MF-e envia.</summary>
        private static class Sat
        {
            [DllImport("libsat.so")] public static extern IntPtr AtivarSAT(int numeroSessao, int subComando, string codigoDeAtivacao, string cnpj, int cUF);
            [DllImport("libsat.so")] public static extern IntPtr ComunicarCertificadoICPBRASIL(int numeroSessao, string codigoDeAtivacao, string certificado);
            [DllImport("libsat.so")] public static extern IntPtr EnviarDadosVenda(int numeroSessao, string codigoDeAtivacao, string dadosVenda);
            [DllImport("libsat.so")] public static extern IntPtr CancelarUltimaVenda(int numeroSessao, string codigoDeAtivacao, string chave, string dadosVenda);
            [DllImport("libsat.so")] public static extern IntPtr ConsultarSAT(int numeroSessao);
            [DllImport("libsat.so")] public static extern IntPtr TesteFimAFim(int numeroSessao, string codigoDeAtivacao, string dadosVenda);
            [DllImport("libsat.so")] public static extern IntPtr ConsultarStatusOperacional(int numeroSessao, string codigoDeAtivacao);
            [DllImport("libsat.so")] public static extern IntPtr ConsultarNumeroSessao(int numeroSessao, string codigoDeAtivacao, int conNumeroSessao);
            [DllImport("libsat.so")] public static extern IntPtr ConfigurarInterfaceDeRede(int numeroSessao, string codigoDeAtivacao, string dadosConfiguracao);
            [DllImport("libsat.so")] public static extern IntPtr AssociarAssinatura(int numeroSessao, string codigoDeAtivacao, string CNPJDesenv, string assinaturaCNPJs);
            [DllImport("libsat.so")] public static extern IntPtr AtualizarSoftwareSAT(int numeroSessao, string codigoDeAtivacao);
            [DllImport("libsat.so")] public static extern IntPtr ExtrairLogs(int numeroSessao, string codigoDeAtivacao);
            [DllImport("libsat.so")] public static extern IntPtr BloquearSAT(int numeroSessao, string codigoDeAtivacao);
            [DllImport("libsat.so")] public static extern IntPtr DesbloquearSAT(int numeroSessao, string codigoDeAtivacao);
            [DllImport("libsat.so")] public static extern IntPtr TrocarCodigoDeAtivacao(int numeroSessao, string codigoDeAtivacao, int opcao, string novoCodigo, string confNovoCodigo);
        }
    }
}
