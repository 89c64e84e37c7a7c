/*
 * Drives a thermal receipt printer through HPRTPrinterNova to print three kinds of receipt: a
 * management report, an NFC-e DANFE, and a CF-e SAT extract, including its cancellation variant.
 * Each receipt is laid out as 48-column text. IniciarComunicacao creates the printer object and
 * opens the port. The print methods then build each section in a reused StringBuilder using the
 * private padding helpers, send it with PrintText, PrintBarCode or PrintSymbol, and finish with a
 * full cut and FecharPorta. The printer field is the only state shared between calls: the print
 * methods return an error result while it is null, and after a print the port is closed while the
 * field keeps its object. A receipt's outcome is judged from status codes held in a local int,
 * where 0 counts as success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lansazo.Framework.Util;
using SelreNex.Dominio.Entidades;
using System.Text.RegularExpressions;
using SelreNex.Dominio.Util;

namespace MelreDor.Termicas.Elgin
{
    public class ImpressaoElginNova : IImpressoraTermica
    {
        /// <summary>
        /// Printer handle created in IniciarComunicacao and null until then. The three print
        /// methods return their error result while it is null. FecharPorta, AcionarGuilhotina and
        /// FormatarTexto use it without that check, so they need IniciarComunicacao to have run
        /// first.
        /// </summary>
        HPRTPrinterNova printer = null;

        /// <summary>
        /// Port name given to the constructor. IniciarComunicacao turns it into the connection
        /// string passed to PortOpen, e.g. "COM3" becomes "COM3,BAUDRATE_19200".
        /// </summary>
        private string _porta = string.Empty;

        /// <summary>
        /// Only stores the port name; no connection is opened until IniciarComunicacao is called.
        /// </summary>
        public ImpressaoElginNova(string porta)
        {
            _porta = porta;
        }

        /// <summary>
        /// Imprime relatorio gerencial
        /// </summary>
        /// <param name="textoRelatorio">Lista de strings das linhas a serem impressas</param>
        /// <param name="msgErro">Mensagem de erro caso esteja disponivel</param>
        /// <returns></returns>
        public TipoRetorno_RelatorioGerencial ImprimirRelatorioGerencial(List<string> textoRelatorio, out string msgErro)
        {
            // msgErro is filled only when the text print fails. A null printer returns
            // Erro_Generico with msgErro left empty.
            msgErro = string.Empty;
            if (printer == null)
                return TipoRetorno_RelatorioGerencial.Erro_Generico;

            StringBuilder comandoImpresao = new StringBuilder();
            // Lines are concatenated with no separator, so each entry must carry its own line
            // break to print on a separate row. An empty list sends an empty string.
            foreach(var linha in textoRelatorio)
            {
                comandoImpresao.Append(linha);
            }

            int ret = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
            // A failed text print returns at once, before the cut and FecharPorta, so the port
            // stays open in that case.
            if (ret != 0)
            {
                msgErro = "Erro na impressão.";
                return TipoRetorno_RelatorioGerencial.Erro_Generico;
            }

            // After the text succeeds, a blank line is fed and the paper is cut. The status of
            // this feed and of CutPaper is not checked, so the method reports success once the
            // main text has printed.
            comandoImpresao.Clear();
            comandoImpresao.Append("\r\n");
            ret = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
            printer.CutPaper(Constants.FULL_CUT, 0);

            // Closing here means the port must be opened again through IniciarComunicacao before
            // the next print, even though printer still holds its object and passes the null
            // checks.
            FecharPorta();
            return TipoRetorno_RelatorioGerencial.Impressao_Sucesso;
        }

        /// <summary>
        /// Imprime a NFC-e no modelo ECF
        /// </summary>
        /// <param name="nfce">Dados da nfce</param>
        /// <param name="nomeImpressora">Nome da impressora a ser impressa</param>
        /// <param name="quantVias">Quantidade de vias a serem impressas</param>
        /// <param name="comDetalhamento">Opção de imprimir os produtos da nota</param>
        /// <param name="tipoVia">Tipo de via a ser impressa: via estabelecimento, consumidor</param>
        /// <param name="emContigencia">Se é uma NFCe emitida em contigencia</param>
        /// <returns>Retorno da impressao</returns>
        public Retorno_Impressao ImprimirNFCe(NFe nfce, string nomeImpressora, int quantVias, bool comDetalhamento, string tipoVia, bool emContigencia, short idModeloFormulario, short quantidadeViasContingencia)
        {
            // Starts as Erro and becomes Sucesso only if the final value of r is 0.
            Retorno_Impressao ret = Retorno_Impressao.Erro;

            if (printer == null)
                return ret;

            // Initialize and the WPC1252 character set are sent before any text, so every
            // following PrintText, including the accented fixed strings, goes out under that set.
            // The SAT path selects a different set.
            printer.Initialize();
            printer.SetCharacterSet(Constants.CHARACTERSET_WPC1252);

            // A rule of 48 underscores ending in "\n\r". It is reused at the top of the header,
            // before the DANFE title and as the closing rule before the cut.
            string linha = PreencherLinha('_', true, 48);

            // Status of the last printer call. Until the QR code it is overwritten by every call,
            // so earlier failures do not affect the result. From the QR code onward, results are
            // ORed together.
            int r = 0;
            #region ***Cabeçalho Emitente***

            StringBuilder comandoImpresao = new StringBuilder();
            comandoImpresao.Append(linha);
            //Nome Empresa
            comandoImpresao.Append(CentralizarTexto(nfce.Emit_NomeRazaoSocial, true));
            // Bold applies to the whole buffer, so the underscore rule and the uppercased company
            // name are both sent bold.
            r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_FONT_BOLD, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);

            comandoImpresao.Clear();
            //CNPJ e IE
            string cnpj = TextoHelper.FormatarCNPJ(nfce.Emit_CNPJ);
            cnpj = string.Format("CNPJ: {0}", cnpj);
            // An empty state registration prints as "0" here, while an empty municipal one prints
            // as nothing. The SAT receipt prints an empty state registration as nothing.
            string ie = string.IsNullOrEmpty(nfce.Emit_InscricaoEstadual) ? "0" : nfce.Emit_InscricaoEstadual;
            string im = string.IsNullOrEmpty(nfce.Emit_InscricaoMunicipal) ? "" : nfce.Emit_InscricaoMunicipal;
            string cnpjIe = string.Format("IE:{0} IM:{1}",ie,im);
            // The default pCaixaAlta uppercases both columns. CNPJ sits at the left and IE/IM is
            // right-aligned, filling 48 characters when both fit; otherwise the two are joined
            // with no gap.
            comandoImpresao.Append(ImprimirDuasColunas(cnpj, cnpjIe, true));
            r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
            comandoImpresao.Clear();

            //Endereço
            string enderecoComplemento = nfce.Emit_Complemento ?? string.Empty;
            // The complement is cut to its first 20 characters; a null complement is treated as
            // empty.
            if (enderecoComplemento.Length > 20)
                enderecoComplemento = enderecoComplemento.Substring(0, 20);
            string endereco = string.Format("{0}-{1} {2} {3}-{4}", nfce.Emit_Logradouro, nfce.Emit_Numero, enderecoComplemento, nfce.Emit_NomeMunicipio, nfce.Emit_SiglaUF);
            // Uppercased and padded with spaces to 48 characters; a longer address is sent whole,
            // without cutting.
            comandoImpresao.Append(AlinharEsquerda(endereco, true));
            r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_LEFT, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
            comandoImpresao.Clear();

            comandoImpresao.Append(linha);

            // pCaixaAlta false keeps the fixed titles in their own case. For "DANFE NFC-e" (11
            // characters), CentralizarTexto gives 17 spaces before and 20 after.
            comandoImpresao.Append(CentralizarTexto("DANFE NFC-e", true,false));
            r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE | Constants.TEXT_FONT_BOLD, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
            comandoImpresao.Clear();
            comandoImpresao.Append(CentralizarTexto("Documento Auxiliar da Nota Fiscal de Consumidor Eletrônica", true, false));
            r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
            comandoImpresao.Clear();
            comandoImpresao.Append(CentralizarTexto("Não permite aproveitamento de crédito ICMS", true, false));
            r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_FONT_UNDERLINE_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);

            decimal valorTotalProdutos = 0;
            // Sum of every item's total, computed outside the detail block because the totals
            // section below needs it whether or not items are listed.
            valorTotalProdutos = nfce.Produtos.Sum(x => x.Prod_ValorTotalProdutos);
            if (comDetalhamento)
            {
                comandoImpresao.Clear();
                comandoImpresao.Append(CentralizarTexto("Detalhamento", true));
                r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE | Constants.TEXT_FONT_BOLD, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);

                comandoImpresao.Clear();
                // AppendLine ends these header rows with Environment.NewLine instead of the "\n\r"
                // the helper methods add.
                comandoImpresao.AppendLine("Item Código        Descrição");
                r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_LEFT, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
                comandoImpresao.Clear();
                // pNovaLinha is false here because AppendLine supplies the line end. The column
                // titles keep their case.
                comandoImpresao.AppendLine(ImprimirDuasColunas("     Qtde     Un        Vl Unit", "Vl Total", false, false));

                r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_LEFT, Constants.TEXT_FONT_UNDERLINE_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);

                int i = 0;
                int count = nfce.Produtos.Count;
                foreach (NFe_Item item in nfce.Produtos)
                {
                    comandoImpresao.Clear();
                    i++;
                    // The sequence is zero-padded to two digits (3 becomes "03") and the code to
                    // 13 digits. With up to 99 items and codes of at most 13 characters, row1
                    // therefore starts with 19 fixed characters.
                    string sequencia = i.ToString().PadLeft(2, '0');
                    string codigo = item.Prod_Codigo.PadLeft(13, '0');
                    string descri = item.Prod_Descricao.Length > 49 ? item.Prod_Descricao.Substring(0, 49) + "..." : item.Prod_Descricao;

                    string row1 = string.Format("{0}   {1} {2}", sequencia, codigo, descri);
                    // Rows over 48 characters are clipped to 47. Example: sequence "03", code
                    // "0000000012345" and a 40-character description give a 59-character row,
                    // which is clipped to 47, so only 28 description characters print.
                    comandoImpresao.Append(AlinharEsquerda(row1.Length > 48 ? row1.Substring(0, 47) : row1, true));
                    r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_LEFT, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);

                    comandoImpresao.Clear();

                    // Quantity uses the default decimal ToString, padded on the right to 7. Unit
                    // price and total use "n2", which follows the current culture's separators,
                    // and are right-aligned in 9 columns.
                    string qtde = item.Prod_QuantidadeComercial.ToString().PadRight(7, ' ');
                    string un = item.Prod_UnidadeComercial;
                    string vlrUni = item.Prod_ValorUnitario.ToString("n2").PadLeft(9, ' ');
                    string vlrTotal = item.Prod_ValorTotalProdutos.ToString("n2").PadLeft(9, ' ');

                    string row2 = string.Format("     {0}  {1}     {2}", qtde, un, vlrUni);
                    // Uppercased two-column row: quantity, unit and unit price on the left, with
                    // the item total pushed to end at column 48.
                    comandoImpresao.Append(ImprimirDuasColunas(row2, vlrTotal, true));

                    // Only the last item row is sent in underline mode, drawing a line between the
                    // item list and the totals.
                    if (i < count)
                        r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
                    else
                        r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_FONT_UNDERLINE_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);


                }

                comandoImpresao.Clear();
                var totalProd = valorTotalProdutos.ToString("n2");
                // Label is uppercased by the default pCaixaAlta; the product sum is formatted with
                // "n2".
                comandoImpresao.Append(ImprimirDuasColunas("Total Dos Produtos", totalProd, true));
                r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
            }
            comandoImpresao.Clear();
            // Counts item entries, not the sum of their quantities.
            var totProx = nfce.Produtos.Count.ToString();
            comandoImpresao.Append(ImprimirDuasColunas("Qtd de itens", totProx, true));
            r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);

            // The discount is the sum of the item discounts, and its row appears only when that
            // sum is positive.
            decimal totalDesc = nfce.Produtos.Sum(x => x.Prod_ValorTotalDesconto);

            if (totalDesc > 0)
            {
                comandoImpresao.Clear();
                comandoImpresao.Append(ImprimirDuasColunas("Desconto", totalDesc.ToString("n2"), true));
                r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
            }

            comandoImpresao.Clear();
            // The printed total is products minus discounts, e.g. 100,00 − 5,00 = 95,00; no other
            // charges enter it.
            decimal valorTotal = valorTotalProdutos - totalDesc;
            comandoImpresao.Append(ImprimirDuasColunas("Valor Total", valorTotal.ToString("n2"), true));
            r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);

            comandoImpresao.Clear();
            // Header row for the payment list; the default uppercasing applies to both columns.
            comandoImpresao.Append(ImprimirDuasColunas("Forma de pagamento", "Valor Pago", true));
            r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
            comandoImpresao.Clear();

            // All payment rows are collected in one buffer and sent in a single PrintText. Each
            // row keeps its case and ends in "\n\r". With no payments, an empty string is sent.
            foreach (NFe_Forma_Pagamento itemPgto in nfce.FormasPgto)
            {
                string descFpg = ImpressoraTermicaFacede.RetornaDescricaoFormaPagamento(itemPgto.FormaPagamento);
                comandoImpresao.Append(ImprimirDuasColunas(descFpg, itemPgto.Valor.ToString("n2"), true,false));
            }

            r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);

            comandoImpresao.Clear();
            decimal valorTroco = 0;
            // A null, zero or negative change value prints no row.
            if (nfce.Troco.HasValue)
                valorTroco = nfce.Troco.Value;
            if (valorTroco > 0)
            {
                comandoImpresao.Append(ImprimirDuasColunas("Troco", valorTroco.ToString("n2"), true));
                r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
            }
            // Separator row from ImprimirLinha; its status is not stored in r.
            ImprimirLinha();
            comandoImpresao.Clear();
            // A zero or negative approximate tax prints as the literal "0,00". Unlike "n2", this
            // literal does not follow the culture.
            var vlTributos = nfce.Icms_ValorTatalAproxTrib > 0 ? nfce.Icms_ValorTatalAproxTrib.ToString("n2") : "0,00";
            string ibpt = string.Format("Valor Aprox. Tributos (Lei 12.741/2012) {0}", vlTributos);
            comandoImpresao.Append(CentralizarTexto(ibpt, true, false));
            r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_FONT_UNDERLINE_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);

            // Writes back to the caller's NFe, turning a null Info_Complementares into an empty
            // string.
            nfce.Info_Complementares = string.IsNullOrEmpty(nfce.Info_Complementares) ? "" : nfce.Info_Complementares;
            if (!string.IsNullOrEmpty(nfce.Info_Complementares))
            {
                comandoImpresao.Clear();
                // Neither uppercased nor ended with a line break. Long text is sent as one string;
                // this code does not wrap it.
                comandoImpresao.Append(AlinharEsquerda("Info:" + nfce.Info_Complementares, false, false));
                r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_LEFT, Constants.TEXT_FONT_UNDERLINE_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);


            }
            comandoImpresao.Clear();
            // The homologation notice for Ide_Ambiente 2 and the contingency notice are appended
            // to the same buffer and sent together. When neither applies, an empty string is sent.
            if (nfce.Ide_Ambiente == 2)
            {
                comandoImpresao.Append(CentralizarTexto("EMITIDA EM AMBIENTE DE HOMOLOGAÇÃO - ", true, true));
                comandoImpresao.Append(CentralizarTexto("SEM VALOR FISCAL", true, true));
            }
            if (emContigencia)
            {
                comandoImpresao.Append(CentralizarTexto("EMITIDA  EM  CONTINGÊNCIA", true, true));
            }

            r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
            comandoImpresao.Clear();
            // The number is padded to 9 digits and the series to 3. For example, 1234 and 1 give
            // "NF: 000001234 SÉRIE:001" after uppercasing.
            string numNFc = nfce.Ide_NumeroNF.ToString().PadLeft(9, '0');
            string serie = nfce.Ide_Serie.ToString().PadLeft(3, '0');
            string num = string.Format("NF: {0} Série:{1}", numNFc, serie);
            comandoImpresao.Append(CentralizarTexto(num, true, true));
            r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
            comandoImpresao.Clear();
            string dtEmissao = nfce.Ide_DataHoraEmissao.ToString("dd/MM/yyyy HH:mm:ss");
            string emissao = string.Format("Emissão:{0}", dtEmissao);
            comandoImpresao.Append(CentralizarTexto(emissao, true, true));
            r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
            comandoImpresao.Clear();
            comandoImpresao.Append(CentralizarTexto("Via "+tipoVia, true, true));
            r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
            comandoImpresao.Clear();

            comandoImpresao.Append(CentralizarTexto("Consulta pela chave de acesso em:", true, false));
            // The consultation address comes from the facade by issuer state code and environment,
            // and is printed in its own case.
            string urlConsultaNFC = ImpressoraTermicaFacede.RetornaSiteConsultaNFCe(nfce.Ide_CodUFEmitente, nfce.Ide_Ambiente);
            comandoImpresao.Append(CentralizarTexto(urlConsultaNFC, true, false));

            r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
            comandoImpresao.Clear();

            comandoImpresao.Append(CentralizarTexto("CHAVE DE ACESSO", true, true));
            r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
            comandoImpresao.Clear();

            // Inserts a space before every 4-character group counted from the right, except at the
            // start. A 44-character key becomes 11 groups with 10 spaces (54 characters).
            // Substring(0, 29) holds the first six groups, and Substring(29) starts with a space
            // and holds the other five. A spaced key shorter than 29 characters makes Substring
            // throw.
            var chaveNFce = Regex.Replace(nfce.Ide_ChaveAcessoNFe, "(?!^).{4}", " $0", RegexOptions.RightToLeft);
            comandoImpresao.Append(CentralizarTexto(chaveNFce.Substring(0, 29), true, true));
            comandoImpresao.Append(CentralizarTexto(chaveNFce.Substring(29), true, true));
            r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);


            ImprimirLinha();
            comandoImpresao.Clear();
            // With no document at all, the unidentified-consumer line prints. Otherwise CNPJ takes
            // precedence over CPF.
            if (string.IsNullOrEmpty(nfce.Dest_CNPJ) && string.IsNullOrEmpty(nfce.Dest_CPF))
            {
                comandoImpresao.Clear();
                comandoImpresao.Append(CentralizarTexto("CONSUMIDOR NAO IDENTIFICADO", true, true));
                r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);

            }
            else
            {
                comandoImpresao.Clear();
                string tipo = string.Empty;
                string cpfCnpjDest = string.Empty;

                if (!string.IsNullOrEmpty(nfce.Dest_CNPJ))
                {

                    cpfCnpjDest = TextoHelper.FormatarCNPJ(nfce.Dest_CNPJ);
                    tipo = "CNPJ";
                }
                else
                {
                    cpfCnpjDest = TextoHelper.FormatarCPF(nfce.Dest_CPF);
                    tipo = "CPF";
                }

                // Name and formatted document go on one uppercased centred line. Text of 47
                // characters or more is sent without padding.
                string dest = string.Format("CONSUMIDOR: {0} - {1}:{2}", nfce.Dest_NomeRazaoSocial, tipo, cpfCnpjDest);
                comandoImpresao.Append(CentralizarTexto(dest, true, true));
                r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);

                string log = string.IsNullOrEmpty(nfce.Dest_Logradouro) ? "" : nfce.Dest_Logradouro;
                string nro = string.IsNullOrEmpty(nfce.Dest_Numero) ? "" : nfce.Dest_Numero;
                string bai = string.IsNullOrEmpty(nfce.Dest_Bairro) ? "" : nfce.Dest_Bairro;
                // With all three fields empty, the format leaves two spaces, which Trim reduces to
                // empty, so the row is skipped. The same holds for the city/state row below.
                string row1 = string.Format("{0} {1} {2}", log, nro, bai);
                if (!string.IsNullOrEmpty(row1.Trim()))
                {
                    comandoImpresao.Clear();
                    comandoImpresao.Append(CentralizarTexto(row1, true, true));
                    r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
                }

                string mun = string.IsNullOrEmpty(nfce.Dest_NomeMunicipio) ? "" : nfce.Dest_NomeMunicipio;
                string uf = string.IsNullOrEmpty(nfce.Dest_SiglaUF) ? "" : nfce.Dest_SiglaUF;
                string row2 = string.Format("{0} {1}", mun, uf);
                if (!string.IsNullOrEmpty(row2.Trim()))
                {
                    comandoImpresao.Clear();
                    comandoImpresao.Append(CentralizarTexto(row2, true, true));
                    r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
                }
            }

            ImprimirLinha();
            comandoImpresao.Clear();
            comandoImpresao.Append(CentralizarTexto("Consulta via leitor de QR CODE", true, false));
            r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);

            QRCodeHelper qrcode = new QRCodeHelper();
            // QR content is computed by QRCodeHelper from the whole NFe. It is called with false,
            // the same value the SAT receipt passes for its sale code.
            var qrcodeVerUrl = qrcode.CalcularValorQRCode(nfce, false);

            // Plain assignment: this discards the status gathered so far, so the result depends
            // only on the QR symbol and the calls after it.
            r = printer.PrintSymbol(Constants.SYMBOL_QRCODE2, qrcodeVerUrl, Constants.QRCODE_ERROR_CORRECTION_LEVEL_M, 3, 1, Constants.ALIGNMENT_CENTER);

            comandoImpresao.Clear();
            comandoImpresao.Append("\r\n");
            // From here every status is ORed into r, so any non-zero result makes the receipt
            // report Erro.
            r |= printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);

            // Protocol and authorization time are printed only for notes not issued in
            // contingency.
            if (!emContigencia)
            {
                comandoImpresao.Clear();
                var protoc = string.Format("Protocolo de autorização: {0}", nfce.Protocolo);
                var dtAutor = nfce.DataHoraAutorizacao.ToString("dd/MM/yyyy HH:mm:ss");
                comandoImpresao.Append(CentralizarTexto(protoc, true, false));
                comandoImpresao.Append(CentralizarTexto(dtAutor, true, false));
                r |= printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);


            }
            comandoImpresao.Clear();
            // linha already ends in "\n\r", so an extra "\r\n" follows it before the cut.
            comandoImpresao.Append(linha+"\r\n");
            r |= printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);

            // The cut status joins r. FecharPorta then runs whatever the value of r, and its own
            // result does not count.
            r |= printer.CutPaper(Constants.FULL_CUT, 0);
            FecharPorta();
            // Sucesso only when the QR symbol, the feed, the optional protocol block, the closing
            // rule and the cut all returned 0.
            if (r == 0)
                ret = Retorno_Impressao.Sucesso;
            #endregion
            return ret;
        }

        /// <summary>
        /// Imprime o SAT no modelo ECF
        /// </summary>
        /// <param name="nfce">Dados da nfce</param>
        /// <param name="comDetalhamento">Opção de imprimir os produtos da nota</param>
        /// <param name="tipoVia">Tipo de via a ser impressa: via estabelecimento, consumidor</param>
        /// <param name="cancelamento">O SAT é de cancelamento?</param>
        /// <returns>Retorno da impressao</returns>
        public Retorno_Impressao ImprimirCFeSat(NFe nfce, bool comDetalhamento, string tipoVia, bool cancelamento, short idModeloFormulario)
        {
            // Same result scheme as ImprimirNFCe: Erro unless the final r is 0.
            Retorno_Impressao ret = Retorno_Impressao.Erro;

            if (printer == null)
                return ret;

            printer.Initialize();
            // The SAT extract uses the Portuguese character set instead of WPC1252.
            printer.SetCharacterSet(Constants.CHARACTERSET_PORTUGUESE);


            string linha = PreencherLinha('_', true, 48);

            int r = 0;
            #region ***Cabeçalho Emitente***

            StringBuilder comandoImpresao = new StringBuilder();
            comandoImpresao.Append(linha);
            //Nome Empresa
            comandoImpresao.Append(CentralizarTexto(nfce.Emit_NomeFantasia, true));
            // Both trade name and legal name are printed, uppercased and centred, and sent bold
            // together with the rule above them.
            comandoImpresao.Append(CentralizarTexto(nfce.Emit_NomeRazaoSocial, true));
            r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_FONT_BOLD, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);

            comandoImpresao.Clear();
            string enderecoComplemento = nfce.Emit_Complemento ?? string.Empty;
            if (enderecoComplemento.Length > 20)
                enderecoComplemento = enderecoComplemento.Substring(0, 20);
            // Here the address is centred, whereas the NFC-e receipt left-aligns it.
            string endereco = string.Format("{0}-{1} {2} {3}-{4}", nfce.Emit_Logradouro, nfce.Emit_Numero, enderecoComplemento, nfce.Emit_NomeMunicipio, nfce.Emit_SiglaUF);
            comandoImpresao.Append(CentralizarTexto(endereco, true));
            r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
            comandoImpresao.Clear();

            string cnpj = TextoHelper.FormatarCNPJ(nfce.Emit_CNPJ);
            cnpj = string.Format("CNPJ: {0}", cnpj);
            // An empty state registration prints as nothing here, unlike the "0" in the NFC-e
            // header.
            string ie = string.IsNullOrEmpty(nfce.Emit_InscricaoEstadual) ? "" : nfce.Emit_InscricaoEstadual;
            string im = string.IsNullOrEmpty(nfce.Emit_InscricaoMunicipal) ? "" : nfce.Emit_InscricaoMunicipal;
            string cnpjIe = string.Format("IE:{0} IM:{1}", ie, im);
            // No "\n\r" is appended, unlike the NFC-e version of this row. When CNPJ and IE/IM
            // fit, the row is exactly 48 characters.
            comandoImpresao.Append(ImprimirDuasColunas(cnpj, cnpjIe, false));
            r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
            comandoImpresao.Clear();

            comandoImpresao.Append(linha);

            // The extract number is printed unpadded, unlike the 9-digit NFC-e number.
            string extrato = string.Format("Extrato No.{0}", nfce.Ide_NumeroNF);
            comandoImpresao.Append(CentralizarTexto(extrato, true, false)); r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
            
            // The cancellation extract underlines "CANCELAMENTO" and leaves the title bold only;
            // the normal extract underlines the title instead.
            if (cancelamento)
            {
                comandoImpresao.Clear();
                comandoImpresao.Append(CentralizarTexto("CUPOM FISCAL ELETRÔNICO - SAT", true, false));
                r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_FONT_BOLD, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
                comandoImpresao.Clear();
                comandoImpresao.Append(CentralizarTexto("CANCELAMENTO", true, false));
                r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_FONT_BOLD | Constants.TEXT_FONT_UNDERLINE_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
            }
            else
            {
                comandoImpresao.Clear();
                comandoImpresao.Append(CentralizarTexto("CUPOM FISCAL ELETRÔNICO - SAT", true, false));
                r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_FONT_BOLD | Constants.TEXT_FONT_UNDERLINE_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);

            }

            // CNPJ takes precedence over CPF. With neither, the consumer row prints the label
            // followed by blanks.
            string cpfCnpj = string.Empty;
            if (!string.IsNullOrEmpty(nfce.Dest_CNPJ))
            {
                cpfCnpj = TextoHelper.FormatarCNPJ(nfce.Dest_CNPJ);
            }
            else if (!string.IsNullOrEmpty(nfce.Dest_CPF))
            {
                cpfCnpj = TextoHelper.FormatarCPF(nfce.Dest_CPF);
            }

            if (cancelamento)
            {
                comandoImpresao.Clear();
                // No line break is added. The 42-character title gets (48 − 42) / 2 − 1 = 2 spaces
                // before and 4 after, 48 characters in total.
                comandoImpresao.Append(CentralizarTexto("DADOS DO CUPOM FISCAL ELETRÔNICO CANCELADO", false, true));
                r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_FONT_BOLD, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
                comandoImpresao.Clear();
                string docConsumidor = string.Format("CPF/CNPJ do Consumidor: {0} ", cpfCnpj);
                comandoImpresao.Append(AlinharEsquerda(docConsumidor, true));
                r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
            }
            else
            {
                comandoImpresao.Clear();
                string docConsumidor = string.Format("CPF/CNPJ do Consumidor: {0} ", cpfCnpj);
                comandoImpresao.Append(AlinharEsquerda(docConsumidor, true));
                r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE | Constants.TEXT_FONT_UNDERLINE_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
            }


            #endregion

            #region ***Produtos***

            // Totals are computed for both branches. The normal extract prints products, discount
            // and total; the cancellation extract prints only the net total.
            decimal valorTotalProdutos = nfce.Produtos.Sum(x => x.Prod_ValorTotalProdutos);
            decimal totalDesc = nfce.Produtos.Sum(x => x.Prod_ValorTotalDesconto);

            decimal valorTotal = valorTotalProdutos - totalDesc;

            // Item list, payments, change, notes and the tax line appear only on the normal
            // extract.
            if (!cancelamento)
            {
                comandoImpresao.Clear();
                comandoImpresao.Append(AlinharEsquerda("Item Codigo        Descricao", true, false));
                r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
                
                comandoImpresao.Clear();
                comandoImpresao.Append(ImprimirDuasColunas("     Qtde     Un        Vl Unit", "Vl Total", true, false));
                // Column header with pNovaLinha true, so it ends in "\n\r" rather than the
                // Environment.NewLine used by the NFC-e header.
                r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_FONT_UNDERLINE_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);


                int i = 0;
                int count = nfce.Produtos.Count;
                foreach (NFe_Item item in nfce.Produtos)
                {
                    comandoImpresao.Clear();
                    i++;
                    string sequencia = i.ToString().PadLeft(2, '0');
                    string codigo = item.Prod_Codigo.PadLeft(13, '0');
                    // The description is cut to 29 characters. With a two-digit sequence and a
                    // 13-character code, row1 is then at most 19 + 29 = 48 characters, and
                    // AlinharEsquerda pads it to exactly 48.
                    string descri = item.Prod_Descricao.Length > 29 ? item.Prod_Descricao.Substring(0, 29) : item.Prod_Descricao;

                    string row1 = string.Format("{0}   {1} {2}", sequencia, codigo, descri);
                    comandoImpresao.Append(AlinharEsquerda(row1, true));
                    r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);

                    comandoImpresao.Clear();

                    string qtde = item.Prod_QuantidadeComercial.ToString().PadRight(7, ' ');
                    string un = item.Prod_UnidadeComercial;
                    string vlrUni = item.Prod_ValorUnitario.ToString("n2").PadLeft(9, ' ');
                    string vlrTotal = item.Prod_ValorTotalProdutos.ToString("n2").PadLeft(9, ' ');

                    string row2 = string.Format("     {0}  {1}     {2}", qtde, un, vlrUni);
                    comandoImpresao.Append(ImprimirDuasColunas(row2, vlrTotal, true));
                    if (i < count)
                        r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
                    else
                        r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_FONT_UNDERLINE_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);


                }


                comandoImpresao.Clear();
                var totalProd = valorTotalProdutos.ToString("n2");
                comandoImpresao.Append(ImprimirDuasColunas("Total dos produtos", totalProd, true));
                r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);

                if (totalDesc > 0)
                {
                    comandoImpresao.Clear();
                    comandoImpresao.Append(ImprimirDuasColunas("Desconto", totalDesc.ToString("n2"), true));
                    r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
                }

                comandoImpresao.Clear();
                comandoImpresao.Append(ImprimirDuasColunas("Valor Total", valorTotal.ToString("n2"), true));
                r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);

                comandoImpresao.Clear();
                foreach (NFe_Forma_Pagamento itemPgto in nfce.FormasPgto)
                {
                    string descFpg = ImpressoraTermicaFacede.RetornaDescricaoFormaPagamento(itemPgto.FormaPagamento);
                    comandoImpresao.Append(ImprimirDuasColunas(descFpg, itemPgto.Valor.ToString("n2"), true,false));
                }

                r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);

                comandoImpresao.Clear();
                decimal valorTroco = 0;
                if (nfce.Troco.HasValue)
                    valorTroco = nfce.Troco.Value;
                if (valorTroco > 0)
                {
                    comandoImpresao.Append(ImprimirDuasColunas("Troco", valorTroco.ToString("n2"), true));
                    r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
                }
                ImprimirLinha();
                // Writes back to the caller's NFe, as in the NFC-e path.
                nfce.Info_Complementares = string.IsNullOrEmpty(nfce.Info_Complementares) ? "" : nfce.Info_Complementares;
                if (!string.IsNullOrEmpty(nfce.Info_Complementares))
                {
                    comandoImpresao.Clear();
                    comandoImpresao.Append(CentralizarTexto("OBSERVAÇÕES DO CONTRIBUINTE", true, false));
                    r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_FONT_BOLD, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
                    comandoImpresao.Clear();

                    comandoImpresao.Append(AlinharEsquerda(nfce.Info_Complementares, true, false));
                    r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_FONT_UNDERLINE_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
                }
                comandoImpresao.Clear();

                var vlTributos = nfce.Icms_ValorTatalAproxTrib > 0 ? nfce.Icms_ValorTatalAproxTrib.ToString("n2") : "0,00";
                string ibpt = string.Format("Valor Aprox. Tributos Lei 12.741-2012 - R$ {0}", vlTributos);
                comandoImpresao.Append(CentralizarTexto(ibpt, true, false));
                r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_FONT_UNDERLINE_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);

            }
            else
            {
                comandoImpresao.Clear();
                // Cancellation prints only the net total, left-padded, bold and underlined.
                comandoImpresao.Append(AlinharEsquerda(string.Format("Valor Total: {0}",valorTotal.ToString("n2")), true));
                r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_FONT_BOLD | Constants.TEXT_FONT_UNDERLINE_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);

            }
            #endregion
            #region ***SAT e QRCode***
            comandoImpresao.Clear();
            // The SAT serial is padded to 9 digits. sat is reused later in the cancellation block.
            string numSerieSat = nfce.Sat_NumeroSerie.ToString().PadLeft(9, '0');
            string sat = string.Format("SAT No. {0}", numSerieSat);
            comandoImpresao.Append(CentralizarTexto(sat, true, false));
            r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_FONT_BOLD, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
            comandoImpresao.Clear();
            // dtEmissao is reused later for the cancellation time.
            string dtEmissao = nfce.Ide_DataHoraEmissao.ToString("dd/MM/yyyy HH:mm:ss");
            comandoImpresao.Append(CentralizarTexto(dtEmissao, true, false));
            r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
            comandoImpresao.Clear();

           // "CFe" is removed before grouping, and the result is split as the NFC-e key is. With
           // 44 remaining characters, the first line gets six groups and the second the other
           // five.
           var chaveSat = Regex.Replace(nfce.Sat_ChaveConsulta.Replace("CFe", ""), "(?!^).{4}", " $0", RegexOptions.RightToLeft);
            comandoImpresao.Append(CentralizarTexto(chaveSat.Substring(0, 29), true, false));
            comandoImpresao.Append(CentralizarTexto(chaveSat.Substring(29), true, false));
            r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_FONT_BOLD, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);

            //BC128
            var numBar = nfce.Sat_ChaveConsulta.Replace("CFe", "");
            // The same key without "CFe" is split at character 22 into two Code 128 barcodes (two
            // halves of 22 for a 44-character key). Each is prefixed with "{A" and printed without
            // human-readable text. Their status codes are not captured in r.
            printer.PrintBarCode(Constants.BARCODE_CODE128, "{A" + numBar.Substring(0, 22), 2, 70, Constants.ALIGNMENT_CENTER, Constants.BARCODE_HRI_NONE);
            printer.PrintBarCode(Constants.BARCODE_CODE128, "{A" + numBar.Substring(22), 2, 70, Constants.ALIGNMENT_CENTER, Constants.BARCODE_HRI_NONE);

            // The first QR code is for the sale itself, calculated with false.
            QRCodeHelper qrcode = new QRCodeHelper();
            var qrcodeVerUrl = qrcode.CalcularValorQRCode(nfce, false);

            r = printer.PrintSymbol(Constants.SYMBOL_QRCODE2, qrcodeVerUrl, Constants.QRCODE_ERROR_CORRECTION_LEVEL_M, 3, 1, Constants.ALIGNMENT_CENTER);

            // The cancellation block repeats SAT number, time, key, barcodes and QR code, this
            // time using the Sat_Can_ fields.
            if (cancelamento)
            {
                comandoImpresao.Clear();
                comandoImpresao.Append(linha);
                r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
                comandoImpresao.Clear();
                // Centred to 48 characters with no line break; uppercasing leaves the
                // already-uppercase title unchanged.
                comandoImpresao.Append(CentralizarTexto("DADOS DO CUPOM FISCAL ELETRÔNICO DE CANCELAMENTO", false, true));
                r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_FONT_BOLD, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
                comandoImpresao.Clear();
                comandoImpresao.Append(CentralizarTexto(sat, true, true));
                r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_FONT_BOLD, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
                comandoImpresao.Clear();
                // A missing cancellation time prints a blank centred line, since CentralizarTexto
                // turns an empty string into one space.
                dtEmissao = nfce.Sat_Can_DataHoraEmissao.HasValue ? nfce.Sat_Can_DataHoraEmissao.Value.ToString("dd/MM/yyyy HH:mm:ss") : "";
                comandoImpresao.Append(CentralizarTexto(dtEmissao, true, false));
                r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
                comandoImpresao.Clear();

                chaveSat = Regex.Replace(nfce.Sat_Can_ChaveConsulta.Replace("CFe", ""), "(?!^).{4}", " $0", RegexOptions.RightToLeft);
                comandoImpresao.Append(CentralizarTexto(chaveSat.Substring(0, 29), true, false));
                comandoImpresao.Append(CentralizarTexto(chaveSat.Substring(29), true, false));
                r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_FONT_BOLD, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);

                numBar = nfce.Sat_Can_ChaveConsulta.Replace("CFe", "");
                printer.PrintBarCode(Constants.BARCODE_CODE128, "{A" + numBar.Substring(0, 22), 2, 70, Constants.ALIGNMENT_CENTER, Constants.BARCODE_HRI_NONE);
                printer.PrintBarCode(Constants.BARCODE_CODE128, "{A" + numBar.Substring(22), 2, 70, Constants.ALIGNMENT_CENTER, Constants.BARCODE_HRI_NONE);

                qrcode = new QRCodeHelper();
                // Here the flag is true, so QRCodeHelper is asked for the cancellation value.
                qrcodeVerUrl = qrcode.CalcularValorQRCode(nfce, cancelamento);

                // The cancellation QR status overwrites r, and is replaced again by the closing
                // rule below.
                r = printer.PrintSymbol(Constants.SYMBOL_QRCODE2, qrcodeVerUrl, Constants.QRCODE_ERROR_CORRECTION_LEVEL_M, 3, 1, Constants.ALIGNMENT_CENTER);
            }
            comandoImpresao.Clear();
            comandoImpresao.Append(linha);
            r = printer.PrintText(comandoImpresao.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
            
            // Plain assignment again: the result depends only on this feed and the cut ORed into
            // it below.
            r = printer.PrintText("\r\n", Constants.ALIGNMENT_CENTER, Constants.TEXT_NORMAL_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);



            // The CutPaper status is ORed into r; FecharPorta runs whatever its value.
            r |= printer.CutPaper(Constants.FULL_CUT, 0);
            FecharPorta();
            if (r == 0)
                ret = Retorno_Impressao.Sucesso;

            #endregion
            return ret;
        }

        #region ***Métodos Privados***
        /// <summary>
        /// Returns the text padded on the right to tamLinha characters, optionally uppercased and
        /// ended with "\n\r". Since espaco + tamTexto equals tamLinha, "ABC" becomes "ABC" plus 45
        /// spaces. Null or empty text becomes one space. Text longer than the line is returned
        /// unpadded and is never cut.
        /// </summary>
        private string AlinharEsquerda(string texto, bool pNovaLinha, bool pCaixaAlta = true, int tamLinha = 48)
        {
            if (string.IsNullOrEmpty(texto))
                texto = " ";

            if (pCaixaAlta)
                texto = texto.ToUpper();

            StringBuilder result = new StringBuilder();
            int tamTexto = texto.Length;
            int espaco = tamLinha - tamTexto;

            if (espaco >= 0)
            {
                espaco = espaco + tamTexto;
                result.Append(texto.PadRight(espaco, ' '));
            }
            else
                result.Append(texto);

            if (pNovaLinha)
                result.Append("\n\r");

            return result.ToString();

        }

        /// <summary>
        /// Mirror of AlinharEsquerda that pads on the left, so "ABC" gets 45 leading spaces and
        /// ends at column 48. It follows the same rules for empty text, uppercasing, overflow and
        /// the "\n\r" ending.
        /// </summary>
        private string AlinharDireita(string texto, bool pNovaLinha, bool pCaixaAlta = true, int tamLinha = 48)
        {
            if (string.IsNullOrEmpty(texto))
                texto = " ";

            if (pCaixaAlta)
                texto = texto.ToUpper();

            StringBuilder result = new StringBuilder();
            int tamTexto = texto.Length;
            int espaco = tamLinha - tamTexto;

            if (espaco >= 0)
            {
                espaco = espaco + tamTexto;
                result.Append(texto.PadLeft(espaco, ' '));
            }
            else
                result.Append(texto);

            if (pNovaLinha)
                result.Append("\n\r");

            return result.ToString();

        }
        /// <summary>
        /// Puts texto1 at the left and texto2 right-aligned so the row totals tamLinha. Example:
        /// "TROCO" (5) and "2,50" (4) give espaco 39, PadLeft to 43, and a 48-character row. When
        /// the two exceed the line, they are joined with no space between. Null or empty values
        /// become one space.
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

            StringBuilder result = new StringBuilder();

            int tam1 = texto1.Length;
            int tam2 = texto2.Length;
            int espaco = tamLinha - (tam1 + tam2);

            result.Append(texto1);

            if (espaco >= 0)
            {
                //Preenche colunas 2
                espaco = espaco + tam2;
                result.Append(texto2.PadLeft(espaco, ' '));
            }
            else
                result.Append(texto2);

            if (pNovaLinha)
                result.Append("\n\r");


            return result.ToString();
        }
        /// <summary>
        /// Centres text in tamLinha columns, with (tamLinha − length) / 2 − 1 spaces on the left
        /// and the remainder on the right, so the text leans left of true centre. Example: 10
        /// characters get 18 spaces before and 20 after. Text of 47 or more characters goes out
        /// unpadded because espaco becomes negative. Null or empty text becomes one space.
        /// </summary>
        private string CentralizarTexto(string texto, bool pNovaLinha, bool pCaixaAlta = true, int tamLinha = 48)
        {
            if (string.IsNullOrEmpty(texto))
                texto = " ";

            if (pCaixaAlta)
                texto = texto.ToUpper();

            StringBuilder result = new StringBuilder();
            int tamTexto = texto.Length;
            int espaco = tamLinha - tamTexto;
            espaco = (espaco / 2) - 1;

            if (espaco >= 0)
            {
                int iniEsquerda = espaco + tamTexto;
                int iniDireita = tamLinha - espaco - tamTexto;
                result.Append(texto.PadLeft(iniEsquerda, ' '));
                result.Append("".PadRight(iniDireita, ' '));
            }
            else
                result.Append(texto);

            if (pNovaLinha)
                result.Append("\n\r");

            return result.ToString();

        }

        /// <summary>
        /// Sends 48 spaces straight to the printer, centred and in underline mode, and returns the
        /// PrintText status. Unlike the string helpers, it prints at once instead of returning
        /// text.
        /// </summary>
        private int ImprimirLinha()
        {
            int tam = 48;
            string txt = " ";

            StringBuilder texto = new StringBuilder();
            int tamTxt = txt.Length;
            int repeticao = tam / tamTxt;

            for (int i = 0; i < repeticao; i++)
            {
                texto.Append(txt);
            }
            return printer.PrintText(texto.ToString(), Constants.ALIGNMENT_CENTER, Constants.TEXT_FONT_UNDERLINE_MODE, Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);

        }
        /// <summary>
        /// Builds tamLinha copies of the character (48 by default), followed by "\n\r" when asked.
        /// With tamLinha below 1, only the line ending, if requested, is returned.
        /// </summary>
        private string PreencherLinha(char pCaracter, bool pNovaLinha, int tamLinha = 48)
        {
            string txt = pCaracter.ToString();
            if (string.IsNullOrEmpty(txt))
                txt = " ";

            StringBuilder texto = new StringBuilder();
            int tamTxt = txt.Length;
            int repeticao = tamLinha / tamTxt;

            for (int i = 0; i < repeticao; i++)
            {
                texto.Append(txt);
            }

            if (pNovaLinha)
                texto.Append("\n\r");

            return texto.ToString();
        }
        #endregion

        #region ***iPrinter***
        /// <summary>
        /// Inicia a comunicação com a impressora 
        /// </summary>
        /// <param name="porta">Porta na qual a impressora está conectada</param>
        /// <returns></returns>
        public int IniciarPorta(string porta)
        {

            int ret = 1;

            return ret;
        }


        public int AbrirGaveta()
        {
            
            int ret = 1;
            return ret;
        }

        /// <summary>
        /// Closes the port and maps the PortClose status: non-zero becomes 0 and zero becomes 1,
        /// cast to Retorno_Comunicacao. It needs printer to be set. Each print method calls it
        /// after its last printer command.
        /// </summary>
        public Retorno_Comunicacao FecharPorta()
        {
            int ret = printer.PortClose();

            int mRet;
            if (ret != 0)
            {
                mRet = 0;
            }
            else
            {
                mRet = 1;
            }
            return (Retorno_Comunicacao)(mRet);
        }


        public int LerStatus()
        {
            int ret = 1;

            return ret;
        }

        /// <summary>
        /// Acionar guilhotina da impressora
        /// </summary>
        /// <param name="tipoCorte">Tipo de corte da guilhotina 0 - total ou 1 - parcial</param>
        /// <returns>int 1(Ok) </returns>
        public int AcionarGuilhotina(TipoCorteGuilhotina tipoCorte)
        {
            // Sends a full cut through the printer library and returns its status; printer must
            // already exist.
            return printer.CutPaper(Constants.FULL_CUT, 0);
        }

        /// <summary>
        /// Imprimir Mensagens bitmap
        /// </summary>
        /// <param name="caminho"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="angulo"></param>
        /// <returns></returns>
        public int ImprimirBmpEspecial(string caminho, int x, int y, int angulo)
        {            
            return 0;
        }

        /// <summary>
        /// Formatar Texto Padrão - não disponibilizado para os equipamentos já em produção
        /// </summary>
        /// <param name="texto">Texto a ser impresso</param>
        /// <param name="letra">Tipo da Letra, 0 -> Letra Normal, 10 -> Letra Media, 100 -> Letra Grande, 101 -> Letra Super, 102 -> Letra Gigante , 103 -> Letra Jumbo </param>
        /// <param name="italico">Italico, 0 -> Desligado, 1 -> Ligado</param>
        /// <param name="sublinhado">Sublinhado 0 -> Desligado, 1 -> Ligado</param>
        /// <param name="expandido">Expandido 0 -> Desligado, 1 -> Ligado</param>
        /// <param name="enfatizado">Enfatizado 0 -> Desligado, 1 -> Ligado</param>
        /// <returns></returns>
        public int FormatarTexto(string texto, TipoLetra tipoLetra, int italico, int sublinhado, int expandido, int enfatizado)
        {
            // Converts the enum to its integer value and delegates to the int overload.
            return FormatarTexto(texto, (int)tipoLetra, italico, sublinhado, expandido, enfatizado);
        }

        /// <summary>
        /// Formatar Texto Padrão - não disponibilizado para os equipamentos já em produção
        /// </summary>
        /// <param name="texto">Texto a ser impresso</param>
        /// <param name="letra">Tipo da Letra, 0 -> Letra Normal, 10 -> Letra Media, 100 -> Letra Grande, 101 -> Letra Super, 102 -> Letra Gigante , 103 -> Letra Jumbo </param>
        /// <param name="italico">Italico, 0 -> Desligado, 1 -> Ligado</param>
        /// <param name="sublinhado">Sublinhado 0 -> Desligado, 1 -> Ligado</param>
        /// <param name="expandido">Expandido 0 -> Desligado, 1 -> Ligado</param>
        /// <param name="enfatizado">Enfatizado 0 -> Desligado, 1 -> Ligado</param>
        /// <returns></returns>
        public int FormatarTexto(string texto, int tipoLetra, int italico, int sublinhado, int expandido, int enfatizado)
        {
            // Prints the text left-aligned at normal size. sublinhado 1 adds underline and
            // enfatizado 1 adds bold, ORed together, so 1 and 1 give underline | bold. Any other
            // value leaves that attribute in normal mode.
            return printer.PrintText(texto, Constants.ALIGNMENT_LEFT, (sublinhado == 1 ? Constants.TEXT_FONT_UNDERLINE_MODE : Constants.TEXT_NORMAL_MODE) | (enfatizado == 1 ? Constants.TEXT_FONT_BOLD : Constants.TEXT_NORMAL_MODE), Constants.TEXT_SIZE_0WIDTH | Constants.TEXT_SIZE_0HEIGHT);
        }

        /// <summary>
        /// Creates a new HPRTPrinterNova for model "i9", replacing any previous object, and opens
        /// the port built from _porta. Returns Sucesso only when PortOpen succeeds and the printer
        /// state is neither offline nor paper-empty. Exceptions from the constructor reach the
        /// caller.
        /// </summary>
        public Retorno_Comunicacao IniciarComunicacao(bool rede)
        {
            Retorno_Comunicacao retorno = Retorno_Comunicacao.Sucesso;

            try
            {
                if ((printer = new HPRTPrinterNova("i9")) == null)
                {
                    return Retorno_Comunicacao.Erro;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            printer.Model = "i9";


            var strEt = string.Empty;

            // Connection string: network gives "NET,<porta>", the exact, case-sensitive "USB" is
            // passed as is, and anything else gets ",BAUDRATE_19200" appended, e.g. "COM3" becomes
            // "COM3,BAUDRATE_19200".
            if (rede)
            {
                strEt = string.Format("NET,{0}", _porta);
            }
            else if (_porta.Equals("USB"))
                strEt = _porta;
            else
                strEt = string.Format("{0},BAUDRATE_19200", _porta);

            // A failed open reports offline and skips the state check.
            if (printer.PortOpen(strEt) != 0)
                return Retorno_Comunicacao.Impressora_offline;
            else
            {
                // The state is compared by equality, so only a status exactly equal to STS_OFFLINE
                // or STS_PAPEREMPTY is reported. Any other value yields Sucesso.
                uint status = 0;
                printer.CheckPrinterState(ref status);
                
                if (status == Constants.STS_OFFLINE)
                    return Retorno_Comunicacao.Impressora_offline;
                else if (status == Constants.STS_PAPEREMPTY)
                    return Retorno_Comunicacao.Impressora_sem_papel;
            }

            return retorno;
        }
        #endregion
    }
}
