/*
 * Renders three report layouts to EMF page images and returns each page as a Base64 string. Each
 * public method turns its input model into a flat list of rows: one row per child item, with the
 * header fields copied onto every row. It then loads a report definition from an embedded resource
 * and binds the rows under a fixed dataset name. Finally it renders with the "Image" renderer.
 * During rendering the renderer calls CreateStream for each output stream, and CreateStream
 * appends that stream to the thread-static m_streams. So m_streams must be reset before Render and
 * read after it, both on the same thread.
 */
using ERP.API.Dominio.Models.Relatorios.Comercial;
using ERP.API.Relatorios.Financeiro.Models;
using Microsoft.Reporting.WebForms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;

namespace ERP.API.Relatorios.Financeiro
{
    public static class Impressao_Helper
    {
        /// <summary>
        /// With [ThreadStatic], each thread has its own list, so calls running on different threads
        /// do not collect each other's pages. The field has no initializer, so it starts null on
        /// every thread until a Gerar method assigns it. After a call, it holds only the pages of
        /// the latest render on that thread.
        /// </summary>
        [ThreadStatic]
        public static IList<Stream> m_streams;

        /// <summary>
        /// Builds one row per entry of model.Parcelas, repeating the buyer and purchase fields on
        /// each row so the report can print them next to every installment. For example, three
        /// installments give three rows that share Entidade, Data_Compra and Valor_Compra but
        /// differ in Documento, Vencimento and Valor. A null model or a null Parcelas throws
        /// NullReferenceException, which the catch block rethrows.
        /// </summary>
        public static List<string> GerarCompParcelamento(MV_Comp_Parcelamento model)
        {
            List<string> _arquivos = new List<string>();
            ReportViewer v_report = new ReportViewer();
            Stream m_strStream = null;
            try
            {
                IList<MV_Rel_Comp_Parcelamento> _dados = new List<MV_Rel_Comp_Parcelamento>();

                foreach (MV_Comp_Parcelamento_Parcelas parcela in model.Parcelas)
                {
                    MV_Rel_Comp_Parcelamento _row = new MV_Rel_Comp_Parcelamento();
                    _row.Entidade = model.Entidade;
                    _row.CpfCnpj = model.CpfCnpj;
                    _row.Data_Compra = model.Data_Compra;
                    _row.Valor_Compra = model.Valor_Compra;
                    _row.Valor_Parcelado = model.Valor_Parcelado;
                    _row.Documento = parcela.Documento;
                    _row.Vencimento = parcela.Vencimento;
                    _row.Valor = parcela.Valor;

                    _dados.Add(_row);
                }

                // The definition comes from an embedded resource byte array. The name
                // "dts_parcelamento" must match the dataset name declared inside that definition,
                // or the rows are not bound to it.
                m_strStream = new MemoryStream(ERP.API.Relatorios.Rec_Relatorios.rel_comp_parcelamento_operacao);
                v_report.LocalReport.LoadReportDefinition(m_strStream);
                v_report.LocalReport.DataSources.Clear();

                v_report.LocalReport.DataSources.Add(new ReportDataSource("dts_parcelamento", _dados));
                v_report.LocalReport.Refresh();

                // Requesting EMF output makes the "Image" renderer write metafile output instead
                // of its default image format, and CreateStream captures each stream it writes.
                string deviceInfo =
                                    @"<DeviceInfo>
                    <OutputFormat>EMF</OutputFormat>  
                  </DeviceInfo>";

                // Reset before Render because CreateStream only appends. Without this step, pages
                // from an earlier call on the same thread would be returned again.
                m_streams = new List<Stream>();
                Microsoft.Reporting.WebForms.Warning[] warnings;
                v_report.LocalReport.Render("Image", deviceInfo, CreateStream, out warnings);

                foreach (Stream stream in m_streams)
                {
                    stream.Position = 0;
                }

                if (m_streams != null)
                {
                    // The cast to MemoryStream holds because CreateStream creates nothing else.
                    // ToArray copies the whole buffer, and Base64 turns each page into a string
                    // element of the result, in render order.
                    foreach (MemoryStream imagem in Impressao_Helper.m_streams)
                    {
                        _arquivos.Add(Convert.ToBase64String(imagem.ToArray()));
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return _arquivos;
        }

        /// <summary>
        /// Follows the same pipeline as GerarCompParcelamento, with one row per entry of
        /// model.Documentos. Entidade, CpfCnpj, Data_Recebimento and Saldo_Aberto come from the
        /// header and repeat on every row.
        /// </summary>
        public static List<string> GerarCompRecebimento(MV_Comp_Recebimento model)
        {
            List<string> _arquivos = new List<string>();
            ReportViewer v_report = new ReportViewer();
            Stream m_strStream = null;
            try
            {
                IList<MV_Rel_Comp_Recebimento> _dados = new List<MV_Rel_Comp_Recebimento>();

                foreach (MV_Comp_Recebimento_Documentos doc in model.Documentos)
                {
                    MV_Rel_Comp_Recebimento _row = new MV_Rel_Comp_Recebimento();
                    _row.Entidade = model.Entidade;
                    _row.CpfCnpj = model.CpfCnpj;
                    _row.Data_Recebimento = model.Data_Recebimento;
                    _row.Documento = doc.Documento;
                    _row.Vencimento = doc.Vencimento;
                    _row.Valor = doc.Valor;
                    _row.Saldo_Aberto = model.Saldo_Aberto;

                    _dados.Add(_row);
                }

                m_strStream = new MemoryStream(ERP.API.Relatorios.Rec_Relatorios.rel_comp_recebimento_operacao);
                v_report.LocalReport.LoadReportDefinition(m_strStream);
                v_report.LocalReport.DataSources.Clear();

                // "dts_recebimento" has to match the dataset name in the
                // rel_comp_recebimento_operacao definition loaded above.
                v_report.LocalReport.DataSources.Add(new ReportDataSource("dts_recebimento", _dados));
                v_report.LocalReport.Refresh();

                string deviceInfo =
                                    @"<DeviceInfo>
                    <OutputFormat>EMF</OutputFormat>  
                  </DeviceInfo>";

                m_streams = new List<Stream>();
                Microsoft.Reporting.WebForms.Warning[] warnings;
                v_report.LocalReport.Render("Image", deviceInfo, CreateStream, out warnings);

                foreach (Stream stream in m_streams)
                {
                    stream.Position = 0;
                }

                if (m_streams != null)
                {
                    foreach (MemoryStream imagem in Impressao_Helper.m_streams)
                    {
                        _arquivos.Add(Convert.ToBase64String(imagem.ToArray()));
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return _arquivos;
        }

        /// <summary>
        /// Creates one row per entry of model.Finalizadores, each row carrying one Meio_Pagamento
        /// and its Valor next to the operator, the date and the totals. For example, two payment
        /// methods give two rows with identical Total and Sobra.
        /// </summary>
        public static List<string> GerarCompApuracaoCaixa(MV_Comp_Apuracao_Caixa model)
        {
            List<string> _arquivos = new List<string>();
            ReportViewer v_report = new ReportViewer();
            Stream m_strStream = null;
            try
            {
                IList<MV_Rel_Comp_Apuracao_Caixa> _dados = new List<MV_Rel_Comp_Apuracao_Caixa>();

                foreach (MV_Comp_Fechamento_Caixa_Finalizadores doc in model.Finalizadores)
                {
                    MV_Rel_Comp_Apuracao_Caixa _row = new MV_Rel_Comp_Apuracao_Caixa();
                    _row.Operador = model.Operador;
                    _row.Data_Movimento = model.Data_Movimento;
                    _row.Total_Movimentado = model.Total_Movimentado;
                    _row.Total_Lancamentos = model.Total_Lancamentos;
                    _row.Meio_Pagamento = doc.Meio_Pagamento;
                    _row.Valor = doc.Valor;
                    _row.Total = model.Total;
                    _row.Sobra = model.Sobra;

                    _dados.Add(_row);
                }

                m_strStream = new MemoryStream(ERP.API.Relatorios.Rec_Relatorios.rel_comp_apuracao_caixa);
                v_report.LocalReport.LoadReportDefinition(m_strStream);
                v_report.LocalReport.DataSources.Clear();

                // "dts_fechamento" has to match the dataset name in the rel_comp_apuracao_caixa
                // definition.
                v_report.LocalReport.DataSources.Add(new ReportDataSource("dts_fechamento", _dados));
                v_report.LocalReport.Refresh();

                string deviceInfo =
                                    @"<DeviceInfo>
                    <OutputFormat>EMF</OutputFormat>  
                  </DeviceInfo>";

                m_streams = new List<Stream>();
                Microsoft.Reporting.WebForms.Warning[] warnings;
                v_report.LocalReport.Render("Image", deviceInfo, CreateStream, out warnings);

                foreach (Stream stream in m_streams)
                {
                    stream.Position = 0;
                }

                if (m_streams != null)
                {
                    foreach (MemoryStream imagem in Impressao_Helper.m_streams)
                    {
                        _arquivos.Add(Convert.ToBase64String(imagem.ToArray()));
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return _arquivos;
        }


        #region "Stream Helper"

        /// <summary>
        /// Acts as the renderer's stream callback. It ignores every argument and returns a new
        /// MemoryStream, registering it in m_streams so the calling method can read the pages after
        /// Render returns. If m_streams was not assigned on this thread, Add throws
        /// NullReferenceException.
        /// </summary>
        private static Stream CreateStream(string name, string fileNameExtension, Encoding encoding, string mimeType, bool willSeek)
        {
            Stream stream = new MemoryStream();
            m_streams.Add(stream);
            return stream;
        }

        #endregion
    }
}
