using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using Microsoft.Reporting.WinForms;

namespace MelreDor.Termicas.Generica
{
    /// <summary>
    /// Imprime um LocalReport direto na impressora, sem visualização: renderiza as páginas como imagem
    /// (EMF) e as desenha, uma por página, num PrintDocument da impressora pedida.
    /// </summary>
    public class ImpressaoReportViewerHelper : IDisposable
    {
        private IList<Stream> m_streams;
        private int m_paginaAtual;

        /// <param name="relatorio">Relatório já carregado, com as fontes de dados</param>
        /// <param name="nomeImpressora">Nome da impressora; vazio usa a impressora padrão</param>
        /// <param name="quantVias">Quantidade de cópias</param>
        public void Imprimir(LocalReport relatorio, string nomeImpressora, int quantVias)
        {
            string deviceInfo =
              "<DeviceInfo>" +
              "  <OutputFormat>EMF</OutputFormat>" +
              "</DeviceInfo>";

            m_streams = new List<Stream>();
            Warning[] warnings;
            // Render calls CreateStream once per page, so m_streams ends with one EMF stream per
            // page, in order.
            relatorio.Render("Image", deviceInfo, CreateStream, out warnings);
            // The streams sit at their end after being written and must be rewound before
            // Image.FromStream reads them.
            foreach (Stream stream in m_streams)
                stream.Position = 0;

            using (PrintDocument documento = new PrintDocument())
            {
                if (!string.IsNullOrEmpty(nomeImpressora))
                    documento.PrinterSettings.PrinterName = nomeImpressora;
                documento.PrinterSettings.Copies = (short)quantVias;
                documento.PrintPage += ImprimirPagina;
                // ImprimirPagina indexes m_streams with this counter, once per PrintPage, so it
                // must start at zero.
                m_paginaAtual = 0;
                documento.Print();
            }
        }

        private Stream CreateStream(string name, string fileNameExtension, Encoding encoding, string mimeType, bool willSeek)
        {
            Stream stream = new MemoryStream();
            m_streams.Add(stream);
            return stream;
        }

        private void ImprimirPagina(object sender, PrintPageEventArgs ev)
        {
            // Only the Image is disposed here; the stream stays open until Dispose.
            using (Image pagina = Image.FromStream(m_streams[m_paginaAtual]))
                ev.Graphics.DrawImage(pagina, ev.PageBounds);

            m_paginaAtual++;
            ev.HasMorePages = m_paginaAtual < m_streams.Count;
        }

        public void Dispose()
        {
            // Nulling the field makes a second Dispose do nothing.
            if (m_streams != null)
            {
                foreach (Stream stream in m_streams)
                    stream.Close();
                m_streams = null;
            }
        }
    }
}
