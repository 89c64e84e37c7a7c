/*
 * Builds the printable MDF-e document. GerarDamdfe loads an embedded RDLC report that has a
 * drivers subreport, fills its main dataset with one MV_Impressao_Mdfe row from CarregarDadosMdfe,
 * renders it to PDF bytes, writes them under the TEMP folder and returns the path. The MDF-e given
 * to the constructor is the shared state: it feeds the row, the file and display names, and the
 * repository query that Condutores_SubreportProcessing runs when the report engine asks for driver
 * data. GerarReportViewer_DaMdfeRetrato must run before rendering, because it wires the data
 * sources and the subreport handler.
 */
using System;
using LogHelper = LorbeDex.FileLogPelvotia;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Microsoft.Reporting.WinForms;
using Lansazo.Framework.Util;
using Lansazo.Framework.Repositorio;
using SelreNex.Dominio.Util;
using BarcodeLib;
using System.Text.RegularExpressions;

namespace QuariMex.BO.DAMDFE {
    public class GerarDadosDamdfe {

        #region Atributos
        /// <summary>
        /// Set only by the constructor; the drivers query compares each record's MDFe against this
        /// same reference.
        /// </summary>
        private QuariMex.Entidades.MDFe MDFe_Imprimir { get; set; }
        /// <summary>
        /// Grows by one row on each CarregarDadosMdfe call and is not cleared here, so two calls on
        /// one instance give the report two rows.
        /// </summary>
        public IList<ModelView.MV_Impressao_Mdfe> Lista_Mdfe { get; set; }
        /// <summary>
        /// Passed through unchanged into Emit_Logo of the row.
        /// </summary>
        public byte[] Logo { get; set; }

        #endregion
        public GerarDadosDamdfe(QuariMex.Entidades.MDFe _mdfe,byte[] logo) {
            MDFe_Imprimir = _mdfe;
            Lista_Mdfe = new List<ModelView.MV_Impressao_Mdfe>();
            Logo = logo;
        }

        /// <summary>
        /// Método responsável por salvar o DAMDFE.
        /// </summary>
        /// <returns></returns>
        public string GerarDamdfe() {

            // With no MDF-e there is nothing to print, so the empty string is the only failure
            // signal; other errors propagate as exceptions.
            if (MDFe_Imprimir == null)
            {
                LogHelper.GravarLog("MDF-e não localizado - GerarDadosDamdfe.GerarDamdfe");
                return string.Empty;
            }
          
            ReportViewer rptDanfe = new ReportViewer();
       
                // The viewer is configured in place and then returned.
                rptDanfe = GerarReportViewer_DaMdfeRetrato(rptDanfe);
            

            MemoryStream memoryStreamDanfe = null;
            // Renders the report to PDF in memory before anything touches the disk.
            memoryStreamDanfe = GerarDANFE_Retrato(rptDanfe);

            //Caminho do arquivo.
            return SalvarDanfePDF(memoryStreamDanfe, MDFe_Imprimir);
        }

        /// <summary>
        /// Carregar o LocalReport com o respectivo RDLC da DAMDFE Retrato.
        /// </summary>
        public ReportViewer GerarReportViewer_DaMdfeRetrato(ReportViewer rptViewer) {
                // The main layout is read from embedded resource bytes rather than a file path.
                Stream stream = new MemoryStream(DAMDFE.Rec_DaMdfe.mdfe_impressao);
                rptViewer.LocalReport.LoadReportDefinition(stream);

                //Carregar o subreport de condutores
                Stream stream2 = new MemoryStream(DAMDFE.Rec_DaMdfe.mdfe_impressao_condutores);
                // The engine passes this name as ReportPath to Condutores_SubreportProcessing,
                // which compares it by exact string, so both places must change together.
                rptViewer.LocalReport.LoadSubreportDefinition("SubMdfeCondutores", stream2);

                // Add the event handler that will fill the data objects during subreport execution.
                rptViewer.LocalReport.SubreportProcessing += Condutores_SubreportProcessing;

                // Clearing first means a reused viewer does not keep an older "dts_mdfe" source.
                rptViewer.LocalReport.DataSources.Clear();

                var mdfes = CarregarDadosMdfe(MDFe_Imprimir);
                // "dts_mdfe" must match the dataset name in the report definition, or the report
                // gets no data.
                rptViewer.LocalReport.DataSources.Add(new ReportDataSource("dts_mdfe", mdfes));
                // ReportViewer uses DisplayName as the default name for exported files.
                rptViewer.LocalReport.DisplayName = "mdfe_" + MDFe_Imprimir.Chave_Acesso;

            // Each call adds the subreport handler again, so passing the same viewer twice runs
            // the drivers query twice per subreport.
            return rptViewer;
        }


        /// <summary>
        /// Salvar a DANFE no caminho padrão de arquivos temporários do windows.
        /// </summary>
        /// <param name="msDanfe"></param>
        /// <returns>File Path</returns>
        public string SalvarDanfePDF(MemoryStream msDanfe, QuariMex.Entidades.MDFe mdfe) {
            //Verifica se o arquivo exite, se existe apagar.
            var pathTemp = string.Format("{0}\\", System.Environment.GetEnvironmentVariable("TEMP"));
            // Each MDF-e gets its own folder named by its access key, which gives
            // TEMP\<key>\<key>.pdf.
            var pathTempPdf = string.Format("{0}\\{1}",pathTemp,mdfe.Chave_Acesso);
            if (!System.IO.Directory.Exists(pathTempPdf))
                System.IO.Directory.CreateDirectory(pathTempPdf);


            var nomeArquivoDanfe = string.Format("{0}.pdf", mdfe.Chave_Acesso);

            pathTempPdf += "\\";
            var fullPathDanfe = pathTempPdf + nomeArquivoDanfe;


            // The delete is required because the file is then opened with FileMode.CreateNew,
            // which throws if the file already exists.
            if (System.IO.File.Exists(fullPathDanfe))
                System.IO.File.Delete(fullPathDanfe);

            // ToArray copies the whole stream whatever its current Position is.
            byte[] bytesDanfe = msDanfe.ToArray();
            FileStream fStreamDanfe = new FileStream(fullPathDanfe, FileMode.CreateNew, FileAccess.ReadWrite);
            fStreamDanfe.Write(bytesDanfe, 0, bytesDanfe.Length);
            fStreamDanfe.Close();

            //Caminho da danfe gerado na pasta temp.
            return fullPathDanfe;
        }

        /// <summary>
        /// Gerar MemoryStream DANFE formato Retrato.
        /// </summary>
        /// <param name="rptViewer">ReportViewer</param>
        /// <returns>MemoryStream</returns>
        private MemoryStream GerarDANFE_Retrato(ReportViewer rptViewer) {
            string _namespace = string.Empty;
            string _extension = string.Empty;
            string mimeType = string.Empty;
            Warning[] warnings = null;
            string[] streams = null;
            // Null device info means default PDF settings; the mime type, extension, stream ids
            // and warnings are received but not used.
            byte[] bytesDanfe = rptViewer.LocalReport.Render("PDF", null, out mimeType,  out _namespace, out _extension, out streams, out warnings);

            return new MemoryStream(bytesDanfe);
        }

        /// <summary>
        /// Método responsável por carregar e preencher o modelview.
        /// </summary>
        /// <param name="mdfe"></param>
        /// <returns></returns>
        public IList<ModelView.MV_Impressao_Mdfe> CarregarDadosMdfe(QuariMex.Entidades.MDFe mdfe) {

            // Builds exactly one row per call and appends it to Lista_Mdfe.
            var dados = new DAMDFE.ModelView.MV_Impressao_Mdfe();

              //Gerar Imagem da chave de acesso.
            
            if (!String.IsNullOrEmpty(mdfe.Chave_Acesso))
            {
                // Encodes the key as a Code 128 set B barcode of 300x50 pixels and stores it as
                // JPEG bytes. With an empty key, Cod_Barras and Chave_Acesso stay null.
                Barcode bc = new Barcode(mdfe.Chave_Acesso, TYPE.CODE128B);
                var img = bc.Encode(TYPE.CODE128B, mdfe.Chave_Acesso, 300, 50);
                MemoryStream stream = new MemoryStream();
                img.Save(stream, System.Drawing.Imaging.ImageFormat.Jpeg);

                dados.Cod_Barras = stream.ToArray();
                // Splits the key into blocks of four counted from the right. RightToLeft matching
                // takes the last four characters first, and (?!^) keeps a space off the very
                // start, so "12345678" becomes "1234 5678" and "123456789" becomes "1 2345 6789".
                dados.Chave_Acesso = Regex.Replace(mdfe.Chave_Acesso, @"(?!^).{4}", " $0", RegexOptions.RightToLeft);
            }

            QRCodeHelper qrCodeHelper = new QRCodeHelper();
                // The 350x350 QR image is built even when no access key was present.
                dados.QR_Code = qrCodeHelper.GerarImagemQrCode(mdfe.Qrcode_MDFe, 350, 350);

            //Dados Emitente
            dados.Emit_Logo = this.Logo;
            dados.Emit_Razao_Social = mdfe.Emitente_Nome;
            dados.Emit_Logradouro = mdfe.Emitente_Logradouro;
            dados.Emit_Cep = mdfe.Emitente_Cep;
            dados.Emit_Cidade = mdfe.Emitente_Nome_Municipio;
            dados.Emit_CpfCnpj = "";
             // CPF is applied first and CNPJ second, so CNPJ wins when both are filled; if both
             // are empty the field stays "".
             if (!string.IsNullOrEmpty(mdfe.Emitente_Cpf))
                dados.Emit_CpfCnpj = mdfe.Emitente_Cpf;
            if (!string.IsNullOrEmpty(mdfe.Emitente_Cnpj))
                dados.Emit_CpfCnpj = mdfe.Emitente_Cnpj;
            dados.Emit_IE = mdfe.Emitente_Ie;
            dados.Emit_Rntrc = mdfe.Rodo_RNTRC;

            //Dados MDF-e
            dados.Modelo = mdfe.Modelo;
            dados.Serie = mdfe.Serie.ToString();
            dados.Numero = mdfe.Numero.ToString();
            // Two-digit year, 24-hour clock, no seconds.
            dados.Data_Hora_Emissao = mdfe.Data_Hora_Emissao.ToString("dd/MM/yy HH:mm");
            dados.UF_Carregamento = mdfe.Uf_Carregamento;
            dados.UF_Descarregamento = mdfe.Uf_Descarregamento;
            dados.Valor_Total = mdfe.Total_Valor_Carga;
            dados.Peso_Total = mdfe.Total_Peso_Carga;
            dados.Quantidade_Nfe = mdfe.Total_Quantidade_NFe;
            dados.Quantidade_Cte =mdfe.Total_Quantidade_CTe;
            // The protocol line exists only once an authorization time exists:
            // "<protocol>-dd/MM/yy HH:mm:ss zz", where zz is the signed UTC offset in hours, such
            // as "-03". Otherwise it stays null.
            if(mdfe.Data_Hora_Autorizacao.HasValue)
                dados.Protocolo_Autorizacao = string.Format("{0}-{1}", mdfe.Protocolo, mdfe.Data_Hora_Autorizacao.Value.ToString("dd/MM/yy HH:mm:ss zz"));

            dados.Veiculo_Placa = mdfe.Rodo_Tracao_Placa;
            // The same RNTRC value fills both the emitter and the vehicle fields.
            dados.Veiculo_Rntrc = mdfe.Rodo_RNTRC;
            

            this.Lista_Mdfe.Add(dados);

            // Returns the list held in Lista_Mdfe itself, not a copy.
            return this.Lista_Mdfe;
        }




        /// <summary>
        /// Método responsável criar subreports adicionais que parte da Danfe.
        /// </summary>
        /// <see cref="SubreportProcessingEventHandler(object sender, SubreportProcessingEventArgs e)"/>
        private void Condutores_SubreportProcessing(object sender, SubreportProcessingEventArgs e) {
            // The engine raises this event per subreport instance; any other subreport name gets
            // no data source.
            if (e.ReportPath == "SubMdfeCondutores") {
                IRepositorio<Lansazo.Framework.Util.IEntidade> repositorio = RepositorioFactory<Lansazo.Framework.Util.IEntidade>.CriarRepositorio();
                IList<ModelView.MV_Impressao_Mdfe_Condutores> listacondutores = new List<DAMDFE.ModelView.MV_Impressao_Mdfe_Condutores>();

                // A fresh repository is created on each event, and it loads the drivers linked to
                // the MDF-e being printed.
                var condutores =repositorio.Consulta<QuariMex.Entidades.MDFe_Condutor>(x => x.MDFe == MDFe_Imprimir);
                foreach (var item in condutores)
                {
                    var condutor = new ModelView.MV_Impressao_Mdfe_Condutores();
                    condutor.Condutor_Cpf = item.Cpf;
                    condutor.Condutor_Nome = item.Nome;
                    listacondutores.Add(condutor);
                }

                // This name must match the dataset in the drivers subreport definition.
                e.DataSources.Add(new ReportDataSource("dts_mdfe_condutores", listacondutores));
            }
        }
    }
}
