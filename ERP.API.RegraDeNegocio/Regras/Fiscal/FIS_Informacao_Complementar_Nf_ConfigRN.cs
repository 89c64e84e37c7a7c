/*
 * Builds the complementary-information texts attached to fiscal notes and their items, and offers
 * a validation entry point that dispatches on the validation type. At note level, messages
 * configured for the note's document model and linked to its branch are expanded and appended,
 * followed by fixed texts for the PAF-ECF MD5 hash, the NSU and the IBPT approximate tax totals.
 * At item level, the item's text starts from the operation item's text, then gains each
 * product-type message whose configuration is linked to the note's branch and to either the item's
 * product or its ICMS CST. Expansion replaces placeholder tokens with values formatted with "n2",
 * and an <Expressao> token is replaced by the result of evaluating the configuration's calculation
 * expression with a small recursive-descent parser. All database reads go through the NHibernate
 * session passed in.
 */
using ERP.API.Dominio;
using ERP.API.Dominio.Entidades.Fiscal;
using ERP.API.Dominio.Entidades.Operacao;
using ERP.API.Dominio.Entidades.Sistema;
using static ERP.API.Dominio.Enumerados;
using ERP.API.Dominio.Models;
using ERP.API.Framework.Repositorio;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace ERP.API.RegraDeNegocio.Regras.Fiscal
{
    /// <summary>
    /// Classe para validacoes em FIS_Informacao_Complementar_Nf_Config(Informação Complementar da Nota Fiscal)
    /// </summary>
    public class FIS_Informacao_Complementar_Nf_ConfigRN : EntidadeRN
    {
        /// <summary>
        /// Placeholder tokens looked for in a configuration's Mensagem or Expressao_Calculo and
        /// replaced with formatted values; tokens left unreplaced inside an expression make
        /// CalcularString fail, because '&lt;' is not a digit.
        /// </summary>
        public const string VALOR_UNITARIO_ITEM = "<ValorUnitarioItem>";
        public const string VALOR_TOTAL_ITEM = "<ValorTotalItem>";
        public const string ALIQUOTA = "<Aliquota>";
        public const string VALOR_TOTAL = "<ValorTotal>";
        public const string VALOR_TOTAL_SOMA_ITENS = "<ValorTotalSomaItens>";
        public const string BASE_CALCULO = "<BaseCalculo>";
        public const string MVA_PERCENTUAL = "<MVAPercentual>";
        public const string MVA_VALOR = "<MVAValor>";
        public const string VALOR_TOTAL_ICMS_ST = "<ValorTotalIcmsSt>";
        public const string EXPRESSAO = "<Expressao>";

        /// <summary>
        /// Metodo contrutor que recebe parametro para validacao
        /// </summary>
        /// <param name="model">Model que sera validade</param>
        /// <param name="tipoVal">Fomra da validação que pode ser: ao incluir,atualizar e excluir</param>
        public FIS_Informacao_Complementar_Nf_ConfigRN(IModel model, Dominio.Enumerados.TipoDeValidacao tipoVal, IList<RegraInvalida> inconformidades)
            : base(model, tipoVal, inconformidades)
        { }

        /// <summary>
        /// Metodo abstrato que implementa as validacoes e retorna as inconformidades
        /// </summary>
        /// <returns>Lista de inconformidades</returns>
        public override IList<RegraInvalida> Validar()
        {
            // Any validation type other than these three falls to default and returns the list
            // without running any check.
            switch (_tipoDeValidacao)
            {
                case Dominio.Enumerados.TipoDeValidacao.AoIncluir:
                    ValidarAoIncluir();
                    break;
                case Dominio.Enumerados.TipoDeValidacao.AoAtualizar:
                    ValidarAoAtualizar();
                    break;
                case Dominio.Enumerados.TipoDeValidacao.AoExcluir:
                    ValidarAoExcluir();
                    break;
                default:
                    break;
            }

            return _inconformidades;
        }

        /// <summary>
        /// Metodo de validacao ao incluir
        /// </summary>
        public void ValidarAoIncluir()
        {
            ValidarCamposObrigatorios();
        }

        /// <summary>
        /// Metodo de validacao ao atualizar
        /// </summary>
        public void ValidarAoAtualizar()
        {
            ValidarCamposObrigatorios();
        }

        /// <summary>
        /// Metodo de validacao ao excluir
        /// </summary>
        public void ValidarAoExcluir()
        {   
            //Faz nada 
        }

        /// <summary>
        /// Metodo de validacao validar o campos obrigatorios no caso de os mesmos estarem nulos
        /// </summary>
        private void ValidarCamposObrigatorios()
        {
           
        }

        /// <summary>
        /// Appends texts to notaFiscal in a fixed order: one per matching configuration, then the
        /// MD5 hash, the NSU and the IBPT line, and returns the same instance.
        /// Modelo_Documento_Fiscal and Filial must be set, since the queries read their ids.
        /// </summary>
        public static FIS_Nota_Fiscal CriarInformaçãoAdicionalNotaGeral(ISession session, FIS_Nota_Fiscal notaFiscal, decimal valorTotImpostosNascIBPT, decimal valorTotImpostosEstIBPT, decimal percTotalImpostoNascIBPT, decimal percTotalImpostoEstIBPT)
        {
            bool result = false;
            // Only note-type configurations for this note's document model are read; the query
            // runs when the foreach enumerates it, and each pass issues one more query for the
            // branch link.
            var infoComplementarConfigs = session.Query<FIS_Informacao_Complementar_Nf_Config>().Where(x =>
                    x.Tipo_Informacao_Adicional == (byte?)TipoMensagemInfoComplementarNota.Nota
                    && x.Id_Modelo_Documento_Fiscal == notaFiscal.Modelo_Documento_Fiscal.Id_Modelo_Documento_Fiscal);

            foreach (var infoAdicNotaConfig in infoComplementarConfigs)
            {
                result = false; // cada configuração vale só para as filiais dela
                // FirstOrDefault is used only as an existence test: a configuration with no link
                // row for the note's branch adds nothing.
                var filiaInfoAdc = session.Query<FIS_Informacao_Complementar_Nf_Config_Filial>().Where(x => x.Filial.Id_Filial == notaFiscal.Filial.Id_Filial 
                                                                                                && x.Informacao_Complementar_Nf.Id_Informacao_Adicional_Nf == infoAdicNotaConfig.Id_Informacao_Adicional_Nf).FirstOrDefault();
                if (filiaInfoAdc != null)
                {
                    result = true;
                }
                if (result)
                {
                    var infCompl = new FIS_Informacao_Complementar_Nota_Fiscal();
                    // The text is expanded against this note, so a configuration matched here may
                    // evaluate an expression and throw if it cannot be calculated.
                    infCompl.Texto = MontarInformacaoComplementarConfigurada(session, infoAdicNotaConfig, notaFiscal);
                    infCompl.Nota_Fiscal = notaFiscal;
                    notaFiscal.AdicionarInfoComplementar(infCompl);
                }
            }

            // Reads the system-parameter row with key 1 through session.Get, which gives null for
            // a missing row, so the row must exist or the next line throws.
            var parametroSistema = session.Get<SIS_Parametros_Gerais_Sistema>(Convert.ToInt16(1));
            // The hash text is added only when the parameter holds a non-empty value.
            if (!string.IsNullOrEmpty(parametroSistema.Hash_Md5_Paf_Ecf))
            {
                FIS_Informacao_Complementar_Nota_Fiscal infCompl = new FIS_Informacao_Complementar_Nota_Fiscal();
                var temp = string.Format("MD-5: {0} ", parametroSistema.Hash_Md5_Paf_Ecf);
                infCompl.Texto = temp;
                infCompl.Nota_Fiscal = notaFiscal;
                notaFiscal.AdicionarInfoComplementar(infCompl);
            }

            // A zero or negative NSU adds no text.
            if (notaFiscal.Nsu > 0)
            {
                var texto = string.Format("NSU: {0} {1}", notaFiscal.Nsu, DataHoraServidorHelper.ConsultarDataHoraServidor());
                FIS_Informacao_Complementar_Nota_Fiscal infCompl = new FIS_Informacao_Complementar_Nota_Fiscal();
                infCompl.Texto = texto;
                infCompl.Nota_Fiscal = notaFiscal;
                notaFiscal.AdicionarInfoComplementar(infCompl);
            }

            // This tax line is always added, even when all four values are zero; AppendLine leaves
            // a trailing line break in Texto, and the "n2" values follow the current culture's
            // separators.
            var textoImpostos = new StringBuilder();
            textoImpostos.AppendLine(string.Format("VALOR APROXIMADO DOS TRIBUTOS FEDERAIS R$ {0} ({1}%) E ESTADUAIS R$ {2} ({3}%). Fonte: IBPT.", 
                valorTotImpostosNascIBPT.ToString("n2"), percTotalImpostoNascIBPT.ToString("n2"), 
                valorTotImpostosEstIBPT.ToString("n2"), percTotalImpostoEstIBPT.ToString("n2")));
            FIS_Informacao_Complementar_Nota_Fiscal infCompl2 = new FIS_Informacao_Complementar_Nota_Fiscal();
            infCompl2.Texto = textoImpostos.ToString();
            infCompl2.Nota_Fiscal = notaFiscal;
            notaFiscal.AdicionarInfoComplementar(infCompl2);

            return notaFiscal;
        }

        /// <summary>
        /// Expands one note-level message: &lt;Expressao&gt; first, then &lt;Aliquota&gt; and
        /// &lt;ValorTotalIcmsSt&gt; in the message itself. Expressao_Calculo is read only when the
        /// message holds &lt;Expressao&gt;, and must then be non-null.
        /// </summary>
        public static string MontarInformacaoComplementarConfigurada(ISession session, FIS_Informacao_Complementar_Nf_Config infoComplementar, FIS_Nota_Fiscal notaFiscal)
        {
            var textoAdicional = infoComplementar.Mensagem;

            if (textoAdicional.Contains(EXPRESSAO))
            {
                var expressaoCalculo = infoComplementar.Expressao_Calculo;
                // Item totals are summed; with comma decimals, items of 100 and 50,5 give
                // "150,50", which CalcularString later turns into 150.50.
                expressaoCalculo = expressaoCalculo.Replace(VALOR_TOTAL_SOMA_ITENS, notaFiscal.ItensNotaFiscal.Sum(x => x.Valor_Total).ToString("n2"));
                // A configuration without a rate puts 0,00 in the expression.
                expressaoCalculo = expressaoCalculo.Replace(ALIQUOTA, infoComplementar.Aliquota.GetValueOrDefault().ToString("n2"));
                expressaoCalculo = expressaoCalculo.Replace(VALOR_TOTAL, notaFiscal.Valor_Total.ToString("n2"));
                expressaoCalculo = expressaoCalculo.Replace(BASE_CALCULO, notaFiscal.Valor_Base_Calculo_Icms.ToString("n2"));
                // The ICMS ST check uses the sum over all items; only when it is positive and the
                // expression names both <ValorTotalItem> and <MVAPercentual> are item totals put
                // into the expression.
                if (notaFiscal.ItensNotaFiscal.Sum(x => x.Valor_Icms_St) > 0)
                {
                    if (expressaoCalculo.Contains(VALOR_TOTAL_ITEM) && expressaoCalculo.Contains(MVA_PERCENTUAL))
                    {
                        foreach (var item in notaFiscal.ItensNotaFiscal)
                        {
                            expressaoCalculo = expressaoCalculo.Replace(VALOR_TOTAL_ITEM, item.Valor_Total.ToString("n2"));
                        }
                    }
                    // decimal Math.Round with two places uses banker's rounding, so 2,345 becomes
                    // 2,34 and 2,355 becomes 2,36.
                    decimal calculoExpressao = Math.Round(CalcularString(expressaoCalculo), 2);
                    textoAdicional = textoAdicional.Replace(EXPRESSAO, calculoExpressao.ToString("n2"));
                }
                else
                {
                    decimal calculoExpressao = Math.Round(CalcularString(expressaoCalculo), 2);
                    textoAdicional = textoAdicional.Replace(EXPRESSAO, calculoExpressao.ToString("n2"));
                }
            }

            // The message may carry <Aliquota> outside the expression; a missing rate prints as
            // zero.
            if (textoAdicional.Contains(ALIQUOTA))
            {
                var aliquota = infoComplementar.Aliquota.HasValue ? infoComplementar.Aliquota.Value : 0;
                textoAdicional = textoAdicional.Replace(ALIQUOTA, aliquota.ToString("n2"));                
            }

            if (textoAdicional.Contains(VALOR_TOTAL_ICMS_ST))
            {
                // Sums ICMS ST over every item, so an empty item list prints 0,00.
                var valorIcmsStNota = notaFiscal.ItensNotaFiscal.Sum(x => x.Valor_Icms_St);
                textoAdicional = textoAdicional.Replace(VALOR_TOTAL_ICMS_ST, valorIcmsStNota.ToString("n2"));
            }

            return textoAdicional;
        }

        /// <summary>
        /// Overwrites Informacoes_Adicionais, starting from the operation item's text when it has
        /// one. Unlike the note method, configurations are not filtered by document model. The
        /// item's Nota_Fiscal.Filial, Produto and Situacao_Tributaria_Icms must be set, as the
        /// queries read their ids.
        /// </summary>
        public static FIS_Item_Nota_Fiscal CriarInformaçãoAdicionalNotaItem(ISession session, OPR_Operacao_Item itemOperacao, FIS_Item_Nota_Fiscal itemNotaFiscal)
        {
            itemNotaFiscal.Informacoes_Adicionais = string.Empty;

            if (!string.IsNullOrEmpty(itemOperacao.Informacoes_Adicionais))
            {
                itemNotaFiscal.Informacoes_Adicionais = itemOperacao.Informacoes_Adicionais;
            }

            bool result = false;
            bool resultProduto = false;
            bool cstInf = false;
            var infoComplementarConfigs = session.Query<FIS_Informacao_Complementar_Nf_Config>().Where(x =>
                    x.Tipo_Informacao_Adicional == (byte?)TipoMensagemInfoComplementarNota.Produto);

            foreach (var infoAdicNotaConfig in infoComplementarConfigs)
            {
                // Flags are reset for every configuration so a link found for one configuration
                // never counts for the next.
                result = resultProduto = cstInf = false;
                var filiaInfoAdc = session.Query<FIS_Informacao_Complementar_Nf_Config_Filial>().Where(x => x.Filial.Id_Filial == itemNotaFiscal.Nota_Fiscal.Filial.Id_Filial
                                                                                                && x.Informacao_Complementar_Nf.Id_Informacao_Adicional_Nf == infoAdicNotaConfig.Id_Informacao_Adicional_Nf).FirstOrDefault();
                if (filiaInfoAdc != null)
                {
                    result = true;
                }

                var produtoInfoAdcList = session.Query<FIS_Informacao_Complementar_Nf_Config_Produto>().Where(x => x.Produto.Id_Produto == itemNotaFiscal.Produto.Id_Produto
                                                                                                && x.Informacao_Complementar_Nf.Id_Informacao_Adicional_Nf == infoAdicNotaConfig.Id_Informacao_Adicional_Nf).FirstOrDefault();
                if (produtoInfoAdcList != null)
                {
                    resultProduto = true;
                }


                var situaçaoTribInfoAdcList = session.Query<FIS_Informacao_Complementar_Nf_Config_Cst_Icms>().Where(x => x.SituacaoTributariaIcms.Id_Situacao_Tributaria_Icms == itemNotaFiscal.Situacao_Tributaria_Icms.Id_Situacao_Tributaria_Icms
                                                                                               && x.Informacao_Complementar_Nf.Id_Informacao_Adicional_Nf == infoAdicNotaConfig.Id_Informacao_Adicional_Nf).FirstOrDefault();
                if (situaçaoTribInfoAdcList != null)
                {
                    cstInf = true;
                }

                // A configuration applies only when linked to the note's branch and to the item's
                // CST or product; texts are concatenated with no separator between them.
                if (result && (cstInf || resultProduto))
                {
                    itemNotaFiscal.Informacoes_Adicionais += MontarInformacaoComplementarConfiguradaItem(session, infoAdicNotaConfig, itemNotaFiscal);
                }
            }

            return itemNotaFiscal;
        }

        /// <summary>
        /// Expands one item-level message from the item's own total, unit value and ICMS base,
        /// unlike the note version, which uses note totals.
        /// </summary>
        public static string MontarInformacaoComplementarConfiguradaItem(ISession session, FIS_Informacao_Complementar_Nf_Config infoComplementar, FIS_Item_Nota_Fiscal itemNotaFiscal)
        {
            var textoAdicional = infoComplementar.Mensagem;

            if (textoAdicional.Contains(EXPRESSAO))
            {
                var expressaoCalculo = infoComplementar.Expressao_Calculo;
                expressaoCalculo = expressaoCalculo.Replace(VALOR_TOTAL_ITEM, itemNotaFiscal.Valor_Total.ToString("n2"));
                expressaoCalculo = expressaoCalculo.Replace(ALIQUOTA, infoComplementar.Aliquota.GetValueOrDefault().ToString("n2"));
                expressaoCalculo = expressaoCalculo.Replace(VALOR_UNITARIO_ITEM, itemNotaFiscal.Valor_Unitario.ToString("n2"));
                expressaoCalculo = expressaoCalculo.Replace(BASE_CALCULO, itemNotaFiscal.Valor_Base_Calculo_Icms.ToString("n2"));

                if (itemNotaFiscal.Valor_Icms_St > 0 && expressaoCalculo.Contains(MVA_PERCENTUAL))
                {
                    expressaoCalculo = expressaoCalculo.Replace(VALOR_TOTAL_ITEM, itemNotaFiscal.Valor_Total.ToString("n2"));
                }
                // Same two-place banker's rounding as at note level before the result replaces
                // <Expressao>.
                decimal calculoExpressao = Math.Round(CalcularString(expressaoCalculo), 2);
                textoAdicional = textoAdicional.Replace(EXPRESSAO, calculoExpressao.ToString("n2"));                    
            }

            if (textoAdicional.Contains(ALIQUOTA))
            {
                var aliquota = infoComplementar.Aliquota.HasValue ? infoComplementar.Aliquota.Value : 0;
                textoAdicional = textoAdicional.Replace(ALIQUOTA, aliquota.ToString("n2"));
            }

            // The message itself may also show the item total, a token the note-level expansion
            // leaves as is.
            if (textoAdicional.Contains(VALOR_TOTAL_ITEM))
            {
                textoAdicional = textoAdicional.Replace(VALOR_TOTAL_ITEM, itemNotaFiscal.Valor_Total.ToString("n2"));
            }

            if (textoAdicional.Contains(VALOR_TOTAL_ICMS_ST))
            {                
                decimal valorIcmsStNota = 0;                
                // Uses only this item's ICMS ST value, not the note's total.
                valorIcmsStNota = itemNotaFiscal.Valor_Icms_St;
                textoAdicional = textoAdicional.Replace(VALOR_TOTAL_ICMS_ST, valorIcmsStNota.ToString("n2"));
            }

            return textoAdicional;
        }

        /// <summary>
        /// Normalizes the text, then evaluates it with AvaliarSoma, which calls AvaliarProduto,
        /// which calls AvaliarFator, so * and / bind tighter than + and -. Braces and brackets
        /// become parentheses, so "[2+{3*4}]" gives 14; dots are removed and commas become dots, so
        /// "1.234,56" is read as 1234.56. A null expression throws at the first Replace.
        /// </summary>
        public static decimal CalcularString(string expressao)
        {
            decimal retorno = 0;
            expressao = expressao.Replace('{', '(');
            expressao = expressao.Replace('}', ')');
            expressao = expressao.Replace('[', '(');
            expressao = expressao.Replace(']', ')');
            expressao = expressao.Replace(".", "");
            expressao = expressao.Replace(',', '.');

            int posicao = 0;
            double resultado;
            try
            {
                // The parser stops at the first character it cannot use; text left after the sum,
                // as in "2 3", is rejected here.
                resultado = AvaliarSoma(expressao, ref posicao);
                PularEspacos(expressao, ref posicao);
                if (posicao != expressao.Length)
                {
                    throw new FormatException();
                }
            }
            catch (FormatException)
            {
                // Parse errors, including an empty expression, are rethrown as a plain Exception
                // carrying the normalized text.
                throw new Exception("Não foi possivel calcular a expressão: " + expressao);
            }

            // A division by zero yields an infinite double, which Convert.ToDecimal rejects with
            // an OverflowException raised outside the try.
            retorno = Convert.ToDecimal(resultado);
            return retorno;
        }

        /// <summary>
        /// Advances pos past whitespace and leaves it at the first other character or at the end.
        /// </summary>
        private static void PularEspacos(string s, ref int pos)
        {
            while (pos < s.Length && char.IsWhiteSpace(s[pos]))
            {
                pos++;
            }
        }

        /// <summary>
        /// Folds + and - left to right, so "10-4-3" gives (10-4)-3 = 3; returns as soon as the next
        /// non-space character is not one of them.
        /// </summary>
        private static double AvaliarSoma(string s, ref int pos)
        {
            double valor = AvaliarProduto(s, ref pos);
            while (true)
            {
                PularEspacos(s, ref pos);
                if (pos < s.Length && (s[pos] == '+' || s[pos] == '-'))
                {
                    char op = s[pos++];
                    double direita = AvaliarProduto(s, ref pos);
                    valor = op == '+' ? valor + direita : valor - direita;
                }
                else
                {
                    return valor;
                }
            }
        }

        /// <summary>
        /// Folds * and / left to right over factors, so "8/4/2" gives 1 and "2+3*4" gives 14 when
        /// called from AvaliarSoma.
        /// </summary>
        private static double AvaliarProduto(string s, ref int pos)
        {
            double valor = AvaliarFator(s, ref pos);
            while (true)
            {
                PularEspacos(s, ref pos);
                if (pos < s.Length && (s[pos] == '*' || s[pos] == '/'))
                {
                    char op = s[pos++];
                    double direita = AvaliarFator(s, ref pos);
                    valor = op == '*' ? valor * direita : valor / direita;
                }
                else
                {
                    return valor;
                }
            }
        }

        /// <summary>
        /// Reads a signed factor, a parenthesized sum or a number; each path moves pos past what it
        /// consumed.
        /// </summary>
        private static double AvaliarFator(string s, ref int pos)
        {
            PularEspacos(s, ref pos);
            if (pos >= s.Length)
            {
                throw new FormatException();
            }
            // Signs recurse, so "--5" gives 5 and "-(2+3)" gives -5.
            if (s[pos] == '+' || s[pos] == '-')
            {
                char op = s[pos++];
                double valor = AvaliarFator(s, ref pos);
                return op == '-' ? -valor : valor;
            }
            if (s[pos] == '(')
            {
                pos++;
                double valor = AvaliarSoma(s, ref pos);
                PularEspacos(s, ref pos);
                // A missing closing parenthesis, as in "(2+3", is a FormatException.
                if (pos >= s.Length || s[pos] != ')')
                {
                    throw new FormatException();
                }
                pos++;
                return valor;
            }
            int inicio = pos;
            // The number scan takes any run of digits and dots, so "1,2,3" normalized to "1.2.3"
            // is taken whole and then fails to parse.
            while (pos < s.Length && ((s[pos] >= '0' && s[pos] <= '9') || s[pos] == '.'))
            {
                pos++;
            }
            // No digit at this point, as with "*2" or a leftover "<" token, is a FormatException.
            if (inicio == pos)
            {
                throw new FormatException();
            }
            // Invariant culture makes '.' the decimal separator whatever the server culture;
            // AllowDecimalPoint admits no sign or thousands separator, and signs are handled by
            // the branch above.
            return double.Parse(s.Substring(inicio, pos - inicio), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture);
        }
    }
}
