/*
 * Drives a thermal receipt printer through an HPRTPrinter object to print a management report, an
 * NFC-e receipt (DANFE NFC-e) and a CF-e SAT extract, including the cancellation variant. The
 * printer field links the calls. IniciarComunicacao creates the printer and opens the port. The
 * print methods then lay out each line as text, padded to a 48-column width by the private
 * alignment helpers, and send it with PrintText. Each successful print cuts the paper and closes
 * the port through FecharPorta, so a caller opens the port again with IniciarComunicacao before
 * each print.
 */
using SelreNex.Dominio.Entidades;
using SelreNex.Dominio.Util;
using Lansazo.Framework.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.IO;

namespace MelreDor.Termicas.Elgin
{
    /// <summary>
    /// Implements IImpressoraTermica for one printer model. It keeps a single printer handle that
    /// IniciarComunicacao opens and FecharPorta closes, which the layout methods share.
    /// </summary>
    public class ImpressaoElgin : IImpressoraTermica
    {
        /// <summary>
        /// Printer handle shared by every method. It stays null until IniciarComunicacao runs, and
        /// the print methods test for null to detect that no connection was made.
        /// </summary>
        private HPRTPrinter printer = null;
        /// <summary>
        /// Port text given to the constructor and placed into the connection string by
        /// IniciarComunicacao. It is a serial port name or a network target, depending on the rede
        /// flag.
        /// </summary>
        private string _porta = string.Empty;

        /// <summary>
        /// Only stores the port, so building the object does no I/O. The device is first touched in
        /// IniciarComunicacao.
        /// </summary>
        public ImpressaoElgin(string porta)
        {
            _porta = porta;
        }


        #region IImpressoraTermica

        /// <summary>
        /// Creates the printer handle, opens the port and reads the device state once. Open failure
        /// and the offline state give Impressora_offline, and an empty paper state gives
        /// Impressora_sem_papel. Any other status value is treated as success. The handle is
        /// assigned before the port is opened, so it stays set even when the method returns an
        /// error.
        /// </summary>
        public Retorno_Comunicacao IniciarComunicacao(bool rede)
        {
            Retorno_Comunicacao resposta = Retorno_Comunicacao.Sucesso;

            if ((printer = new HPRTPrinter("I9")) == null)
            {                
                return Retorno_Comunicacao.Erro;
            }

            printer.Model = "I9";

            // The connection string has two forms. For rede it is "NET," followed by the port.
            // Otherwise it is the port followed by a fixed 19200 baud setting, so "COM3" becomes
            // "COM3,BAUDRATE_19200".
            string vPort = string.Empty;

            if (rede)
            {
                vPort = string.Format("NET,{0}", _porta);
            }
            else
                vPort = string.Format("{0},BAUDRATE_19200", _porta);


            // A nonzero return from PortOpen is read as a failure to reach the device and reported
            // as offline, without checking the state.
            if(printer.PortOpen(vPort) != 0)
            {
                return Retorno_Comunicacao.Impressora_offline;
            }


            // The status is written through the ref argument, and only that value is examined
            // below. It is compared for equality with single state constants, so a value that
            // matches neither constant falls through to success.
            uint pnPrinterStatus = 0;
            printer.CheckPrinterState(ref pnPrinterStatus);

            if(pnPrinterStatus == Constants.STS_OFFLINE)
                return Retorno_Comunicacao.Impressora_offline;
            else if(pnPrinterStatus == Constants.STS_PAPEREMPTY)
                return Retorno_Comunicacao.Impressora_sem_papel;                

            return resposta;
        }

        /// <summary>
        /// Prints the report lines as one block, centered in normal size, then feeds one line, cuts
        /// and closes the port. If the first PrintText returns nonzero, it sets msgErro and returns
        /// at once, before the cut and before FecharPorta. Without an open handle it returns
        /// Erro_Generico with an empty message.
        /// </summary>
        public TipoRetorno_RelatorioGerencial ImprimirRelatorioGerencial(List<string> textoRelatorio, out string msgErro)
        {
            msgErro = string.Empty;

            if (printer == null)
                return TipoRetorno_RelatorioGerencial.Erro_Generico;

            // The lines are joined with no separator, so each entry in textoRelatorio must carry
            // its own line break to print on a line of its own.
            StringBuilder strTexto = new StringBuilder();
            foreach(string txt in textoRelatorio)
            {
                strTexto.Append(txt);
            }

            // Only this call's result decides between success and error. Later calls in this
            // method do not change the returned value.
            int retorno = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);

            if (retorno != 0)            
            {
                msgErro = "Erro na impressão.";

                return TipoRetorno_RelatorioGerencial.Erro_Generico;
            }

            // The cleared builder followed by AppendLine holds only the environment newline.
            // Printing it advances the paper one line before the cut.
            strTexto.Clear();
            strTexto.AppendLine();

            retorno = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);

            printer.CutPaper(Constants.FULL_CUT, 0);

            // Closing here means the next report or receipt needs IniciarComunicacao again.
            FecharPorta();

            return TipoRetorno_RelatorioGerencial.Impressao_Sucesso;
        }

        /// <summary>
        /// Lays out a DANFE NFC-e top to bottom. The sections are: emitter header, optional item
        /// detail, totals and payments, tax notice, environment and contingency notices, number and
        /// date, copy label, consultation site, access key, consumer, notes, QR code and protocol.
        /// It ends with a cut and closes the port. retorno3 is overwritten by each plain
        /// assignment. Only the QR code call and the calls joined to it with |= after it decide
        /// whether Sucesso is returned.
        /// </summary>
        public Retorno_Impressao ImprimirNFCe(NFe nfce, string nomeImpressora, int quantVias, bool comDetalhamento, string tipoVia, bool emContigencia, short idModeloFormulario, short quantidadeViasContingencia)
        {
            Retorno_Impressao resposta = Retorno_Impressao.Erro;
            
            if (printer == null)
                return resposta;

            // The printer is reset and the character set is chosen before any text, so accented
            // characters such as those in "Não" and "Emissão" print with the WPC1252 table.
            printer.Initialize();
            printer.SetCharacterSet(Constants.CHARACTERSET_WPC1252);

            // A 48-character row of underscores ending in "\n\r". It is reused as the separator
            // above the header, above the DANFE title and at the end of the receipt.
            string linhaTraco = PreencherLinha('_', true);

            //linha de identificacao e caracteristicas do emitente

            int retorno3 = 0;
            // The logo is looked up as Resources\icone_nfce.png next to the running assembly. It
            // is printed only when that file exists, so a missing file just leaves the logo out.
            string enderecoImagem = Assembly.GetExecutingAssembly().Location;
            enderecoImagem = Path.GetDirectoryName(enderecoImagem);
            string caminhoIcone = string.Format(@"{0}\Resources\icone_nfce.png", enderecoImagem);
            if (File.Exists(caminhoIcone))
            {
                 retorno3 = printer.PrintImage(caminhoIcone, 3);

            }

            StringBuilder strTexto = new StringBuilder();

            strTexto.Append(linhaTraco);
            // The separator and the upper-cased company name are sent together in one bold,
            // centered call.
            strTexto.Append(CentralizarTexto(nfce.Emit_NomeRazaoSocial,true,true));

            retorno3 = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_FONT_BOLD, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
            strTexto.Clear();

            string cnpj = TextoHelper.FormatarCNPJ(nfce.Emit_CNPJ);
            cnpj = string.Format("CNPJ: {0}", cnpj);
            // An empty state registration prints as "0", while an empty municipal registration
            // prints as nothing. For example, "IE:0 IM:" appears when both are missing.
            string IE = string.IsNullOrEmpty(nfce.Emit_InscricaoEstadual) ? "0" : nfce.Emit_InscricaoEstadual;
            string IM = string.IsNullOrEmpty(nfce.Emit_InscricaoMunicipal) ? "" : nfce.Emit_InscricaoMunicipal;
            string textoIE = string.Format("IE:{0} IM:{1}", IE, IM);

            strTexto.Append(ImprimirDuasColunas(cnpj, textoIE, true, true));
            retorno3 = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
            strTexto.Clear();

            // A null complement becomes empty and is cut to 20 characters. This keeps the address
            // line near the 48-column width. A 30-character complement keeps only its first 20
            // characters.
            string complemento = nfce.Emit_Complemento ?? string.Empty;
            if (complemento.Length > 20)
                complemento = complemento.Substring(0, 20);

            // The address is formatted as street-number complement city-state and left aligned. An
            // address longer than 48 characters is not cut by AlinharEsquerda, so the printer
            // wraps it.
            string endereco = string.Format("{0}-{1} {2} {3}-{4}", nfce.Emit_Logradouro, nfce.Emit_Numero, complemento, nfce.Emit_NomeMunicipio, nfce.Emit_SiglaUF);

            strTexto.Append(AlinharEsquerda(endereco, true, true));

            retorno3 = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_LEFT, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
            strTexto.Clear();

            string textoDANFE = "DANFE NFC-e";

            strTexto.Append(linhaTraco);
            strTexto.Append(CentralizarTexto(textoDANFE, true, false));
            retorno3 = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE | Constants.TEXT_FONT_BOLD, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
            strTexto.Clear();

            strTexto.Append(CentralizarTexto("Documento Auxiliar da Nota Fiscal de Consumidor Eletronica", true, false));
            retorno3 = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
            strTexto.Clear();


            strTexto.Append(CentralizarTexto("Não permite aproveitamento de credito ICMS", true, false));            
            retorno3 = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_FONT_UNDERLINE_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);

            //calculando o valor total pelos itens
            decimal valorTotalPelosItens = 0;
            // The total is summed from the items' product totals instead of read from a header
            // field. It is used both for the detail total and for Valor Total below.
            valorTotalPelosItens = nfce.Produtos.Sum(x => x.Prod_ValorTotalProdutos);
            
            // The detail block is printed only when comDetalhamento is set. It lists each item on
            // two lines and then the product total, while the item count and the totals below
            // print in both cases.
            if (comDetalhamento)
            {
                strTexto.Clear();
                strTexto.Append(CentralizarTexto("Detalhamento", true, true));                
                retorno3 = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE | Constants.TEXT_FONT_BOLD, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);

                strTexto.Clear();
                // AppendLine adds the environment newline to a header that is not padded, unlike
                // the padded lines built by the helpers.
                strTexto.AppendLine("Item Codigo        Descricao");
                retorno3 = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_LEFT, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);

                strTexto.Clear();
                // The column header keeps its mixed case because pCaixaAlta is false. It is
                // printed underlined to separate the header from the first item.
                strTexto.AppendLine(ImprimirDuasColunas("     Qtde     Un        Vl Unit", "Vl Total", false, false));
                retorno3 = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_LEFT, Constants.TEXT_FONT_UNDERLINE_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);

                int contItem = 0;
                int totalItens = nfce.Produtos.Count;
                // Each item prints two lines. The first has sequence, code and description, and
                // the second has quantity, unit, unit price and line total.
                foreach (NFe_Item item in nfce.Produtos)
                {
                    strTexto.Clear();

                    contItem++; //sequencia
                    // The sequence is padded to two digits, so item 7 prints as "07". Item 100
                    // prints as "100", because PadLeft never truncates.
                    string strSequencia = contItem.ToString().PadLeft(2, '0');
                    // The product code is left-padded with zeros to 13 characters, so "123"
                    // becomes "0000000000123". Longer codes stay as they are.
                    string codigoProduto = item.Prod_Codigo.PadLeft(13, '0');
                    // A description longer than 49 characters keeps its first 49 followed by "..."
                    // (52 characters).
                    string descProd = item.Prod_Descricao.Length > 49 ? item.Prod_Descricao.Substring(0, 49) + "..." : item.Prod_Descricao;

                    string textoLinha1 = string.Format("{0}   {1} {2}", strSequencia, codigoProduto, descProd);
                    // The first line is cut to 47 characters only when it exceeds 48. For example,
                    // 2 sequence + 3 spaces + 13 code + 1 space + a 52-character description gives
                    // 71 characters, which are cut to 47. A 20-character description gives 39
                    // characters, which are kept and padded to 48.
                    strTexto.Append(AlinharEsquerda(textoLinha1.Length > 48 ? textoLinha1.Substring(0, 47) : textoLinha1, true, true));

                    retorno3 = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_LEFT, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);

                    strTexto.Clear();
                    // The quantity is padded on the right to 7 characters, and both prices are
                    // padded on the left to 9 characters. The "n2" format follows the current
                    // culture, so 1234.5 prints with two decimals and the culture's group and
                    // decimal signs.
                    string strquant = item.Prod_QuantidadeComercial.ToString().PadRight(7, ' ');
                    string strUN = item.Prod_UnidadeComercial;
                    string strValUnitario = item.Prod_ValorUnitario.ToString("n2").PadLeft(9, ' ');
                    string strValTotal = item.Prod_ValorTotalProdutos.ToString("n2").PadLeft(9, ' ');
                    string textoLinha2 = string.Format("     {0}  {1}     {2}", strquant, strUN, strValUnitario);
                    strTexto.Append(ImprimirDuasColunas(textoLinha2, strValTotal, true, true));

                    // Only the last item's second line is underlined, which draws a rule between
                    // the item list and the product total.
                    if (contItem < totalItens)
                        retorno3 = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
                    else
                        retorno3 = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_FONT_UNDERLINE_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
                }

                //imprimir a soma dos produtos
                strTexto.Clear();
                string totPart = valorTotalPelosItens.ToString("n2");
                // The 48 passed here equals the helper's default width.
                strTexto.Append(ImprimirDuasColunas("Total Dos Produtos", totPart, true, true, 48));                
                retorno3 = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
            }

            strTexto.Clear();
            // The item count is printed whether or not the detail block was printed.
            string qtdItens = nfce.Produtos.Count.ToString();
            strTexto.Append(ImprimirDuasColunas("Qtd de itens", qtdItens, true, true));
            retorno3 = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);


            // The discount is summed from the items' discount totals. The Desconto line appears
            // only when that sum is positive.
            decimal total_Part = nfce.Produtos.Sum(x => x.Prod_ValorTotalDesconto);
            if (total_Part > 0)
            {
                strTexto.Clear();
                strTexto.Append(ImprimirDuasColunas("Desconto", total_Part.ToString("n2"), true, true));                
                retorno3 = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
            }

            strTexto.Clear();
            // The amount due is the item total minus the discount. For example, items of 10.00 and
            // 5.50 with 1.50 of discount give 14.00.
            decimal valor_Part = valorTotalPelosItens - total_Part;
            strTexto.Append(ImprimirDuasColunas("Valor Total", valor_Part.ToString("n2"), true, true));            
            retorno3 = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);

            strTexto.Clear();
            strTexto.Append(ImprimirDuasColunas("Forma de pagamento", "Valor Pago", true, true));            
            retorno3 = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
            strTexto.Clear();

            // All payment lines are collected in the builder and sent in a single PrintText call.
            // An empty payment list sends an empty string.
            foreach (NFe_Forma_Pagamento fPgto in nfce.FormasPgto)
            {
                string descricaoForma = ImpressoraTermicaFacede.RetornaDescricaoFormaPagamento(fPgto.FormaPagamento);

                // pCaixaAlta is false, so payment descriptions keep the case returned by
                // RetornaDescricaoFormaPagamento.
                strTexto.Append(ImprimirDuasColunas(descricaoForma, fPgto.Valor.ToString("n2"), true, false));
            }

            retorno3 = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
            strTexto.Clear();
            
            // A null Troco counts as zero, so the change line appears only for a positive amount.
            decimal troco = 0;
            if (nfce.Troco != null)
                troco = nfce.Troco.Value;

            if(troco > 0)
            {
                strTexto.Append(ImprimirDuasColunas("Troco", troco.ToString("n2"), true, true));                
                retorno3 = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
            }

            ImprimirLinha();

            strTexto.Clear();
            // A tax value of zero or less prints as the literal "0,00". A positive value uses the
            // "n2" format of the current culture.
            string totalTributos = nfce.Icms_ValorTatalAproxTrib > 0 ? nfce.Icms_ValorTatalAproxTrib.ToString("n2") : "0,00";
            string textoTotalTributos = string.Format("Valor Aprox. Tributos (Lei 12.741/2012) {0}", totalTributos);
            strTexto.Append(CentralizarTexto(textoTotalTributos, true, false));

            retorno3 = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_FONT_UNDERLINE_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);

            strTexto.Clear();
            // Ide_Ambiente equal to 2 adds the two homologation lines. They share one builder with
            // the contingency line, so any mix of the notices goes out in one PrintText call, and
            // an empty string goes out when neither applies.
            if (nfce.Ide_Ambiente == (short) 2)
            {
                /// Homologacao
                strTexto.Append(CentralizarTexto("EMITIDA EM AMBIENTE DE HOMOLOGACAO - ", true, true));
                strTexto.Append(CentralizarTexto("SEM VALOR FISCAL", true, true));
            }

            if (emContigencia)
            {
                strTexto.Append(CentralizarTexto("EMITIDA  EM  CONTINGENCIA", true, true));
            }
                    
            retorno3 = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
            strTexto.Clear();

            // The number is padded to 9 digits and the series to 3, so number 1234, series 1
            // prints "NF: 000001234 SERIE:001" after upper-casing.
            string numeroNota = nfce.Ide_NumeroNF.ToString().PadLeft(9, '0');
            string serieNota = nfce.Ide_Serie.ToString().PadLeft(3, '0');

            string textoNota = string.Format("NF: {0} Serie:{1}", numeroNota, serieNota);
            strTexto.Append(CentralizarTexto(textoNota, true, true));            
            retorno3 = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
            strTexto.Clear();
            
            // The emission date uses a fixed day/month/year 24-hour pattern, so it looks the same
            // under any culture.
            string textoData = nfce.Ide_DataHoraEmissao.ToString("dd/MM/yyyy HH:mm:ss");

            string textoEmissao = string.Format("Emissão:{0}", textoData);
            strTexto.Append(CentralizarTexto(textoEmissao, true, true));            
            retorno3 = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
            strTexto.Clear();


            strTexto.Append(CentralizarTexto("Via " + tipoVia, true, true));            
            
            retorno3 = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
            strTexto.Clear();
            
            strTexto.Append(CentralizarTexto("Consulta pela chave de acesso em:", true, false));

            // The consultation address comes from the facade, chosen by the emitter's state code
            // and the environment.
            string siteConsulta = ImpressoraTermicaFacede.RetornaSiteConsultaNFCe(nfce.Ide_CodUFEmitente, nfce.Ide_Ambiente);

            strTexto.Append(CentralizarTexto(siteConsulta, true, false));
            retorno3 = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
            strTexto.Clear();


            strTexto.Append(CentralizarTexto("CHAVE DE ACESSO", true, true));
            retorno3 = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);

            strTexto.Clear();
            // With RightToLeft, the pattern matches groups of four characters counted from the
            // end. It puts a space before each group that is not at the start. A 44-character key
            // becomes 11 groups with 10 spaces, 54 characters in all.
            string chaveAcesso = System.Text.RegularExpressions.Regex.Replace(nfce.Ide_ChaveAcessoNFe, "(?!^).{4}", " $0",
                                        System.Text.RegularExpressions.RegexOptions.RightToLeft);

            // Cutting at 29 splits the key after the sixth group (24 characters plus 5 spaces),
            // and the second line holds the last five groups with a leading space. A formatted key
            // shorter than 29 characters would make Substring throw.
            strTexto.Append(CentralizarTexto(chaveAcesso.Substring(0, 29), true, true));
            strTexto.Append(CentralizarTexto(chaveAcesso.Substring(29), true, true));

            retorno3 = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
            ImprimirLinha();

            strTexto.Clear();
            // A consumer with neither CNPJ nor CPF is printed as not identified. Otherwise, a CNPJ
            // takes priority over a CPF when both are filled.
            if(string.IsNullOrEmpty(nfce.Dest_CNPJ) && string.IsNullOrEmpty(nfce.Dest_CPF))
            {
                strTexto.Clear();
                strTexto.Append(CentralizarTexto("CONSUMIDOR NAO IDENTIFICADO", true, true));
                retorno3 = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
            }
            else
            {
                strTexto.Clear();

                string textoTipoCons = string.Empty;
                string numCPFCNPJ = string.Empty;
                if (!string.IsNullOrEmpty(nfce.Dest_CNPJ))
                {
                    numCPFCNPJ = TextoHelper.FormatarCNPJ(nfce.Dest_CNPJ);
                    textoTipoCons = "CNPJ";
                }
                else
                {
                    numCPFCNPJ = TextoHelper.FormatarCPF(nfce.Dest_CPF);
                    textoTipoCons = "CPF";
                }


                string textoCliente = string.Format("CONSUMIDOR: {0} - {1}:{2}", nfce.Dest_NomeRazaoSocial, textoTipoCons, numCPFCNPJ);

                strTexto.Append(CentralizarTexto(textoCliente, true, true));
                retorno3 = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);

                string textoLogradouro = string.IsNullOrEmpty(nfce.Dest_Logradouro) ? "" : nfce.Dest_Logradouro;
                string textoNum = string.IsNullOrEmpty(nfce.Dest_Numero) ? "" : nfce.Dest_Numero;
                string textoBairro = string.IsNullOrEmpty(nfce.Dest_Bairro) ? "" : nfce.Dest_Bairro;

                // The street, number and district are joined with single spaces, so when all are
                // empty the text is only two spaces. The Trim test below then skips the line.
                string textoEnd = string.Format("{0} {1} {2}", textoLogradouro, textoNum, textoBairro);

                // Each part of the consumer address prints on its own line only when it has some
                // text. This avoids blank padded lines for consumers without an address.
                if (!string.IsNullOrEmpty(textoEnd.Trim()))
                {
                    strTexto.Clear();
                    strTexto.Append(CentralizarTexto(textoEnd, true, true));
                    retorno3 = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
                }
                
                string textoMun = string.IsNullOrEmpty(nfce.Dest_NomeMunicipio) ? "" : nfce.Dest_NomeMunicipio;
                string textoUF = string.IsNullOrEmpty(nfce.Dest_SiglaUF) ? "" : nfce.Dest_SiglaUF;
                string textoEnd2 = string.Format("{0} {1}", textoMun, textoUF);

                if (!string.IsNullOrEmpty(textoEnd2.Trim()))
                {
                    strTexto.Clear();
                    strTexto.Append(CentralizarTexto(textoEnd2, true, true));
                    retorno3 = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
                }
            }
            
            ImprimirLinha();

            // Writes back into the nfce object passed in, so after this call the caller sees an
            // empty string where Info_Complementares was null.
            nfce.Info_Complementares = string.IsNullOrEmpty(nfce.Info_Complementares) ? "" : nfce.Info_Complementares;

            if (!string.IsNullOrEmpty(nfce.Info_Complementares))
            {
                strTexto.Clear();
                // The notes are neither upper-cased nor given a line break. AlinharEsquerda pads
                // them to 48 only when shorter, so longer notes wrap on the printer.
                strTexto.Append(AlinharEsquerda("Info:" + nfce.Info_Complementares, false, false));
                retorno3 = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_LEFT, Constants.TEXT_FONT_UNDERLINE_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
            }

            strTexto.Clear();
            strTexto.Append(CentralizarTexto("Consulta via leitor de  QR CODE", true, false));
            retorno3 = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
                        
            string urlQRCode = string.Empty;
            // The QR code content is computed from the whole nfce by QRCodeHelper. The false
            // argument asks for the normal, non-cancellation value.
            QRCodeHelper help = new QRCodeHelper();
            urlQRCode = help.CalcularValorQRCode(nfce, false);

            // This plain assignment drops the results of every earlier call. From here on, the
            // following calls join their results with |=, and the combined value decides the
            // returned status.
            retorno3 = printer.PrintSymbol(Constants.SYMBOL_QRCODE2, urlQRCode, Constants.QRCODE_ERROR_CORRECTION_LEVEL_M, 3,1, Constants.ALIGNMENT_CENTER);
            
            strTexto.Clear();

            strTexto.Append("\r\n"); 
            // A bare line break after the QR code moves the paper before the protocol or closing
            // line.
            retorno3 |= printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);

            // The protocol number and authorization time print only for a receipt not issued in
            // contingency, because a contingency note has no authorization yet.
            if (!emContigencia)
            {
                strTexto.Clear();
                string protocolo = string.Format("Protocolo de autorizacao: {0}", nfce.Protocolo);
                string DataAutorizacao = nfce.DataHoraAutorizacao.ToString("dd/MM/yyyy HH:mm:ss");
                strTexto.Append(CentralizarTexto(protocolo, true, false));
                strTexto.Append(CentralizarTexto(DataAutorizacao, true, false));
                retorno3 |= printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
            }

            strTexto.Clear();
            strTexto.Append(linhaTraco + "\r\n");
            retorno3 |= printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);

            // The cut result is joined into retorno3, so a failed cut also makes the method return
            // Erro.
            retorno3 |= printer.CutPaper(Constants.FULL_CUT, 0);

            FecharPorta();

            // Zero after the OR chain means every call from the QR code onward returned zero.
            if (retorno3 == 0)
                resposta = Retorno_Impressao.Sucesso;

            return resposta;
        }

        /// <summary>
        /// Lays out a CF-e SAT extract. When cancelamento is set, it leaves out the item and
        /// payment details and prints only the total. It then adds a second block with the
        /// cancellation's SAT data, key, barcodes and QR code. Like the NFC-e method, it ends with
        /// a cut and FecharPorta. retorno is reassigned by most calls, so the returned status
        /// depends only on the final line break and the cut.
        /// </summary>
        public Retorno_Impressao ImprimirCFeSat(NFe nfce, bool comDetalhamento, string tipoVia, bool cancelamento, short idModeloFormulario)
        {
            Retorno_Impressao resposta = Retorno_Impressao.Erro;

            if (printer == null)
                return resposta;

            // The printer is reset and then set to the PORTUGUESE character set, unlike the NFC-e
            // layout, which uses WPC1252.
            printer.Initialize();

            printer.SetCharacterSet(Constants.CHARACTERSET_PORTUGUESE);

            string linhaTraco = PreencherLinha('_', true);

            int retorno = 0;

            StringBuilder strTexto = new StringBuilder();
            strTexto.Append(linhaTraco);
            // The trade name and the company name are centered, upper-cased and sent in bold
            // together with the opening separator.
            strTexto.Append(CentralizarTexto(nfce.Emit_NomeFantasia, true, true));
            strTexto.Append(CentralizarTexto(nfce.Emit_NomeRazaoSocial, true, true));
            retorno = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_FONT_BOLD, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
            strTexto.Clear();

            string complemento = nfce.Emit_Complemento ?? string.Empty;
            if (complemento.Length > 20)
                complemento = complemento.Substring(0, 20);

            string endereco = string.Format("{0}-{1} {2} {3}-{4}", nfce.Emit_Logradouro, nfce.Emit_Numero, complemento, nfce.Emit_NomeMunicipio, nfce.Emit_SiglaUF);

            strTexto.Append(CentralizarTexto(endereco, true, true));
            retorno = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
            strTexto.Clear();

            string cnpj = TextoHelper.FormatarCNPJ(nfce.Emit_CNPJ);
            cnpj = string.Format("CNPJ: {0}", cnpj);
            // Here an empty state registration prints as nothing, whereas the NFC-e layout prints
            // "0".
            string IE = string.IsNullOrEmpty(nfce.Emit_InscricaoEstadual) ? "" : nfce.Emit_InscricaoEstadual;
            string IM = string.IsNullOrEmpty(nfce.Emit_InscricaoMunicipal) ? "" : nfce.Emit_InscricaoMunicipal;
            string textoIE = string.Format("IE:{0} IM:{1}", IE, IM);

            // pCaixaAlta is false, so "CNPJ:" and the registration labels keep their given case.
            // The two parts are pushed to opposite ends of the 48 columns.
            strTexto.Append(ImprimirDuasColunas(cnpj, textoIE, false, true));
            retorno = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
            strTexto.Clear();

            strTexto.Append(linhaTraco);

            // The extract number is printed as given, with no zero padding.
            string textoNota = string.Format("Extrato No.{0}", nfce.Ide_NumeroNF);            
            strTexto.Append(CentralizarTexto(textoNota, true, false));
            retorno = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);

            // The title is bold in both cases. When cancelling, a separate bold and underlined
            // "CANCELAMENTO" line is added, and otherwise the title itself is underlined.
            if (cancelamento)
            {
                strTexto.Clear();                
                strTexto.Append(CentralizarTexto("CUPOM FISCAL ELETRÔNICO - SAT", true, false));
                    retorno = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_FONT_BOLD, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
                    
                strTexto.Clear();                
                strTexto.Append(CentralizarTexto("CANCELAMENTO", true, false));                
                retorno = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_FONT_BOLD | Constants.TEXT_FONT_UNDERLINE_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);

                    
            }
            else
            {
                strTexto.Clear();
                strTexto.Append(CentralizarTexto("CUPOM FISCAL ELETRÔNICO - SAT", true, false));
                retorno = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_FONT_BOLD | Constants.TEXT_FONT_UNDERLINE_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
                
            }
            
            // The consumer document follows the same rule: a CNPJ first, then a CPF. When neither
            // is filled, the label prints with an empty value.
            string cpfCnpjCliente = string.Empty;
            
            if (!string.IsNullOrEmpty(nfce.Dest_CNPJ))
            {
                cpfCnpjCliente = TextoHelper.FormatarCNPJ(nfce.Dest_CNPJ);
            }
            else if (!string.IsNullOrEmpty(nfce.Dest_CPF))
            {
                cpfCnpjCliente = TextoHelper.FormatarCPF(nfce.Dest_CPF);
            }

            // The cancellation path adds a bold heading for the cancelled extract's data before
            // the consumer line. On the normal path, the consumer line is underlined to close the
            // header.
            if (cancelamento)
            {
                strTexto.Clear();
                strTexto.Append(CentralizarTexto("DADOS DO CUPOM FISCAL ELETRÔNICO CANCELADO", false, true));
                retorno = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_FONT_BOLD, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);

                strTexto.Clear();
                string textoCli = string.Format("CPF/CNPJ do Consumidor: {0} ", cpfCnpjCliente);
                strTexto.Append(AlinharEsquerda(textoCli, true, true));
                retorno = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
            }
            else
            {
                strTexto.Clear();
                string textoCli = string.Format("CPF/CNPJ do Consumidor: {0} ", cpfCnpjCliente);
                strTexto.Append(AlinharEsquerda(textoCli, true, true));
                retorno = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE | Constants.TEXT_FONT_UNDERLINE_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
            }

            // The totals are computed once for both paths. The normal path prints them as separate
            // lines, and the cancellation path prints only the net Valor Total.
            decimal valorTotalPelosItens = 0;
            valorTotalPelosItens = nfce.Produtos.Sum(x => x.Prod_ValorTotalProdutos);

            decimal total_Part = nfce.Produtos.Sum(x => x.Prod_ValorTotalDesconto);

            decimal valor_Part = valorTotalPelosItens - total_Part;

            // The detail, payments, change, notes and tax notice appear only on a normal extract.
            if (!cancelamento)
            {
                strTexto.Clear();    
                strTexto.Append(AlinharEsquerda("Item Codigo        Descricao", true, false));                
                retorno = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);

                strTexto.Clear();
                strTexto.Append(ImprimirDuasColunas("     Qtde     Un        Vl Unit", "Vl Total", true, false));                
                retorno = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_FONT_UNDERLINE_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
                

                int contItem = 0;
                int totalItens = nfce.Produtos.Count;
                foreach (NFe_Item item in nfce.Produtos)
                {
                    strTexto.Clear();
                    contItem++; //sequencia
                    string strSequencia = contItem.ToString().PadLeft(2, '0');
                    string codigoProduto = item.Prod_Codigo.PadLeft(13, '0');
                    // The description is cut to 29 characters with no ellipsis. Then 2 sequence +
                    // 3 spaces + 13 code + 1 space + 29 gives exactly 48 columns, so a line with a
                    // code of up to 13 characters fits one printed line.
                    string descProd = item.Prod_Descricao.Length > 29 ? item.Prod_Descricao.Substring(0, 29) : item.Prod_Descricao;

                    // Unlike the NFC-e layout, this line is not cut to 47. A product code longer
                    // than 13 characters therefore makes it run past 48 columns.
                    string textoLinha1 = string.Format("{0}   {1} {2}", strSequencia, codigoProduto, descProd);
                    strTexto.Append(AlinharEsquerda(textoLinha1, true, true));
                    retorno = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);

                    strTexto.Clear();
                    string strquant = item.Prod_QuantidadeComercial.ToString().PadRight(7, ' ');
                    string strUN = item.Prod_UnidadeComercial;
                    string strValUnitario = item.Prod_ValorUnitario.ToString("n2").PadLeft(9, ' ');
                    string strValTotal = item.Prod_ValorTotalProdutos.ToString("n2").PadLeft(9, ' ');
                    string textoLinha2 = string.Format("     {0}  {1}     {2}", strquant, strUN, strValUnitario);
                    strTexto.Append(ImprimirDuasColunas(textoLinha2, strValTotal, true, true));
                    
                    // As in the NFC-e layout, only the last item's value line is underlined to
                    // mark the end of the list.
                    if (contItem < totalItens)
                        retorno = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
                    else
                        retorno = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_FONT_UNDERLINE_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
                }

                strTexto.Clear();
                string totPart = valorTotalPelosItens.ToString("n2");
                strTexto.Append(ImprimirDuasColunas("Total dos produtos", totPart, true, true));
                retorno = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);

                if (total_Part > 0)
                {
                    strTexto.Clear();
                    strTexto.Append(ImprimirDuasColunas("Desconto", total_Part.ToString("n2"), true, true));
                    retorno = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
                }

                strTexto.Clear();
                strTexto.Append(ImprimirDuasColunas("Valor Total", valor_Part.ToString("n2"), true, true));
                retorno = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);


                strTexto.Clear();

                // The payment lines are gathered into one buffer and printed in a single call. An
                // empty list prints an empty string.
                foreach (NFe_Forma_Pagamento fPgto in nfce.FormasPgto)
                {
                    string descricaoForma = ImpressoraTermicaFacede.RetornaDescricaoFormaPagamento(fPgto.FormaPagamento);

                    strTexto.Append(ImprimirDuasColunas(descricaoForma, fPgto.Valor.ToString("n2"), true,false ));
                }

                retorno = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
                strTexto.Clear();
                decimal troco = 0;

                if (nfce.Troco != null)
                    troco = nfce.Troco.Value;

                if (troco > 0)
                {
                    strTexto.Append(ImprimirDuasColunas("Troco", troco.ToString("n2"), true, true));
                    retorno = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
                }

                ImprimirLinha(); 

                // Writes back to the nfce object, replacing a null note with an empty string for
                // the caller too.
                nfce.Info_Complementares = string.IsNullOrEmpty(nfce.Info_Complementares) ? "" : nfce.Info_Complementares;

                if (!string.IsNullOrEmpty(nfce.Info_Complementares))
                {
                    strTexto.Clear();
                    strTexto.Append(CentralizarTexto("OBSERVAÇÕES DO CONTRIBUINTE", true, false));
                    retorno = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_FONT_BOLD, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);

                    strTexto.Clear();
                    strTexto.Append(AlinharEsquerda(nfce.Info_Complementares, true, false));
                    retorno = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_FONT_UNDERLINE_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
                }

                strTexto.Clear();
                // Zero or negative tax prints as the literal "0,00", and the label includes the
                // currency sign.
                string totalTributos = nfce.Icms_ValorTatalAproxTrib > 0 ? nfce.Icms_ValorTatalAproxTrib.ToString("n2") : "0,00";
                string textoTotalTributos = string.Format("Valor Aprox. Tributos Lei 12.741-2012 - R$ {0}", totalTributos);
                strTexto.Append(CentralizarTexto(textoTotalTributos, true, false)); 

                
                retorno = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_FONT_UNDERLINE_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
                
            }
            else
            {
                // On cancellation, only the net total is shown, left aligned and bold underlined.
                // It is computed the same way: item total minus discount.
                strTexto.Clear();
                strTexto.Append(AlinharEsquerda(string.Format("Valor Total: {0}", valor_Part.ToString("n2")), true, true));
                retorno = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_FONT_BOLD | Constants.TEXT_FONT_UNDERLINE_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
            }

            strTexto.Clear();
            // The SAT serial number is left-padded with zeros to 9 digits. The same text is
            // printed again in the cancellation block.
            string numSAT = nfce.Sat_NumeroSerie.ToString().PadLeft(9, '0');
            string textoSat = string.Format("SAT No. {0}", numSAT);
            strTexto.Append(CentralizarTexto(textoSat, true, false));            
            retorno = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_FONT_BOLD, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
            
            
            strTexto.Clear();
            // On a normal extract, the emission date of the original is printed under the SAT
            // number.
            string DataAutorizacao = nfce.Ide_DataHoraEmissao.ToString("dd/MM/yyyy HH:mm:ss");
            strTexto.Append(CentralizarTexto(DataAutorizacao, true, false));
            retorno = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);

            strTexto.Clear();
            // "CFe" is removed from the consultation key before grouping. The key is then split
            // into 4-character groups from the right, and its first 29 characters (six groups)
            // print on the first line, as in the NFC-e layout.
            string chaveAcesso = System.Text.RegularExpressions.Regex.Replace(nfce.Sat_ChaveConsulta.Replace("CFe", ""), "(?!^).{4}", " $0",
                                        System.Text.RegularExpressions.RegexOptions.RightToLeft);

            strTexto.Append(CentralizarTexto(chaveAcesso.Substring(0, 29), true, false));
            strTexto.Append(CentralizarTexto(chaveAcesso.Substring(29), true, false));
            retorno = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_FONT_BOLD, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);

            
            // The same key without "CFe" is encoded as two Code 128 barcodes. For a 44-character
            // key, these are the first 22 characters and the remaining 22. The barcode call
            // results are not stored.
            string textoChave1 = nfce.Sat_ChaveConsulta.Replace("CFe", "");

            printer.PrintBarCode(Constants.BARCODE_CODE128, "{A" + textoChave1.Substring(0, 22),2, 70, Constants.ALIGNMENT_CENTER, Constants.BARCODE_HRI_NONE);

            printer.PrintBarCode(Constants.BARCODE_CODE128, "{A" + textoChave1.Substring(22), 2, 70, Constants.ALIGNMENT_CENTER, Constants.BARCODE_HRI_NONE);
            
            // The QR code for the sale is always printed. The cancellation block below adds a
            // second one computed with the cancellation flag.
            QRCodeHelper help = new QRCodeHelper();
            string url = help.CalcularValorQRCode(nfce, false);
            
            retorno = printer.PrintSymbol(Constants.SYMBOL_QRCODE2, url, Constants.QRCODE_ERROR_CORRECTION_LEVEL_M, 3, 1, Constants.ALIGNMENT_CENTER);


            // The cancellation block repeats the SAT number and prints the cancellation's own
            // date, key, barcodes and QR code, all taken from the Sat_Can_ fields.
            if (cancelamento)
            {
                strTexto.Clear();
                strTexto.Append(linhaTraco);
                retorno = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
                

                strTexto.Clear();
                strTexto.Append(CentralizarTexto("DADOS DO CUPOM FISCAL ELETRÔNICO DE CANCELAMENTO", false, true));
                retorno = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_FONT_BOLD, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);

                strTexto.Clear();
                strTexto.Append(CentralizarTexto(textoSat, true, true));
                retorno = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_FONT_BOLD, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
                


                strTexto.Clear();
                // A null cancellation date prints as a blank centered line instead of throwing.
                DataAutorizacao = nfce.Sat_Can_DataHoraEmissao != null ? nfce.Sat_Can_DataHoraEmissao.Value.ToString("dd/MM/yyyy HH:mm:ss") : "";
                strTexto.Append(CentralizarTexto(DataAutorizacao, true, false));
                retorno = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
                

                strTexto.Clear();
                // The cancellation key is grouped and split the same way as the sale key. It must
                // reach 29 characters once formatted, or Substring throws.
                chaveAcesso = System.Text.RegularExpressions.Regex.Replace(nfce.Sat_Can_ChaveConsulta.Replace("CFe", ""), "(?!^).{4}", " $0",
                                            System.Text.RegularExpressions.RegexOptions.RightToLeft);

                strTexto.Append(CentralizarTexto(chaveAcesso.Substring(0, 29), true, false));
                strTexto.Append(CentralizarTexto(chaveAcesso.Substring(29), true, false));
                retorno = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_FONT_BOLD, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
                

                textoChave1 = nfce.Sat_Can_ChaveConsulta.Replace("CFe", "");

                printer.PrintBarCode(Constants.BARCODE_CODE128, "{A" + textoChave1.Substring(0, 22), 2, 70, Constants.ALIGNMENT_CENTER, Constants.BARCODE_HRI_NONE);

                printer.PrintBarCode(Constants.BARCODE_CODE128, "{A" + textoChave1.Substring(22), 2, 70, Constants.ALIGNMENT_CENTER, Constants.BARCODE_HRI_NONE);

                // Passing cancelamento, which is true here, asks QRCodeHelper for the cancellation
                // QR value instead of the sale one.
                help = new QRCodeHelper();
                url = help.CalcularValorQRCode(nfce, cancelamento);

                retorno = printer.PrintSymbol(Constants.SYMBOL_QRCODE2, url, Constants.QRCODE_ERROR_CORRECTION_LEVEL_M, 3, 1, Constants.ALIGNMENT_CENTER);
                

            }
            strTexto.Clear();
            strTexto.Append(linhaTraco);
            retorno = printer.PrintText(strTexto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);

            // This plain assignment resets retorno, so only this feed and the cut below decide the
            // returned status.
            retorno = printer.PrintText("\r\n", Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);

            // The cut result is ORed in, so a failed cut turns the answer into Erro.
            retorno |= printer.CutPaper(Constants.FULL_CUT, 0);

            FecharPorta();

            // Zero means both the last feed and the cut reported success.
            if (retorno == 0)
                resposta = Retorno_Impressao.Sucesso;

            return resposta;
        }

        #endregion

        #region Metodos

        /// <summary>
        /// Pads the text on the right with spaces to tamLinha and optionally upper-cases it. Null
        /// or empty text becomes a single space. Text longer than the line is returned whole, not
        /// cut or wrapped. For example, "ABC" becomes "ABC" plus 45 spaces.
        /// </summary>
        private string AlinharEsquerda(string texto, bool pNovaLinha, bool pCaixaAlta = true, int tamLinha = 48)
        {
            if (string.IsNullOrEmpty(texto))
                texto = " ";

            if (pCaixaAlta)
                texto = texto.ToUpper();

            StringBuilder strRetorno = new StringBuilder();

            int tamanhoTexto = texto.Length;

            // The spare width plus the text length equals tamLinha again, so PadRight fills
            // exactly to the line width.
            int faltaEspeacoCentralizar = tamLinha - tamanhoTexto;

            if (faltaEspeacoCentralizar >= 0)
            {
                faltaEspeacoCentralizar = faltaEspeacoCentralizar + tamanhoTexto;
                strRetorno.Append(texto.PadRight(faltaEspeacoCentralizar, ' '));
            }
            else
                strRetorno.Append(texto);

            // The line ends with "\n\r", the same ending used by every helper in this class.
            if (pNovaLinha)
                strRetorno.Append("\n\r");

            return strRetorno.ToString();
        }


        /// <summary>
        /// The mirror of AlinharEsquerda: it pads on the left so the text ends at column tamLinha.
        /// "ABC" becomes 45 spaces plus "ABC", and text longer than the line is returned unchanged.
        /// </summary>
        private string AlinharDireita(string texto, bool pNovaLinha, bool pCaixaAlta = true, int tamLinha = 48)
        {
            if (string.IsNullOrEmpty(texto))
                texto = " ";

            if (pCaixaAlta)
                texto = texto.ToUpper();

            StringBuilder strRetorno = new StringBuilder();

            int tamanhoTexto = texto.Length;

            int faltaEspeacoCentralizar = tamLinha - tamanhoTexto;

            if (faltaEspeacoCentralizar >= 0)
            {
                faltaEspeacoCentralizar = faltaEspeacoCentralizar + tamanhoTexto;
                strRetorno.Append(texto.PadLeft(faltaEspeacoCentralizar, ' '));
            }
            else
                strRetorno.Append(texto);

            if (pNovaLinha)
                strRetorno.Append("\n\r");

            return strRetorno.ToString();
        }

        /// <summary>
        /// Places texto1 at the left and texto2 at the right edge of a tamLinha-wide line. Empty
        /// parts become a single space. For example, "TROCO" (5) and "2.50" (4) leave 39 spaces, so
        /// texto2 is padded to 43 and the line is 48 characters.
        /// </summary>
        private string ImprimirDuasColunas(string texto1, string texto2, bool pNovaLinha, bool pCaixaAlta = true, int tamLinha = 48)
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

            StringBuilder strRetorno = new StringBuilder();

            int tamanhoTexto1 = texto1.Length;
            int tamanhoTexto2 = texto2.Length;

            // A negative value means both texts together exceed the line.
            int faltaEspeacoCentralizar = tamLinha - (tamanhoTexto1 + tamanhoTexto2);

            strRetorno.Append(texto1);

            // When the texts do not fit, they are joined with no space between them, so the
            // printer wraps the result.
            if (faltaEspeacoCentralizar >= 0)
            {
                faltaEspeacoCentralizar = faltaEspeacoCentralizar + tamanhoTexto2;
                strRetorno.Append(texto2.PadLeft(faltaEspeacoCentralizar, ' '));
            }
            else
                strRetorno.Append(texto2);

            if (pNovaLinha)
                strRetorno.Append("\n\r");
            return strRetorno.ToString();
        }

        
        /// <summary>
        /// Centers text in tamLinha columns by padding spaces on both sides, optionally
        /// upper-casing it. Null or empty text becomes a single space, and text of 47 or more
        /// characters is returned unpadded.
        /// </summary>
        private string CentralizarTexto(string texto, bool pNovaLinha, bool pCaixaAlta = true, int tamLinha = 48)
        {
            if (string.IsNullOrEmpty(texto))
                texto = " ";

            if (pCaixaAlta)
                texto = texto.ToUpper();

            StringBuilder strRetorno = new StringBuilder();

            int tamanhoTexto = texto.Length;

            int faltaEspeacoCentralizar = tamLinha - tamanhoTexto;

            // Integer division halves the spare width and then takes one away. For "DANFE NFC-E"
            // (11 characters): (48 - 11) / 2 - 1 = 17, so 17 spaces go before the text and 48 - 17
            // - 11 = 20 spaces go after it, 48 in all.
            faltaEspeacoCentralizar = faltaEspeacoCentralizar / 2 - 1;


            // A 46-character text gives 0 and is padded with 2 trailing spaces. A 47-character
            // text gives -1 and skips padding, as does any longer text.
            if (faltaEspeacoCentralizar >= 0)
            {
                int tamanhoLadoEsq = faltaEspeacoCentralizar + tamanhoTexto;
                int tamanhoLadoDir = tamLinha - faltaEspeacoCentralizar - tamanhoTexto;

                strRetorno.Append(texto.PadLeft(tamanhoLadoEsq, ' '));
                strRetorno.Append("".PadRight(tamanhoLadoDir, ' '));
            }
            else
                strRetorno.Append(texto);


            if (pNovaLinha)
                strRetorno.Append("\n\r");


            return strRetorno.ToString();
        }


        /// <summary>
        /// Sends a row of 48 spaces in underline mode, which prints as a horizontal rule across the
        /// paper. The printer's result is returned, but the callers in this class ignore it.
        /// </summary>
        private int ImprimirLinha()
        {
            int tamanhoLinha = 48;

            string strTracos = " ";

            StringBuilder strRetorno = new StringBuilder();

            int tamanhoTexto = strTracos.Length;

            // The separator is one character, so the loop appends it 48 times.
            int qtdPulos = tamanhoLinha / tamanhoTexto;

            for (int i = 0; i < qtdPulos; i++)
            {
                strRetorno.Append(strTracos);
            }

            return printer.PrintText(strRetorno.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_FONT_UNDERLINE_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);    
        }

        /// <summary>
        /// Repeats pCaracter to fill tamLinha columns and optionally ends with "\n\r". With '_' and
        /// the default 48, it gives 48 underscores followed by the line ending.
        /// </summary>
        private string PreencherLinha(char pCaracter, bool pNovaLinha, int tamLinha = 48)
        {
            int tamanhoLinha = tamLinha;
            
            string strTracos = pCaracter.ToString();
            if (string.IsNullOrEmpty(strTracos))
                strTracos = " ";

            StringBuilder strRetorno = new StringBuilder();

            int tamanhoTexto = strTracos.Length;

            // A one-character separator makes the repeat count equal the line width. A tamLinha of
            // zero or less gives an empty row.
            int qtdPulos = tamanhoLinha / tamanhoTexto;

            for (int i = 0; i < qtdPulos; i++)
            {
                strRetorno.Append(strTracos);
            }

            if (pNovaLinha)
                strRetorno.Append("\n\r");

            return strRetorno.ToString();
        }

        #endregion

        #region Metodos próprios do modelo Elgin I9

        /// <summary>
        /// Returns 1 without using porta or touching the printer.
        /// </summary>
        public int IniciarPorta(string porta)
        {
            int retorno = 1;
            
            return retorno;
        }

        /// <summary>
        /// Returns 1 without sending anything to the device.
        /// </summary>
        public int AbrirGaveta()
        {
            int retorno = 1;

            return retorno;
        }

        /// <summary>
        /// Closes the port on the shared handle and turns the library result into a
        /// Retorno_Comunicacao value. The handle must already be set, because a null field makes
        /// the call throw.
        /// </summary>
        public Retorno_Comunicacao FecharPorta()
        {
            // The printer field is not cleared, so the print methods' null check still passes
            // after the port is closed.
            int result = printer.PortClose();
            int retorno;
            // A nonzero close result becomes 0 and zero becomes 1 before the cast, so the enum
            // member returned is the one with that numeric value.
            if (result != 0)
                retorno = 0;
            else
                retorno = 1;

            return (Retorno_Comunicacao)retorno;
        }
        
        /// <summary>
        /// Returns 1 without querying the device. The real status check is the one made inside
        /// IniciarComunicacao.
        /// </summary>
        public int LerStatus()
        {
            int resposta = 1;

            return resposta;
        }

        /// <summary>
        /// Cuts the paper on the open handle and returns the library's result as is. The port is
        /// not closed afterwards.
        /// </summary>
        public int AcionarGuilhotina(TipoCorteGuilhotina tipoCorte)
        {
            // A full cut is used whatever tipoCorte is passed.
            int cutType = Constants.FULL_CUT;

            int retorno = printer.CutPaper(cutType, 0);
            
            return retorno;
        }

        #endregion
    }
}
