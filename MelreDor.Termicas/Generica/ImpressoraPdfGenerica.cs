/*
 * Renders receipts and simplified fiscal documents (NFC-e model 65 and CF-e SAT model 59) through
 * embedded RDLC report definitions, and implements the thermal-printer interface without sending
 * device commands. ImprimirRelatorioGerencial turns text lines into a PDF next to the assembly and
 * hands that file to the Windows "printto" shell verb. ImprimirNFCe, ImprimirCFeSat and Export
 * each replace the three public list properties and fill them through CarregaDadosDanfeSimp before
 * building a ReportViewer. The viewer's subreport events read those same lists while rendering, so
 * the lists must be filled before rendering starts. Export keeps the rendered EMF pages in
 * m_streams until Dispose closes them, and most low-level interface members return fixed codes or
 * throw NotSupportedException.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections.Generic;
using System.Text;
using Lansazo.Framework.Repositorio;
using Lansazo.Framework.Util;
using SelreNex.Dominio.Entidades;
using Microsoft.Reporting.WinForms;
using System.Windows.Forms;
using MelreDor.Termicas.Generica.ModelView;
using Lansazo.Dominio.Entidades.Geral;
using SelreNex.Dominio.Util;
using System.Drawing.Imaging;
using System.Text.RegularExpressions;
using BarcodeLib;
using Lansazo.Util;
using System.Linq;
using FileLog = LorbeDex.FileLogPelvotia;
using TipoAmbiente_NFe = SelreNex.Dominio.Enumerados.Tipo_AmbienteNFe;

namespace MelreDor.Termicas.Generica
{
    /// <summary>
    /// Keeps its report data in instance properties rather than parameters, so one call's rows are
    /// the ones its own viewer reads through the subreport handlers, and the next call replaces
    /// them.
    /// </summary>
    public class ImpessoraPdfGenerica : IImpressoraTermica, IDisposable
    {
        /// <summary>
        /// Export fills this list through CreateStream with one MemoryStream per rendered page and
        /// rewinds each to position 0. Callers read it after Export returns, and Dispose closes the
        /// streams and sets the list back to null.
        /// </summary>
        public IList<Stream> m_streams;

        /// <summary>
        /// Bound as the "DanfeSimp" main data source; CarregaDadosDanfeSimp adds exactly one header
        /// row per call, after the product and payment rows.
        /// </summary>
        public IList<MV_Danf_Simp> DanfeSimplificada {get;set;}
        /// <summary>
        /// Feeds the "DanfeSimpProd" subreport through DanfeSimplificado_SubreportProcessing. It is
        /// null until a print or export method assigns a new list, and CarregaDadosDanfeSimp adds
        /// to it directly.
        /// </summary>
        public IList<MV_Danf_Simp_Prod> DanfeSimplificadaProdutos {get;set;}
        /// <summary>
        /// Feeds the "DanfeSimpFormaPgto" subreport through
        /// DanfeSimplificadoFormasPgto_SubreportProcessing; it holds one row per payment plus an
        /// optional "Troco" row.
        /// </summary>
        public IList<MV_Danf_Formas_Pgto> DanfeSimplificadaFormasPgto { get; set; }

        /// <summary>
        /// Read only by SendToPrinter. When it is empty, the printer picked in the dialog is stored
        /// here, so later receipt prints reuse that printer without asking again.
        /// </summary>
        public string NomeImpressora { get; set; }

        /// <summary>
        /// Used by GerarDANFE_Simplificado to load the form model that selects between the default
        /// and 58 mm NFC-e layouts.
        /// </summary>
        private IRepositorio<IEntidade> repositorio = RepositorioFactory<IEntidade>.CriarRepositorio();

        private string _porta = string.Empty;

        /// <summary>
        /// Only stores the port string; nothing is opened here, which matches IniciarComunicacao
        /// and IniciarPorta doing no work.
        /// </summary>
        public ImpessoraPdfGenerica(string porta)
        {
            _porta = porta;
        }

        /// <summary>
        /// Returns Sucesso for both network and local modes, because no device connection exists
        /// for PDF output.
        /// </summary>
        public Retorno_Comunicacao IniciarComunicacao(bool rede)
        {
            Retorno_Comunicacao iRetorno = Retorno_Comunicacao.Sucesso;
            return iRetorno;
        }

        /// <summary>
        /// Each input string becomes one MV_Recibos row in the "dts_relatorio" data source of the
        /// Rel_Recibo_Geral definition; an empty list still renders a report with no rows. msgErro
        /// is always empty and the result is always Impressao_Sucesso, even when SendToPrinter
        /// returns early because the printer dialog was cancelled.
        /// </summary>
        public TipoRetorno_RelatorioGerencial ImprimirRelatorioGerencial(List<string> textoRelatorio, out string msgErro)
        {
            ReportViewer reportViewer = new ReportViewer();
            msgErro = string.Empty;
            IList<MV_Recibos> Recibos = new List<MV_Recibos>();
            MV_Recibos recibo = new MV_Recibos();
            StringBuilder txt = new StringBuilder();
            foreach (string textoLinha in textoRelatorio)
            {
                recibo = new MV_Recibos();
                recibo.Texto = textoLinha;
                Recibos.Add(recibo);
            }

            // The report definition comes from embedded resource bytes, so no .rdlc file has to
            // exist on disk.
            Stream relatorio = new MemoryStream(Recursos.Rel_Recibo_Geral);

            reportViewer.LocalReport.LoadReportDefinition(relatorio);
            reportViewer.LocalReport.DataSources.Clear();
            reportViewer.LocalReport.DataSources.Add(new ReportDataSource("dts_relatorio", Recibos));
            reportViewer.LocalReport.Refresh();
            reportViewer.RefreshReport();

            string mimeType = string.Empty;
            string encoding = string.Empty;
            string filenameExtension = string.Empty;
            Warning[] warning = null;
            string[] streamids = null;

            // Rendering to "PDF" with null device info returns the whole document as a single byte
            // array; the out parameters are not read afterwards.
            byte[] bytes = reportViewer.LocalReport.Render("PDF", null, out mimeType, out encoding, out filenameExtension, out streamids, out warning);

            // The output folder is "Comprovantes" beside the executing assembly, created on first
            // use; the process needs write access to that directory.
            var location = System.Reflection.Assembly.GetExecutingAssembly().Location;
            location = System.IO.Path.GetDirectoryName(location);
            string path_via = string.Format("{0}\\{1}", location, "Comprovantes");

            if (!Directory.Exists(path_via))
                Directory.CreateDirectory(path_via);

            // The file name is fixed, so each call replaces the previous receipt file instead of
            // keeping a history.
            string arquivo = string.Format("{0}{1}", "comprovante_operacao", ".pdf");
            path_via += "\\";
            string caminho = path_via + arquivo;

            // The delete is needed because FileMode.CreateNew throws IOException when the file
            // already exists.
            if (File.Exists(caminho))
                File.Delete(caminho);

            using (FileStream fs = new FileStream(caminho, FileMode.CreateNew, FileAccess.ReadWrite))
            {
                fs.Write(bytes, 0, bytes.Length);
                fs.Close();
            }


            // SendToPrinter starts an external process and does not wait for it, so this method
            // returns before the print job finishes.
            SendToPrinter(caminho);
            return TipoRetorno_RelatorioGerencial.Impressao_Sucesso;
        }

        /// <summary>
        /// Converts one NFe entity into report rows. It adds product and payment rows to their
        /// lists and adds the single header row last, so the caller must first assign the three
        /// lists. Any exception leaves partial product or payment rows and no header, then
        /// propagates to the caller.
        /// </summary>
        private void CarregaDadosDanfeSimp(NFe nfe, bool emContingencia)
        {
            try
            {
                MV_Danf_Simp danfesimp = new MV_Danf_Simp();
         
                string chaveAcesso = nfe.Ide_ChaveAcessoNFe;
                // With RightToLeft, the pattern takes groups of four characters from the end and
                // puts a space before each, and (?!^) stops a space before the first character.
                // Example: "12345678" becomes "1234 5678", and a 44-digit access key becomes 11
                // space-separated groups.
                danfesimp.ChaveDeAcesso = Regex.Replace(chaveAcesso, "(?!^).{4}", " $0",RegexOptions.RightToLeft);
             
                // This plain protocol value is replaced further down by the labelled "Protocolo de
                // autorização: ..." text.
                danfesimp.ProtocoloAutorizacao = nfe.Protocolo;
                // Number, series and the combined DadosNfce line are filled only for a positive
                // series; with series 0 they keep their defaults. Example: number 123, series 1
                // gives "NF: 000000123 Série:001 Emissão:" followed by the 24-hour timestamp.
                if (nfe.Ide_Serie > 0)
                {
                    danfesimp.Numero = nfe.Ide_NumeroNF.ToString();
                    danfesimp.Serie = nfe.Ide_Serie.ToString();
                    string numero = nfe.Ide_NumeroNF.ToString().PadLeft(9, '0');
                    string numSerie = nfe.Ide_Serie.ToString().PadLeft(3, '0');
                    string data = nfe.Ide_DataHoraEmissao.ToString("dd/MM/yyyy HH:mm:ss");
                    danfesimp.DadosNfce = string.Format("NF: {0} Série:{1} Emissão:{2}", numero, numSerie, data);
                }
                // This pattern uses hh, the 12-hour clock without an AM/PM marker, unlike the HH
                // used for the other dates, so 14:05 is shown as 02:05.
                danfesimp.DataEmissao = nfe.Ide_DataHoraEmissao.ToString("dd/MM/yyyy hh:mm:ss");


                #region - Mensagens
                string mensagemTributosIbpt = nfe.Icms_ValorTatalAproxTrib > 0 ? nfe.Icms_ValorTatalAproxTrib.ToString("n2") : "0,00";
                danfesimp.MensagemTributosIbpt = nfe.Info_Complementares;

                // The homologation notice and the contingency notice are combined into one field.
                // With only contingency set, the text starts with " " and a line break, because
                // AppendLine(" ") writes a space before the newline.
                StringBuilder mensagemAmbienteContigencia = new StringBuilder();
                if (nfe.Ide_Ambiente == (short)TipoAmbiente_NFe.Homologacao)
                {
                    mensagemAmbienteContigencia.Append("EMITIDA EM AMBIENTE DE HOMOLOGAÇÃO - SEM VALOR FISCAL");
                }
                if (emContingencia)
                {
                    mensagemAmbienteContigencia.AppendLine(" ");
                    mensagemAmbienteContigencia.Append("EMITIDA  EM  CONTINGÊNCIA");
                }
                danfesimp.MensagemAmbienteContingencia = mensagemAmbienteContigencia.ToString();

                string mensagemNfceCancelada = string.Empty;
                // Reason codes "101" and "135" mark cancellation. The builder was already copied
                // into the header at the step above, so only NfceCancelada carries this text into
                // the report. CodMotivo must not be null here, or Equals throws.
                if (nfe.CodMotivo.Equals("101") || nfe.CodMotivo.Equals("135"))
                {
                    mensagemAmbienteContigencia.Append(string.Format("\nNFC-e CANCELADA"));
                    mensagemNfceCancelada = "NFC-e CANCELADA";
                }
                danfesimp.NfceCancelada = mensagemNfceCancelada;
                danfesimp.ProtocoloAutorizacao = string.Format("Protocolo de autorização: {0}", nfe.Protocolo);
                danfesimp.DataHoraAutorizacao = nfe.DataHoraAutorizacao.ToString("dd/MM/yyyy HH:mm:ss");
                // The SAT serial number is left-padded to nine digits, so 12345 prints as
                // 000012345.
                if (nfe.Sat_NumeroSerie != null)
                    danfesimp.SatNumSerie = nfe.Sat_NumeroSerie.ToString().PadLeft(9, '0');
                #endregion

                decimal totalProdutos = 0;
                // Sums the item totals before the null check on Produtos further down, so a null
                // product list throws here, and the catch block then rethrows it.
                totalProdutos = nfe.Produtos.Sum(x => x.Prod_ValorTotalProdutos);
                danfesimp.TotalProdutos = totalProdutos;

                // The false flag asks the helper for the sale QR code; the cancellation block
                // below passes true. The stream is decoded and re-saved as JPEG bytes because the
                // report image field takes a byte array.
                QRCodeHelper reporting = new QRCodeHelper();
                MemoryStream ms = reporting.GerarQRCodeImpressaoPDF(nfe, false);
                Image imagem = Image.FromStream(ms);
                MemoryStream msImagem = new MemoryStream();
                imagem.Save(msImagem, ImageFormat.Jpeg);
                reporting.RetornaCaminhoImagemQRCode(nfe);
                danfesimp.ImagemQR = msImagem.ToArray();

                // Resolved by state code and environment; an unlisted state leaves the URL empty.
                string url = RetornaSiteConsultaNFCe(nfe.Ide_CodUFEmitente, nfe.Ide_Ambiente);
                danfesimp.UrlConsultaChaveAcesso = url;

                string chaveConsulataBarras = string.Empty;
                string chaveConsulataBarrasCancelamento = string.Empty;
                // SAT only. The displayed key has "CFe" removed and is grouped in fours like the
                // access key. The barcode encodes Substring(3), the key without its first three
                // characters, as a 300x50 Code 128B JPEG, so a key shorter than three characters
                // throws.
                if (!string.IsNullOrEmpty(nfe.Sat_ChaveConsulta))
                {
                    danfesimp.SatChaveConsulta = Regex.Replace(nfe.Sat_ChaveConsulta.Replace("CFe", ""), "(?!^).{4}", " $0", RegexOptions.RightToLeft);
                    chaveConsulataBarras = nfe.Sat_ChaveConsulta.Substring(3);
                    Barcode barCode = new Barcode(chaveConsulataBarras, TYPE.CODE128B);
                    Image imgBarCode = barCode.Encode(BarcodeLib.TYPE.CODE128B, chaveConsulataBarras, 300, 50);
                    MemoryStream msB = new MemoryStream();
                    imgBarCode.Save(msB, ImageFormat.Jpeg);
                    danfesimp.CodBarras = msB.ToArray();


                }

                // A cancellation key adds the cancellation date, if present, plus a grouped
                // cancellation key, a QR code generated with the cancellation flag, and a Code
                // 128B barcode built the same way as the sale barcode.
                if (!string.IsNullOrEmpty(nfe.Sat_Can_ChaveConsulta))
                {
                    danfesimp.SatDataCancelamento = nfe.Sat_Can_DataHoraEmissao.HasValue ? nfe.Sat_Can_DataHoraEmissao.Value.ToString("dd/MM/yyyy HH:mm:ss") : string.Empty;
                    danfesimp.SatChaveConsultaCancelamento = Regex.Replace(nfe.Sat_Can_ChaveConsulta.Replace("CFe", ""), "(?!^).{4}", " $0", RegexOptions.RightToLeft);
                    #region [GERAR QRCODE]
                    QRCodeHelper reporting2 = new QRCodeHelper();
                    MemoryStream ms2 = reporting2.GerarQRCodeImpressaoPDF(nfe, true);
                    Image imagem2 = Image.FromStream(ms2);
                    MemoryStream msImagem2 = new MemoryStream();
                    imagem2.Save(msImagem2, ImageFormat.Jpeg);
                    reporting2.RetornaCaminhoImagemQRCode(nfe);
                    danfesimp.SatQRCodeCancelamento = msImagem2.ToArray();
                    chaveConsulataBarrasCancelamento = nfe.Sat_Can_ChaveConsulta.Substring(3);
                    Barcode barCode2 = new Barcode(chaveConsulataBarrasCancelamento, TYPE.CODE128B);
                    Image imgBarCode2 = barCode2.Encode(BarcodeLib.TYPE.CODE128B, chaveConsulataBarrasCancelamento, 300, 50);
                    MemoryStream msB2 = new MemoryStream();
                    imgBarCode2.Save(msB2, ImageFormat.Jpeg);
                    danfesimp.SatCodBarrasCancelamento = msB2.ToArray();
                    #endregion [GERAR QRCODE]

                }

                #region Emitente
                danfesimp.Emi_RazaoSocial = nfe.Emit_NomeRazaoSocial;
                danfesimp.Emi_Fone = nfe.Emit_Telefone;
                danfesimp.Emi_CNPJ = nfe.Emit_CNPJ;
                danfesimp.Emi_InscricaoEstadual = nfe.Emit_InscricaoEstadual;
                #endregion

                #region Montar Endereco
                // Each null address part becomes empty so the format call does not print blanks
                // oddly. Example: "Rua A", "10", "Cidade", "SP" gives "Rua A, 10 - Cidade/SP".
                string emitLogradouro = string.IsNullOrEmpty(nfe.Emit_Logradouro) ? string.Empty : nfe.Emit_Logradouro;
                string emitNumero = string.IsNullOrEmpty(nfe.Emit_Numero) ? string.Empty : nfe.Emit_Numero;
                string emitBairro = string.IsNullOrEmpty(nfe.Emit_Bairro) ? string.Empty : nfe.Emit_Bairro;
                string emitSiglaUF = string.IsNullOrEmpty(nfe.Emit_SiglaUF) ? string.Empty : nfe.Emit_SiglaUF;
                string emitCep = string.IsNullOrEmpty(nfe.Emit_CEP) ? string.Empty : nfe.Emit_CEP;
                string emitMunicipio = string.IsNullOrEmpty(nfe.Emit_NomeMunicipio) ? string.Empty : nfe.Emit_NomeMunicipio;

                string enderecoEmitente = string.Format("{0}, {1} - {2}/{3}", emitLogradouro, emitNumero, emitMunicipio, emitSiglaUF);
                danfesimp.Emi_Endereco = enderecoEmitente;


                string identificacaoDestinatario = string.Empty;
                string cpfCnpjDestinatario = string.Empty;
                // CNPJ takes priority; otherwise the CPF label is used even when the CPF is empty,
                // giving for example "CONSUMIDOR: Nome - CPF:".
                if (!string.IsNullOrEmpty(nfe.Dest_CNPJ))
                {
                    cpfCnpjDestinatario = nfe.Dest_CNPJ;
                    identificacaoDestinatario = "CNPJ";
                }
                else
                {
                    cpfCnpjDestinatario = nfe.Dest_CPF;
                    identificacaoDestinatario = "CPF";
                }

                danfesimp.Dest_RazaoSocial = string.Format("CONSUMIDOR: {0} - {1}:{2}", nfe.Dest_NomeRazaoSocial, identificacaoDestinatario,cpfCnpjDestinatario);

                #endregion

                // count numbers items from 01. Past 99 the number simply grows ("100"), because
                // PadLeft never truncates.
                int count = 0;
                if (nfe.Produtos != null)
                {
                    int cntItens = nfe.Produtos.Count;
                    foreach (NFe_Item item in nfe.Produtos)
                    {
                        count++;
                        MV_Danf_Simp_Prod itemNFCE = new MV_Danf_Simp_Prod();
                        itemNFCE.Item = count.ToString().PadLeft(2, '0');
                        // The product code is zero-padded to 13 characters (for example "789"
                        // becomes "0000000000789"). A null code throws here.
                        itemNFCE.Codigo = item.Prod_Codigo.PadLeft(13, '0');
                        // Descriptions longer than 34 characters are cut to 34 and get "..."
                        // appended, so the printed text is at most 37 characters.
                        itemNFCE.Descricao = item.Prod_Descricao.Length > 34 ? item.Prod_Descricao.Substring(0, 34) + "..." : item.Prod_Descricao;
                        itemNFCE.Unidade = item.Prod_UnidadeComercial;
                        itemNFCE.Quant = item.Prod_QuantidadeComercial;
                        itemNFCE.ValorUni = item.Prod_ValorUnitario;
                        itemNFCE.ValorTotal = item.Prod_ValorTotalProdutos;
                        itemNFCE.ValorDesconto = item.Prod_ValorTotalDesconto;
                        // Observations longer than 48 characters are cut to 47; one of exactly 48
                        // characters is kept whole.
                        if (!string.IsNullOrEmpty(item.Lansazo_Observacao_Item))
                            itemNFCE.Observacao = item.Lansazo_Observacao_Item.Length > 48 ? item.Lansazo_Observacao_Item.Substring(0, 47) : item.Lansazo_Observacao_Item;
                        DanfeSimplificadaProdutos.Add(itemNFCE);
                    }
                }


                if (nfe.FormasPgto != null)
                {
                    // The change is added to the first payment whose description equals "1" and is
                    // then zeroed, so only that one row carries it.
                    decimal troco = nfe.Troco.HasValue ? nfe.Troco.Value : 0;
                    foreach (NFe_Forma_Pagamento forma in nfe.FormasPgto)
                    {
                        MV_Danf_Formas_Pgto formaPagto = new MV_Danf_Formas_Pgto();
                        // The comparison further down uses the description returned here, not the
                        // raw payment code, so the change is merged only if the facade returns "1"
                        // for that method.
                        formaPagto.FormaPagamento = ImpressoraTermicaFacede.RetornaDescricaoFormaPagamento(forma.FormaPagamento);
                        formaPagto.Valor = forma.Valor;
                        if (formaPagto.FormaPagamento == "1" && troco > 0)
                        {
                            formaPagto.Valor += troco;
                            troco = 0;
                        }

                        DanfeSimplificadaFormasPgto.Add(formaPagto);
                    }
                }

                // Whenever Troco has a value, zero included, a separate "Troco" row is added after
                // the payments, independently of the merge above. Example: a 50,00 payment with
                // 10,00 change and description "1" gives rows 60,00 and Troco 10,00.
                if (nfe.Troco.HasValue)
                {
                    MV_Danf_Formas_Pgto formaPagto = new MV_Danf_Formas_Pgto();
                    formaPagto.FormaPagamento = "Troco";
                    formaPagto.Valor = nfe.Troco.Value;
                    DanfeSimplificadaFormasPgto.Add(formaPagto);
                }

                // The header is added only after every other step succeeded, so the main data
                // source gets at most one row per call.
                DanfeSimplificada.Add(danfesimp);

            }
            catch (Exception ex)
            {
                string erro = string.Format("Erro ao CarregaDadosDanfeSimp(), Erro:{0}", ex.Message);
                throw ex;
            }

        }

        /// <summary>
        /// Chooses the layout and writes the PDF. Tipo_Formulario 6 on the form model selects the
        /// 58 mm NFC-e set; a missing model, such as the -1 passed by ImprimirCFeSat, keeps the
        /// default. Model "59" uses the SAT header with subreports, or a single cancellation layout
        /// when a cancellation key exists. For any other model no definition is loaded before
        /// rendering. The returned viewer is then printed by the caller.
        /// </summary>
        private ReportViewer GerarDANFE_Simplificado(NFe nfe, short idModeloFormulario)
        {
            ReportViewer reportViewer = new ReportViewer();

            Stream laudoStream = null;
            Stream prodStream = null;
            Stream formaPgtoStream = null;
            bool isDanfeNfceII = true;

            GER_Modelo_Formulario modeloFormulario = repositorio.Retorna<GER_Modelo_Formulario>(idModeloFormulario);
            if (modeloFormulario != null)
            {
                if (modeloFormulario.Tipo_Formulario == 6)
                    isDanfeNfceII = false;
            }

            if (nfe.Ide_ModeloDocumento == "65")
            {
                if (isDanfeNfceII)
                {
                    laudoStream = new MemoryStream(Recursos.Danfe_Simp_Nfce);
                    prodStream = new MemoryStream(Recursos.Danfe_Simp_Nfce_Prod);
                    formaPgtoStream = new MemoryStream(Recursos.Danfe_Simp_Nfce_Forma_Pgto);
                }
                else
                {
                    laudoStream = new MemoryStream(Recursos.Danfe_simp_nfce_58mm);
                    prodStream = new MemoryStream(Recursos.Danfe_simp_nfce_prod_58mm);
                    formaPgtoStream = new MemoryStream(Recursos.Danfe_simp_nfce_forma_pgto_58mm);
                }

                reportViewer.LocalReport.LoadReportDefinition(laudoStream);
                reportViewer.LocalReport.LoadSubreportDefinition("DanfeSimpProd", prodStream);
                reportViewer.LocalReport.LoadSubreportDefinition("DanfeSimpFormaPgto", formaPgtoStream);

                // Both handlers are attached to the same event; each checks ReportPath, so each
                // subreport receives only its own data source.
                reportViewer.LocalReport.SubreportProcessing += DanfeSimplificado_SubreportProcessing;
                reportViewer.LocalReport.SubreportProcessing += DanfeSimplificadoFormasPgto_SubreportProcessing;
            }
            if (nfe.Ide_ModeloDocumento == "59")
            {
                // A cancelled CF-e uses a layout with no subreports, so no handlers are attached
                // and the product and payment lists are not rendered.
                if (!string.IsNullOrEmpty(nfe.Sat_Can_ChaveConsulta))
                {
                    laudoStream = new MemoryStream(Recursos.Sat_Simp_cancelamento);
                    reportViewer.LocalReport.LoadReportDefinition(laudoStream);
                }
                else
                {
                    laudoStream = new MemoryStream(Recursos.Sat_Simp_cabecalho);
                    prodStream = new MemoryStream(Recursos.Danfe_Simp_Nfce_Prod);
                    formaPgtoStream = new MemoryStream(Recursos.Danfe_Simp_Nfce_Forma_Pgto);

                    reportViewer.LocalReport.LoadReportDefinition(laudoStream);
                    reportViewer.LocalReport.LoadSubreportDefinition("DanfeSimpProd", prodStream);
                    reportViewer.LocalReport.LoadSubreportDefinition("DanfeSimpFormaPgto", formaPgtoStream);

                    reportViewer.LocalReport.SubreportProcessing += DanfeSimplificado_SubreportProcessing;
                    reportViewer.LocalReport.SubreportProcessing += DanfeSimplificadoFormasPgto_SubreportProcessing;
                }

            }
            // The main data source name must match the "DanfeSimp" dataset inside the loaded
            // definitions.
            reportViewer.LocalReport.DataSources.Clear();
            reportViewer.LocalReport.DataSources.Add(new ReportDataSource("DanfeSimp", DanfeSimplificada));
            reportViewer.LocalReport.Refresh();
            reportViewer.RefreshReport();


            string mimeType = string.Empty;
            string encoding = string.Empty;
            string filenameExtension = string.Empty;
            Warning[] warning = null;
            string[] streamids = null;

            byte[] bytes = reportViewer.LocalReport.Render("PDF", null, out mimeType, out encoding, out filenameExtension, out streamids, out warning);

            var location = System.Reflection.Assembly.GetExecutingAssembly().Location;
            location = System.IO.Path.GetDirectoryName(location);
            // The folder uses the emission year and a two-digit month, so month 3 becomes "-03".
            // The full path is XML_NFe, then the emitter CNPJ, then year-month, then the access
            // key, under the assembly folder.
            string folder = string.Format("{0}-{1}", nfe.Ide_DataHoraEmissao.Year, nfe.Ide_DataHoraEmissao.Month.ToString().PadLeft(2, '0'));
            string path = string.Format("{0}\\{1}\\{2}\\{3}\\{4}", location, "XML_NFe", nfe.Emit_CNPJ, folder, nfe.Ide_ChaveAcessoNFe);

            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);

            string ext = string.Format("{0}{1}", nfe.Ide_ChaveAcessoNFe, ".pdf");
            path += "\\";
            string caminho = path + ext;

            // Deleted first because FileMode.CreateNew fails on an existing file, so reprinting a
            // document replaces its PDF.
            if (File.Exists(caminho))
                File.Delete(caminho);

            using (FileStream fs = new FileStream(caminho, FileMode.CreateNew, FileAccess.ReadWrite))
            {
                fs.Write(bytes, 0, bytes.Length);
                fs.Close();
            }

            return reportViewer;
        }

        /// <summary>
        /// Runs for every subreport; it only adds data when the product subreport is being
        /// processed.
        /// </summary>
        void DanfeSimplificado_SubreportProcessing(object sender, SubreportProcessingEventArgs e)
        {
            if (e.ReportPath == "DanfeSimpProd")
            {
                e.DataSources.Add(new ReportDataSource("DanfeSimpProd", DanfeSimplificadaProdutos));
            }
        }

        /// <summary>
        /// Same filter as the product handler, for the payment subreport.
        /// </summary>
        void DanfeSimplificadoFormasPgto_SubreportProcessing(object sender, SubreportProcessingEventArgs e)
        {
            if (e.ReportPath == "DanfeSimpFormaPgto")
            {
                e.DataSources.Add(new ReportDataSource("DanfeSimpFormaPgto", DanfeSimplificadaFormasPgto));
            }
        }

        /// <summary>
        /// The outer loop runs quantidadeViasContingencia times, and each pass rebuilds all rows,
        /// rewrites the PDF and prints quantVias copies. Example: 2 and 1 print two copies in
        /// total. With 0 nothing is printed, yet Sucesso is still returned.
        /// </summary>
        public Retorno_Impressao ImprimirNFCe(NFe nfce, string nomeImpressora, int quantVias, bool comDetalhamento, string tipoVia, bool emContigencia, short idModeloFormulario, short quantidadeViasContingencia)
        {
            Retorno_Impressao iRetorno = Retorno_Impressao.Sucesso;

            for (int i = 0; i < quantidadeViasContingencia; i++)
            {
                // Fresh lists on each pass keep rows from the previous pass out of the next
                // render.
                DanfeSimplificada = new List<MV_Danf_Simp>();
                DanfeSimplificadaProdutos = new List<MV_Danf_Simp_Prod>();
                DanfeSimplificadaFormasPgto = new List<MV_Danf_Formas_Pgto>();
                CarregaDadosDanfeSimp(nfce, emContigencia);
                using (ImpressaoReportViewerHelper impressaoViewer = new ImpressaoReportViewerHelper())
                {
                    ReportViewer viewer = GerarDANFE_Simplificado(nfce, idModeloFormulario);
                    impressaoViewer.Imprimir(viewer.LocalReport, nomeImpressora, quantVias);

                }
            }



            return iRetorno;
        }

        /// <summary>
        /// Loads the same data as printing but always uses the default NFC-e layout for model 65,
        /// without the form-model lookup. It renders EMF page images into m_streams instead of a
        /// PDF file, and errors are logged to the file log before being rethrown.
        /// </summary>
        public void Export(NFe nfce, bool emContigencia)
        {
            try
            {
                DanfeSimplificada = new List<MV_Danf_Simp>();
                DanfeSimplificadaProdutos = new List<MV_Danf_Simp_Prod>();
                DanfeSimplificadaFormasPgto = new List<MV_Danf_Formas_Pgto>();
                CarregaDadosDanfeSimp(nfce, emContigencia);
                ReportViewer reportViewer = new ReportViewer();

                Stream laudoStream = null;
                Stream prodStream = null;
                Stream formaPgtoStream = null;
               
                if (nfce.Ide_ModeloDocumento == "65")
                {
                    laudoStream = new MemoryStream(Recursos.Danfe_Simp_Nfce);

                    prodStream = new MemoryStream(Recursos.Danfe_Simp_Nfce_Prod);
                    formaPgtoStream = new MemoryStream(Recursos.Danfe_Simp_Nfce_Forma_Pgto);

                    reportViewer.LocalReport.LoadReportDefinition(laudoStream);
                    reportViewer.LocalReport.LoadSubreportDefinition("DanfeSimpProd", prodStream);
                    reportViewer.LocalReport.LoadSubreportDefinition("DanfeSimpFormaPgto", formaPgtoStream);

                    reportViewer.LocalReport.SubreportProcessing += DanfeSimplificado_SubreportProcessing;
                    reportViewer.LocalReport.SubreportProcessing += DanfeSimplificadoFormasPgto_SubreportProcessing;
                }
                if (nfce.Ide_ModeloDocumento == "59")
                {
                    if (!string.IsNullOrEmpty(nfce.Sat_Can_ChaveConsulta))
                    {
                        laudoStream = new MemoryStream(Recursos.Sat_Simp_cancelamento);
                        reportViewer.LocalReport.LoadReportDefinition(laudoStream);
                    }
                    else
                    {
                        laudoStream = new MemoryStream(Recursos.Sat_Simp_cabecalho);
                        prodStream = new MemoryStream(Recursos.Danfe_Simp_Nfce_Prod);
                        formaPgtoStream = new MemoryStream(Recursos.Danfe_Simp_Nfce_Forma_Pgto);

                        reportViewer.LocalReport.LoadReportDefinition(laudoStream);
                        reportViewer.LocalReport.LoadSubreportDefinition("DanfeSimpProd", prodStream);
                        reportViewer.LocalReport.LoadSubreportDefinition("DanfeSimpFormaPgto", formaPgtoStream);

                        reportViewer.LocalReport.SubreportProcessing += DanfeSimplificado_SubreportProcessing;
                        reportViewer.LocalReport.SubreportProcessing += DanfeSimplificadoFormasPgto_SubreportProcessing;
                    }

                }
                reportViewer.LocalReport.DataSources.Clear();
                reportViewer.LocalReport.DataSources.Add(new ReportDataSource("DanfeSimp", DanfeSimplificada));
                reportViewer.LocalReport.Refresh();
                reportViewer.RefreshReport();

                // The display name joins the key and the current day; it is metadata on the report
                // and does not affect the stream contents.
                reportViewer.LocalReport.DisplayName = nfce.Chave + "_" + System.DateTime.Now.ToString("dd/MM/yyyy");
                // The device info asks the "Image" renderer for EMF output rather than its default
                // image format.
                string deviceInfo =
                  "<DeviceInfo>" +
                  "  <OutputFormat>EMF</OutputFormat>  " +
                  "  </DeviceInfo>";

                // Must be assigned before Render, because CreateStream adds to this list for each
                // page.
                m_streams = new List<Stream>();

                Warning[] warnings;
                // Render calls CreateStream once per page and writes each page into the stream it
                // returns.
                reportViewer.LocalReport.Render("Image", deviceInfo, CreateStream, out warnings);

                // Rewinding lets the caller read each page from the start; after rendering, the
                // stream positions are at the end.
                foreach (Stream stream in m_streams)
                    stream.Position = 0;
            }
            catch (Exception ex)
            {
                FileLog.GravarLog(ex, "Export");
                throw ex;
            }


        }

        // Routine to provide to the report renderer, in order to
        //    save an image for each page of the report.
        private Stream CreateStream(string name, string fileNameExtension, Encoding encoding, string mimeType, bool willSeek)
        {
            // Relies on Export having created m_streams; called any other way, the list would be
            // null and Add would throw.
            Stream stream = new MemoryStream();
            m_streams.Add(stream);
            return stream;
        }

        /// <summary>
        /// Uses form model -1, so the default layout is kept, and prints one copy with an empty
        /// printer name, leaving the printer choice to ImpressaoReportViewerHelper. It always
        /// returns Sucesso if no exception is thrown.
        /// </summary>
        public Retorno_Impressao ImprimirCFeSat(NFe sat, bool comDetalhamento, string tipoVia, bool emContigencia, short idModeloFormulario)
        {
            Retorno_Impressao iRetorno = Retorno_Impressao.Sucesso;
            DanfeSimplificada = new List<MV_Danf_Simp>();
            DanfeSimplificadaProdutos = new List<MV_Danf_Simp_Prod>();
            DanfeSimplificadaFormasPgto = new List<MV_Danf_Formas_Pgto>();
            CarregaDadosDanfeSimp(sat, emContigencia);
            using (ImpressaoReportViewerHelper impressaoViewer = new ImpressaoReportViewerHelper())
            {
                ReportViewer viewer = GerarDANFE_Simplificado(sat, -1);
                impressaoViewer.Imprimir(viewer.LocalReport, string.Empty, 1);
            }

            return iRetorno;
        }

        /// <summary>
        /// Maps the emitter's IBGE state code to the public NFC-e consultation address printed on
        /// the receipt. Only codes 25, 29, 31 and 35 return a different address for homologation.
        /// Any unlisted code returns an empty string.
        /// </summary>
        public static string RetornaSiteConsultaNFCe(int codUfEmitente, int ambiente)
        {
            string url = "";
            switch (codUfEmitente)
            {
                case 11:
                    url = "www.sefin.ro.gov.br/nfce/consulta";
                    break;
                case 13:
                    url = "www.sefaz.am.gov.br/nfce/consulta";
                    break;
                case 15:
                    url = "www.sefa.pa.gov.br/nfce/consulta";
                    break;
                case 16:
                    url = "www.sefaz.ap.gov.br/nfce/consulta";
                    break;
                case 21:
                    url = "www.sefaz.ma.gov.br/nfce/consulta";
                    break;
                case 23:
                    url = "www.sefaz.ce.gov.br/nfce/consulta";
                    break;
                case 24:
                    url = "www.set.rn.gov.br/nfce/consulta";
                    break;
                case 25:
                    // Paraíba switches to its homologation path when the environment matches the
                    // Homologacao enum value cast to short.
                    if (ambiente == (short)TipoAmbiente_NFe.Homologacao)
                        url = "www.receita.pb.gov.br/nfcehom";
                    else
                        url = "www.receita.pb.gov.br/nfce/consulta";
                    break;
                case 26:
                    url = "nfce.sefaz.pe.gov.br/nfce/consulta";
                    break;
                case 29:
                    if (ambiente == (short)TipoAmbiente_NFe.Homologacao)
                        url = "http://hinternet.sefaz.ba.gov.br/nfce/consulta";
                    else
                        url = "www.sefaz.ba.gov.br/nfce/consulta";
                    break;
                case 31:
                    if (ambiente == (short)TipoAmbiente_NFe.Homologacao)
                        url = "http://hnfce.fazenda.mg.gov.br/portalnfce";
                    else
                        url = "http://nfce.fazenda.mg.gov.br/portalnfce";
                    break;
                case 32:
                    url = "www.sefaz.es.gov.br/nfce/consulta";
                    break;
                case 33:
                    url = "www.fazenda.rj.gov.br/nfce/consulta";
                    break;
                case 35:
                    if (ambiente == (short)TipoAmbiente_NFe.Homologacao)
                        url = "https://www.homologacao.nfce.fazenda.sp.gov.br/consulta";
                    else
                        url = "https://www.nfce.fazenda.sp.gov.br/consulta";
                    break;
                case 41:
                    url = "http://www.fazenda.pr.gov.br/nfce/consulta";
                    break;
                case 43:
                    url = "www.sefaz.rs.gov.br/nfce/consulta";
                    break;
                case 50:
                    url = "http://www.dfe.ms.gov.br/nfce/consulta";
                    break;
                case 52:
                    url = "www.sefaz.go.gov.br/nfce/consulta";
                    break;
                case 53:
                    url = "www.fazenda.df.gov.br/nfce/consulta";
                    break;
            }
            return url;
        }


        /// <summary>
        /// Prints the PDF through the file type's registered "printto" shell verb, so a PDF
        /// application that supports that verb must be installed. Quotes are stripped from the
        /// printer name before it is wrapped in quotes as the single argument.
        /// </summary>
        private void SendToPrinter(string caminhoArquivo)
        {
            PrintDialog printDialog = new PrintDialog();
            printDialog.PrinterSettings = new System.Drawing.Printing.PrinterSettings();

            System.Diagnostics.Process pdfProcess = new System.Diagnostics.Process();
            if (string.IsNullOrEmpty(NomeImpressora))
            {
                // If the dialog is cancelled, the method returns without printing and
                // NomeImpressora stays empty, so the next call asks again.
                if (System.Windows.Forms.DialogResult.OK == printDialog.ShowDialog())
                {
                    this.NomeImpressora = printDialog.PrinterSettings.PrinterName;
                }
                else
                    return;
            }

            if (NomeImpressora != null)
            {
                pdfProcess.StartInfo =
                   new System.Diagnostics.ProcessStartInfo()
                   {
                       CreateNoWindow = true,
                       Verb = "printto",
                       Arguments = "\"" + NomeImpressora.Replace("\"", string.Empty) + "\"",
                       FileName = caminhoArquivo
                   };
                // The process is started and not awaited or disposed here, and failures inside the
                // external application are not reported back.
                pdfProcess.Start();
            }

        }

        /// <summary>
        /// Pads the text on the right up to tamLinha columns and uppercases it by default. Example:
        /// "abc" becomes "ABC" followed by 64 spaces. Text longer than the line is left as is. tam
        /// + tamTexto equals tamLinha again, so PadRight receives the line width.
        /// </summary>
        private string AlinharEsquerda(string texto, bool pNovaLinha, bool pCaixaAlta = true, int tamLinha = 67)
        {
            if (string.IsNullOrEmpty(texto))
                texto = " ";

            if (pCaixaAlta)
                texto = texto.ToUpper();

            StringBuilder sb = new StringBuilder();
            int tamTexto = texto.Length;
            int tam = tamLinha - tamTexto;

            if (tam >= 0)
            {
                tam = tam + tamTexto;
                sb.Append(texto.PadRight(tam, ' '));
            }
            else
                sb.Append(texto);

            // The line ending is LF followed by CR, the reverse of the usual Windows order.
            if (pNovaLinha)
                sb.Append("\n\r");


            return sb.ToString();
        }

        /// <summary>
        /// Mirror of AlinharEsquerda. Example: "abc" becomes 64 spaces then "ABC"; text longer than
        /// 67 is left unpadded.
        /// </summary>
        private string AlinharDireita(string texto, bool pNovaLinha, bool pCaixaAlta = true, int tamLinha = 67)
        {
            if (string.IsNullOrEmpty(texto))
                texto = " ";

            if (pCaixaAlta)
                texto = texto.ToUpper();

            StringBuilder sb = new StringBuilder();
            int tamTexto = texto.Length;
            int tam = tamLinha - tamTexto;
            if (tam >= 0)
            {
                tam = tam + tamTexto;
                sb.Append(texto.PadLeft(tam, ' '));
            }
            else
                sb.Append(texto);

            if (pNovaLinha)
                sb.Append("\n\r");


            return sb.ToString();
        }

        /// <summary>
        /// Puts texto1 at the left and right-aligns texto2 so the pair fills tamLinha columns.
        /// Example: "Total" and "10,00" are separated by 57 spaces. If together they exceed the
        /// width, they are joined with no space.
        /// </summary>
        private string ImprimirDuasColunas(string texto1, string texto2, bool pNovaLinha, bool pCaixaAlta = true, int tamLinha = 67)
        {
            if (string.IsNullOrEmpty(texto1))
                texto1 = " ";

            if (string.IsNullOrEmpty(texto2))
                texto2 = " ";

            if (pCaixaAlta)
            {
                texto1 = texto1.ToUpper();
                texto2 = texto2.ToUpper();
            }

            StringBuilder sb = new StringBuilder();
            int tamTexto1 = texto1.Length;
            int tamTexto2 = texto2.Length;


            int tam = tamLinha - (tamTexto1 + tamTexto2);
            sb.Append(texto1);
            if (tam >= 0)
            {
                tam = tam + tamTexto2;
                sb.Append(texto2.PadLeft(tam, ' '));
            }
            else
                sb.Append(texto2);


            if (pNovaLinha)
                sb.Append("\n\r");

            return sb.ToString();
        }

        /// <summary>
        /// Left padding is (tamLinha - length) / 2 - 1 with integer division, and the right side
        /// fills the rest of the line. Example: "ABC" gets 31 spaces on the left and 33 on the
        /// right, 67 in total. Text of 66 or 67 characters gives -1 and is appended unpadded, while
        /// 65 characters gives 0 left and 2 right.
        /// </summary>
        private string CentralizarTexto(string texto, bool pNovaLinha, bool pCaixaAlta = true, int tamLinha = 67)
        {
            if (string.IsNullOrEmpty(texto))
                texto = " ";

            if (pCaixaAlta)
                texto = texto.ToUpper();

            StringBuilder sb = new StringBuilder();
            int tamTexto = texto.Length;
            int tam = tamLinha - tamTexto;

            tam = (tam / 2) - 1;
            if (tam >= 0)
            {
                int padEsquerda = (tam + tamTexto);
                int padDireita = tamLinha - (tam + tamTexto);
                sb.Append(texto.PadLeft(padEsquerda, ' '));
                sb.Append("".PadRight(padDireita, ' '));
            }
            else
                sb.Append(texto);

            if (pNovaLinha)
                sb.Append("\n\r");


            return sb.ToString();
        }

        /// <summary>
        /// Builds 67 spaces and passes them to FormatarTexto, which in this class returns 0, so the
        /// method always returns 0.
        /// </summary>
        private int ImprimirLinha()
        {
            int tamLinha = 67;
            string img = img = " ";
            StringBuilder texto2 = new StringBuilder();
            int tam = img.Length;
            int final = tamLinha / tam;
            for (int i = 0; i < final; i++)
            {
                texto2.Append(img);
            }

            return FormatarTexto(texto2.ToString(), TipoLetra.Comprimido, 0, 1, 0, 0);
        }

        /// <summary>
        /// Repeats the character tamLinha times, for example '-' gives 67 dashes. A char's string
        /// form always has length 1, so the count equals tamLinha.
        /// </summary>
        private string PreencherLinha(char pCaracter, bool pNovaLinha, int tamLinha = 67)
        {


            string img = pCaracter.ToString();

            if (string.IsNullOrEmpty(img))
                img = " ";
            StringBuilder texto = new StringBuilder();
            int tam = img.Length;
            int final = tamLinha / tam;
            for (int i = 0; i < final; i++)
            {
                texto.Append(img);
            }

            if (pNovaLinha)
                texto.Append("\n\r");

            return texto.ToString();
        }

        #region Interface

        /// <summary>
        /// The device-level interface members below do no I/O: they return fixed codes (0, 1 or
        /// Sucesso) regardless of their arguments, so callers cannot detect a missing printer
        /// through them.
        /// </summary>
        public int IniciarPorta(string porta)
        {
            return 0;
        }

        public int AbrirGaveta()
        {
            int ret = 1;
            return ret;
        }

        public Retorno_Comunicacao FecharPorta()
        {
            int retorno = 1;
            return retorno == 1 ? Retorno_Comunicacao.Sucesso : Retorno_Comunicacao.Erro;
        }

        public int LerStatus()
        {
            return 1;
        }

        public int AcionarGuilhotina(TipoCorteGuilhotina tipoCorte)
        {
            return 0;
        }

        public int ImprimirBmpEspecial(string caminho, int x, int y, int angulo)
        {
            return 0;
        }

        public int FormatarTexto(string texto, TipoLetra tipoLetra, int italico, int sublinhado, int expandido, int enfatizado)
        {
            return 0;
        }

        /// <summary>
        /// The tag, QR generation and QR printing members throw NotSupportedException, so callers
        /// must not route these operations to this implementation.
        /// </summary>
        public int ImprimeTextoTag(string texto)
        {
            throw new NotSupportedException();
        }

        public int GerarQRCode(string caminhoImagem, string dados)
        {
            throw new NotSupportedException();
        }

        public int ImprimirQRCode(string dados)
        {
            throw new NotSupportedException();
        }
        #endregion

        /// <summary>
        /// Closes only the page streams created by Export; the viewers and temporary streams
        /// created elsewhere are not tracked here. Because the list is set to null, a second call
        /// does nothing.
        /// </summary>
        public void Dispose()
        {
            if (m_streams != null)
            {
                foreach (Stream stream in m_streams)
                    stream.Close();
                m_streams = null;
            }
        }
    }
}
