/*
 * Implements the SAT commands by exchanging files instead of calling a DLL. Each public method
 * passes Executar a command name, the field layout expected in the reply, and its arguments as
 * name/value pairs. Executar calls Chamar, which serializes a request, moves it into Input, and
 * polls Output until a reply with the same identifier arrives or 30 seconds pass. Executar then
 * splits the reply on '|' and copies the pieces into SATRetorno properties by name. The NFC-e
 * methods reuse Chamar with another component and parse the reply as XML; every call blocks its
 * thread for the whole wait.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using QuariMex.BO.SAT.SatFacede;
using SelreNex.Dominio.Entidades;
using FileLog = LorbeDex.FileLogPelvotia;

namespace QuariMex.BO.SAT
{
    /// <summary>
    /// MF-e (Ceará) pelo Integrador Fiscal: cada chamada vira um arquivo Integrador (Configuracao/Model.cs) gravado na
    /// pasta Input do Integrador; a resposta, com o mesmo Identificador, é lida da pasta Output.
    /// A pasta do Integrador vem da chave "QuariMex.PastaIntegrador" do appSettings ou da variável de ambiente
    /// de mesmo nome (padrão C:\Integrador).
    /// O retorno do MF-e tem os mesmos campos separados por '|' do SAT.
    /// </summary>
    public class Mfe : ISat
    {
        /// <summary>
        /// The same name is looked up in appSettings first and, only if that is empty, as an
        /// environment variable.
        /// </summary>
        public const string CHAVE_PASTA_INTEGRADOR = "QuariMex.PastaIntegrador";
        /// <summary>
        /// Chamar polls every 100 ms, so this deadline allows roughly 300 scans of the Output
        /// folder.
        /// </summary>
        private const int TEMPO_ESPERA_MS = 30000;

        /// <summary>
        /// Position i of the split reply is written to the property named here at index i, so the
        /// order must match the reply. Each name must be a settable string property of SATRetorno;
        /// otherwise GetProperty returns null, SetValue throws, and the call ends in a
        /// SATHelperException.
        /// </summary>
        private static readonly string[] CamposBasicos = { "NumeroSessao", "EEEEE", "Mensagem", "Cod", "MensagemSefaz" };
        /// <summary>
        /// Sale and cancellation replies carry CCCC as the third field, which shifts Mensagem and
        /// everything after it one place compared with CamposBasicos.
        /// </summary>
        private static readonly string[] CamposVenda = { "NumeroSessao", "EEEEE", "CCCC", "Mensagem", "Cod", "MensagemSefaz",
            "Arquivo_CF_e_SAT_base64", "TimeStamp", "ChaveConsulta", "ValorTotalCFe", "CPFCNPJ", "AssinaturaQRCODE" };

        public SATRetorno AtivarSAT(int numeroSessao, TipoSubComando tipoSubComando, string codigoDeAtivacao, string cnpj, int cUF)
        {
            // The reply layout gains a trailing CSR field, and the enum is sent as its numeric
            // value.
            return Executar("AtivarSAT", numeroSessao, CamposBasicos.Concat(new[] { "CSR" }).ToArray(),
                "subComando", ((int)tipoSubComando).ToString(), "codigoDeAtivacao", codigoDeAtivacao, "cnpj", cnpj, "cUF", cUF.ToString());
        }

        public SATRetorno ComunicarCertificadoICPBRASIL(int numeroSessao, string codigoDeAtivacao, string certificado)
        {
            return Executar("ComunicarCertificadoICPBRASIL", numeroSessao, CamposBasicos, "codigoDeAtivacao", codigoDeAtivacao, "certificado", certificado);
        }

        public SATRetorno EnviarDadosVenda(int numeroSessao, string codigoDeAtivacao, string dadosVenda, int idNfe)
        {
            return Executar("EnviarDadosVenda", numeroSessao, CamposVenda, "codigoDeAtivacao", codigoDeAtivacao, "dadosVenda", dadosVenda);
        }

        public SATRetorno CancelarUltimaVenda(int numeroSessao, string codigoDeAtivacao, string chave, string dadosVenda)
        {
            return Executar("CancelarUltimaVenda", numeroSessao, CamposVenda, "codigoDeAtivacao", codigoDeAtivacao, "chave", chave, "dadosVenda", dadosVenda);
        }

        public SATRetorno ConsultarSAT(int numeroSessao)
        {
            return Executar("ConsultarSAT", numeroSessao, CamposBasicos);
        }

        public SATRetorno TesteFimAFim(int numeroSessao, string codigoDeAtivacao, string dadosVenda)
        {
            // Same start as CamposVenda, but NumeroDocFiscal comes before ChaveConsulta and the
            // layout ends there.
            return Executar("TesteFimAFim", numeroSessao, new[] { "NumeroSessao", "EEEEE", "CCCC", "Mensagem", "Cod", "MensagemSefaz",
                "Arquivo_CF_e_SAT_base64", "TimeStamp", "NumeroDocFiscal", "ChaveConsulta" }, "codigoDeAtivacao", codigoDeAtivacao, "dadosVenda", dadosVenda);
        }

        public SATRetorno ConsultarStatusOperacional(int numeroSessao, string codigoDeAtivacao, string dadosVenda)
        {
            // A sixth field, ConteudoRetorno, is read after the basic five.
            return Executar("ConsultarStatusOperacional", numeroSessao, CamposBasicos.Concat(new[] { "ConteudoRetorno" }).ToArray(), "codigoDeAtivacao", codigoDeAtivacao);
        }

        public SATRetorno ConsultarNumeroSessao(int numeroSessao, string codigoDeAtivacao, int conNumeroSessao)
        {
            return Executar("ConsultarNumeroSessao", numeroSessao, CamposBasicos, "codigoDeAtivacao", codigoDeAtivacao, "conNumeroSessao", conNumeroSessao.ToString());
        }

        public SATRetorno ConfigurarInterfaceDeRede(int numeroSessao, string codigoDeAtivacao, string dadosConfiguracao)
        {
            return Executar("ConfigurarInterfaceDeRede", numeroSessao, CamposBasicos, "codigoDeAtivacao", codigoDeAtivacao, "dadosConfiguracao", dadosConfiguracao);
        }

        public SATRetorno AssociarAssinatura(int numeroSessao, string codigoDeAtivacao, string CNPJDesenv, string assinaturaCNPJs)
        {
            // This layout is the first six names of CamposVenda, including CCCC, not
            // CamposBasicos.
            return Executar("AssociarAssinatura", numeroSessao, new[] { "NumeroSessao", "EEEEE", "CCCC", "Mensagem", "Cod", "MensagemSefaz" },
                "codigoDeAtivacao", codigoDeAtivacao, "CNPJDesenv", CNPJDesenv, "assinaturaCNPJs", assinaturaCNPJs);
        }

        public SATRetorno AtualizarSoftwareSAT(int numeroSessao, string codigoDeAtivacao)
        {
            return Executar("AtualizarSoftwareSAT", numeroSessao, CamposBasicos, "codigoDeAtivacao", codigoDeAtivacao);
        }

        public SATRetorno ExtrairLogs(int numeroSessao, string codigoDeAtivacao)
        {
            // The sixth reply field is stored in Arquivo_CF_e_SAT_base64.
            return Executar("ExtrairLogs", numeroSessao, CamposBasicos.Concat(new[] { "Arquivo_CF_e_SAT_base64" }).ToArray(), "codigoDeAtivacao", codigoDeAtivacao);
        }

        public SATRetorno BloquearSAT(int numeroSessao, string codigoDeAtivacao)
        {
            return Executar("BloquearSAT", numeroSessao, CamposBasicos, "codigoDeAtivacao", codigoDeAtivacao);
        }

        public SATRetorno DesbloquearSAT(int numeroSessao, string codigoDeAtivacao)
        {
            return Executar("DesbloquearSAT", numeroSessao, CamposBasicos, "codigoDeAtivacao", codigoDeAtivacao);
        }

        public SATRetorno TrocarCodigoDeAtivacao(int numeroSessao, string codigoDeAtivacao, int opcao, string novoCodigo, string confNovoCodigo)
        {
            return Executar("TrocarCodigoDeAtivacao", numeroSessao, CamposBasicos, "codigoDeAtivacao", codigoDeAtivacao,
                "opcao", opcao.ToString(), "novoCodigo", novoCodigo, "confNovoCodigo", confNovoCodigo);
        }

        /// <summary>
        /// Inutilização de NFC-e do Ceará: o envelope vai pelo Integrador (componente NFCE), que devolve o XML da SEFAZ
        /// </summary>
        public XmlDocument InutilizarNfceIntegrador(XmlDocument envelope, NFe nfe)
        {
            return EnviarNfce("NfeInutilizacao", envelope);
        }

        /// <summary>
        /// Evento de cancelamento de NFC-e do Ceará pelo Integrador (componente NFCE)
        /// </summary>
        public XmlDocument CancelarNfceIntegrador(XmlDocument envelope, NFe nfe)
        {
            return EnviarNfce("NfeRecepcaoEvento", envelope);
        }

        private XmlDocument EnviarNfce(string metodo, XmlDocument envelope)
        {
            var xml = new XmlDocument();
            // NFC-e requests have no session number, so a random value from 0 to 999998 serves as
            // both identifier and file-name suffix. LoadXml throws XmlException on a non-XML
            // reply, and nothing here catches it.
            xml.LoadXml(Chamar("NFCE", metodo, new Random().Next(999999), "dados", envelope.OuterXml));
            return xml;
        }

        private SATRetorno Executar(string metodo, int numeroSessao, string[] campos, params string[] parametros)
        {
            try
            {
                // Example: with CamposBasicos, the reply "12|x|y" sets NumeroSessao="12",
                // EEEEE="x" and Mensagem="y", and leaves Cod and MensagemSefaz unset.
                string[] dados = Chamar("MF-e", metodo, numeroSessao, parametros).Split('|');
                var retorno = new SATRetorno();
                // A reply with no '|' is kept whole in MensagemSefaz. The loop below then does
                // nothing, because it needs at least two pieces.
                if (dados.Length == 1)
                    retorno.MensagemSefaz = dados[0];
                // The loop stops at the shorter of layout and reply: extra pieces are dropped, and
                // missing ones leave properties at their defaults.
                for (int i = 0; dados.Length > 1 && i < campos.Length && i < dados.Length; i++)
                    typeof(SATRetorno).GetProperty(campos[i]).SetValue(retorno, dados[i]);
                return retorno;
            }
            catch (Exception ex)
            {
                // Any failure, including Chamar's timeout and Integrador errors, is logged and
                // rethrown as SATHelperException with the original as the inner exception.
                string msg = "Erro no método " + metodo;
                FileLog.GravarLog(ex, msg);
                throw new SATHelperException(msg, ex);
            }
        }

        /// <summary>
        /// Grava o pedido na pasta Input do Integrador e espera a resposta de mesmo Identificador na pasta Output
        /// </summary>
        private string Chamar(string componente, string metodo, int numeroSessao, params string[] parametros)
        {
            // Folder lookup order is appSettings, then environment, then the fixed default; a
            // value made only of spaces still counts as set.
            string pasta = ConfigurationManager.AppSettings[CHAVE_PASTA_INTEGRADOR];
            if (string.IsNullOrEmpty(pasta))
                pasta = Environment.GetEnvironmentVariable(CHAVE_PASTA_INTEGRADOR);
            if (string.IsNullOrEmpty(pasta))
                pasta = @"C:\Integrador";
            string entrada = Path.Combine(pasta, "Input"), saida = Path.Combine(pasta, "Output");
            // CreateDirectory is a no-op when the folder exists, so this only matters on first
            // use.
            Directory.CreateDirectory(entrada);
            Directory.CreateDirectory(saida);

            // The session number doubles as Identificador, which is the only thing used below to
            // match the reply.
            var pedido = new Integrador
            {
                Identificador = new Identificador { Valor = numeroSessao.ToString() },
                Componente = new Componente { Nome = componente, Metodo = new Metodo { Nome = metodo, Parametros = new Parametros() } }
            };
            // numeroSessao always goes first, ahead of the caller's pairs.
            pedido.Componente.Metodo.Parametros.Parametro.Add(new Parametro { Nome = "numeroSessao", Valor = numeroSessao.ToString() });
            // The array is read as name,value pairs. An odd trailing element is skipped; for
            // example, length 5 yields pairs (0,1) and (2,3).
            for (int i = 0; i + 1 < parametros.Length; i += 2)
                pedido.Componente.Metodo.Parametros.Parametro.Add(new Parametro { Nome = parametros[i], Valor = parametros[i + 1] });

            // For example, EnviarDadosVenda with session 42 gives EnviarDadosVenda-42.xml. If that
            // name is still present in Input, File.Move throws IOException.
            string nome = string.Format("{0}-{1}.xml", metodo, numeroSessao);
            // The request is written to a .tmp file outside Input and then moved in, so Input only
            // ever holds complete files.
            string temporario = Path.Combine(pasta, nome + ".tmp");
            // An empty prefix/namespace pair stops XmlSerializer from adding the xsi and xsd
            // declarations to the root.
            var semNamespace = new XmlSerializerNamespaces();
            semNamespace.Add("", "");
            using (var arquivo = File.Create(temporario))
                new XmlSerializer(typeof(Integrador)).Serialize(arquivo, pedido, semNamespace);
            File.Move(temporario, Path.Combine(entrada, nome));

            var leitor = new XmlSerializer(typeof(Integrador_Retorno_Reposta_Fiscal));
            // The deadline uses local DateTime.Now, so a clock change during the wait shortens or
            // lengthens it.
            DateTime limite = DateTime.Now.AddMilliseconds(TEMPO_ESPERA_MS);
            while (DateTime.Now < limite)
            {
                // Every pass rescans all XML files in Output; replies belonging to other
                // identifiers are left in place.
                foreach (string arquivoSaida in Directory.GetFiles(saida, "*.xml"))
                {
                    Integrador_Retorno_Reposta_Fiscal resposta;
                    try
                    {
                        using (var arquivo = File.OpenRead(arquivoSaida))
                            resposta = (Integrador_Retorno_Reposta_Fiscal)leitor.Deserialize(arquivo);
                    }
                    catch (Exception)
                    {
                        // An unreadable file is retried on each pass until the deadline.
                        continue; // ainda sendo gravado pelo Integrador
                    }
                    // A reply with a null Identificador also fails this test and is skipped.
                    if (resposta.Identificador?.Valor != pedido.Identificador.Valor)
                        continue;
                    // The matching file is deleted before its content is checked, so an error
                    // reply is consumed as well.
                    File.Delete(arquivoSaida);
                    // A missing Resposta or an empty retorno counts as an Integrador error, and
                    // IntegradorResposta's value, possibly null, becomes the message.
                    if (resposta.Resposta == null || string.IsNullOrEmpty(resposta.Resposta.retorno))
                        throw new SATHelperException("Integrador: " + resposta.IntegradorResposta?.Valor);
                    return resposta.Resposta.retorno;
                }
                // Pausing 100 ms between scans keeps the loop from spinning.
                Thread.Sleep(100);
            }
            // The request file is not removed here, so after a timeout it may still be in Input.
            throw new SATHelperException("O Integrador não respondeu a " + metodo);
        }
    }
}
