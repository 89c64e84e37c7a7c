// Substituto (stand-in) do Microsoft ReportViewer, que não se obtém aqui: os tipos de
// Microsoft.Reporting.WinForms (assembly Microsoft.ReportViewer.WinForms) e de
// Microsoft.Reporting.WebForms (Microsoft.ReportViewer.WebForms, mesmos fontes com WEBFORMS),
// só com os membros que o ERP chama. Renderizador simples: lê da definição RDLC os textos fixos,
// os conjuntos de dados com seus campos e os sub-relatórios, e devolve um documento real do
// formato pedido (PDF, ou uma imagem PNG por página) com esses textos e as linhas de dados,
// para que uma execução possa ler o que foi impresso. Não reproduz o layout do relatório.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

#if WEBFORMS
namespace Microsoft.Reporting.WebForms
#else
namespace Microsoft.Reporting.WinForms
#endif
{
    public delegate Stream CreateStreamCallback(string name, string extension, Encoding encoding, string mimeType, bool willSeek);

    public delegate void SubreportProcessingEventHandler(object sender, SubreportProcessingEventArgs e);

    public class ReportViewer
    {
        public ReportViewer()
        {
            LocalReport = new LocalReport();
        }

        public LocalReport LocalReport { get; private set; }

        public bool Visible { get; set; }

        public void RefreshReport()
        {
        }
    }

    public class ReportDataSource
    {
        public ReportDataSource(string name, object dataSourceValue)
        {
            Name = name;
            Value = dataSourceValue;
        }

        public string Name { get; set; }

        public object Value { get; set; }
    }

    public class ReportDataSourceCollection : Collection<ReportDataSource>
    {
    }

    public class SubreportProcessingEventArgs : EventArgs
    {
        internal SubreportProcessingEventArgs(string reportPath)
        {
            ReportPath = reportPath;
            DataSources = new ReportDataSourceCollection();
        }

        public string ReportPath { get; private set; }

        public ReportDataSourceCollection DataSources { get; private set; }
    }

    public sealed class Warning
    {
        internal Warning(string code, string message)
        {
            Code = code;
            Message = message;
        }

        public string Code { get; private set; }

        public string Message { get; private set; }
    }

    public class LocalReport
    {
        private XDocument _definicao;
        private readonly Dictionary<string, XDocument> _subrelatorios = new Dictionary<string, XDocument>();

        public LocalReport()
        {
            DataSources = new ReportDataSourceCollection();
        }

        public ReportDataSourceCollection DataSources { get; private set; }

        public string DisplayName { get; set; }

        public event SubreportProcessingEventHandler SubreportProcessing;

        public void LoadReportDefinition(Stream report)
        {
            _definicao = XDocument.Load(report);
        }

        public void LoadSubreportDefinition(string reportName, Stream report)
        {
            _subrelatorios[reportName] = XDocument.Load(report);
        }

        public void Refresh()
        {
        }

        /// <summary>Formatos: "PDF" (o documento inteiro) e "IMAGE" (a primeira página em PNG).</summary>
        public byte[] Render(string format, string deviceInfo, out string mimeType, out string encoding, out string fileNameExtension, out string[] streams, out Warning[] warnings)
        {
            List<byte[]> documentos = Renderizar(format, out mimeType, out fileNameExtension, out warnings);
            encoding = null;
            streams = new string[0];
            return documentos[0];
        }

        /// <summary>Entrega cada página (ou o PDF inteiro) num stream pedido ao createStream.
        /// Uma saída EMF pedida no deviceInfo vem em PNG: o libgdiplus não grava metarquivos.</summary>
        public void Render(string format, string deviceInfo, CreateStreamCallback createStream, out Warning[] warnings)
        {
            string mimeType, extensao;
            List<byte[]> documentos = Renderizar(format, out mimeType, out extensao, out warnings);
            for (int i = 0; i < documentos.Count; i++)
            {
                Stream stream = createStream(i == 0 ? NomeRelatorio() : NomeRelatorio() + "_" + (i + 1), extensao, null, mimeType, false);
                stream.Write(documentos[i], 0, documentos[i].Length);
            }
        }

        private string NomeRelatorio()
        {
            return string.IsNullOrEmpty(DisplayName) ? "Report" : DisplayName;
        }

        private List<byte[]> Renderizar(string formato, out string mimeType, out string extensao, out Warning[] warnings)
        {
            if (_definicao == null)
                throw new InvalidOperationException("A definição do relatório não foi carregada (LoadReportDefinition).");

            var avisos = new List<Warning>();
            var itens = new List<object>();
            if (!string.IsNullOrEmpty(DisplayName))
                itens.Add(DisplayName);
            MontarItens(_definicao, DataSources, itens, avisos, false);
            warnings = avisos.ToArray();

            List<List<object>> paginas = Renderizador.Paginar(itens);
            switch ((formato ?? string.Empty).ToUpperInvariant())
            {
                case "PDF":
                    mimeType = "application/pdf";
                    extensao = "pdf";
                    return new List<byte[]> { Renderizador.GerarPdf(paginas) };
                case "IMAGE":
                    mimeType = "image/png";
                    extensao = "png";
                    return paginas.Select(Renderizador.GerarPng).ToList();
                default:
                    throw new NotSupportedException("Formato de saída não suportado pelo substituto do ReportViewer: " + formato);
            }
        }

        // Textos fixos das caixas de texto, depois as linhas de cada conjunto de dados (um campo por
        // linha, "Campo: valor"; imagens em byte[] entram como imagem), depois os sub-relatórios.
        private void MontarItens(XDocument definicao, ReportDataSourceCollection fontes, List<object> itens, List<Warning> avisos, bool subrelatorio)
        {
            foreach (XElement valor in Elementos(definicao.Root, "Value"))
            {
                string pai = valor.Parent.Name.LocalName;
                string texto = valor.Value.Trim();
                if ((pai == "TextRun" || pai == "Textbox") && texto.Length > 0 && !texto.StartsWith("="))
                    itens.Add(texto);
            }

            foreach (XElement dataSet in Elementos(definicao.Root, "DataSet"))
            {
                string nome = (string)dataSet.Attribute("Name");
                ReportDataSource fonte = fontes.FirstOrDefault(f => f.Name == nome);
                if (fonte == null)
                {
                    string mensagem = string.Format("Nenhuma instância de fonte de dados foi fornecida para o conjunto de dados '{0}'.", nome);
                    if (!subrelatorio)
                        throw new InvalidOperationException(mensagem);
                    avisos.Add(new Warning("rsErrorExecutingSubreport", mensagem));
                    itens.Add("Erro: o sub-relatório não pôde ser exibido.");
                    continue;
                }

                itens.Add("[" + nome + "]");
                foreach (object linha in (IEnumerable)fonte.Value ?? new object[0])
                {
                    foreach (XElement campo in Elementos(dataSet, "Field"))
                        itens.Add(ValorCampo(linha, (string)campo.Attribute("Name"), (string)Elementos(campo, "DataField").FirstOrDefault(), avisos));
                    itens.Add(string.Empty);
                }
            }

            foreach (XElement sub in Elementos(definicao.Root, "Subreport"))
            {
                string caminho = (string)Elementos(sub, "ReportName").FirstOrDefault();
                XDocument definicaoSub;
                if (caminho == null || !_subrelatorios.TryGetValue(caminho, out definicaoSub))
                {
                    avisos.Add(new Warning("rsErrorLoadingSubreport", "Sub-relatório não carregado: " + caminho));
                    continue;
                }

                var args = new SubreportProcessingEventArgs(caminho);
                if (SubreportProcessing != null)
                    SubreportProcessing(this, args);
                MontarItens(definicaoSub, args.DataSources, itens, avisos, true);
            }
        }

        private static object ValorCampo(object linha, string campo, string dataField, List<Warning> avisos)
        {
            var propriedade = linha == null ? null : linha.GetType().GetProperty(dataField ?? campo);
            if (propriedade == null)
            {
                avisos.Add(new Warning("rsMissingFieldInDataSet", string.Format("O campo '{0}' não existe nos dados.", campo)));
                return campo + ": ";
            }

            object valor = propriedade.GetValue(linha, null);
            var bytes = valor as byte[];
            if (bytes != null && bytes.Length > 0)
                return Renderizador.LerImagem(bytes) ?? (object)string.Format("{0}: [{1} bytes]", campo, bytes.Length);
            return campo + ": " + Convert.ToString(valor);
        }

        private static IEnumerable<XElement> Elementos(XElement raiz, string nome)
        {
            return raiz.Descendants().Where(e => e.Name.LocalName == nome);
        }
    }
}
