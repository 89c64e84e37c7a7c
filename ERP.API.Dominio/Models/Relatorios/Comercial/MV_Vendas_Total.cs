/*
 * Holds one row of the general sales report, with fields for branch, seller, client, product,
 * hierarchy, money totals, counts, cost, fiscal codes and batch data. Date parts, weekday, cost
 * total, document label and hierarchy label are recomputed on every read from the stored fields.
 * This keeps them consistent with whatever values were filled in. The date helpers and
 * RetornarDiaSemana match MV_Vendas_Diarias, and ValorTotalCusto matches MV_Vendas_Produto, so a
 * change to one belongs in the others to keep the reports alike.
 */
using Newtonsoft.Json;
using System;
using System.Globalization;

namespace ERP.API.Dominio.Models.Relatorios.Comercial
{
    public class MV_Vendas_Total 
    {
        [JsonProperty("idItem")]
        public int idItem { get; set; }

        [JsonProperty("filial")]
        public string Filial { get; set; }

        [JsonProperty("vendedor")]
        public string Vendedor { get; set; }

        [JsonProperty("idOperacaoNota")]
        public int IdOperacaoNota { get; set; }

        [JsonProperty("numeroOperacaoNota")]
        public int NumeroOperacaoNota { get; set; }

        [JsonProperty("dataVenda")]
        public DateTime? DataVenda { get; set; }

        /// <summary>
        /// Gives day/month/two-digit year, with '/' replaced by the current culture's date
        /// separator. Returns empty text when DataVenda is null.
        /// </summary>
        [JsonProperty("dataVendaStr")]
        public string DataVendaStr
        {
            get
            {
                if (DataVenda.HasValue)
                    return DataVenda.Value.ToString("dd/MM/yy");

                return (string.Empty);
            }
        }

        /// <summary>
        /// A missing date gives 0, the same value as a sale in hour 0.
        /// </summary>
        [JsonProperty("horaVenda")]
        public int HoraVenda
        {
            get
            {
                if (DataVenda.HasValue)
                    return DataVenda.Value.Hour;
                else
                    return 0;
            }
        }

        /// <summary>
        /// A missing date gives 0, the same value as minute 0.
        /// </summary>
        [JsonProperty("minutoVenda")]
        public int MinutoVenda
        {
            get
            {
                if (DataVenda.HasValue)
                    return DataVenda.Value.Minute;
                else
                    return 0;
            }
        }

        [JsonProperty("diaSemanaVenda")]
        public string DiaSemanaVenda
        {
            get
            {
                if (DataVenda.HasValue)
                    return RetornarDiaSemana(DataVenda.Value);
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// A real date gives 1 to 31, so 0 here means DataVenda is null.
        /// </summary>
        [JsonProperty("diaVenda")]
        public int DiaVenda
        {
            get
            {
                if (DataVenda.HasValue)
                    return DataVenda.Value.Day;
                else
                    return 0;
            }
        }

        [JsonProperty("valor")]
        public decimal Valor { get; set; }

        [JsonProperty("valorDespesas")]
        public decimal ValorDespesas { get; set; }

        [JsonProperty("valorTotalCancelados")]
        public decimal ValorTotalCancelados { get; set; }

        [JsonProperty("cancelada")]
        public int Cancelada { get; set; }

        [JsonProperty("valorTotalDescontos")]
        public decimal ValorTotalDescontos { get; set; }

        [JsonProperty("valorDevolucao")]
        public decimal ValorDevolucao { get; set; }

        [JsonProperty("valorTotalNota")]
        public decimal ValorTotalNota { get; set; }

        [JsonProperty("ticketMedio")]
        public decimal TicketMedio { get; set; }

        [JsonProperty("operacao")]
        public string Operacao { get; set; }

        [JsonProperty("operacaoValida")]
        public bool OperacaoValida { get; set; }

        [JsonProperty("quantidadeOperacoes")]
        public int QuantidadeOperacoes { get; set; }
        
        [JsonProperty("quantidadeOperacoesCanceladas")]
        public int QuantidadeOperacoesCanceladas { get; set; }
        
        [JsonProperty("quantidadeItensCancelados")]
        public decimal QuantidadeItensCancelados { get; set; }

        [JsonProperty("quantidadeItens")]
        public decimal QuantidadeItens { get; set; }

        [JsonProperty("codigoProduto")]
        public int CodigoProduto { get; set; }

        [JsonProperty("produto")]
        public string Produto { get; set; }

        [JsonProperty("cliente")]
        public string Cliente { get; set; }

        [JsonProperty("marcaProduto")]
        public string MarcaProduto { get; set; }

        [JsonProperty("hierarquiaProduto")]
        public string HierarquiaProduto { get; set; }

        [JsonProperty("codHierarquia")]
        public string CodHierarquia { get; set; }

        /// <summary>
        /// Multiplies unit cost by item quantity and rounds to two decimals with the default
        /// to-even midpoint rule. For example, 0.5 × 4.25 = 2.125 gives 2.12.
        /// </summary>
        [JsonProperty("valorTotalCusto")]
        public decimal ValorTotalCusto
        {
            get
            {
                return Math.Round(ValorCustoProduto * QuantidadeItens, 2);
            }
        }


        [JsonProperty("valorCustoProduto")]
        public decimal ValorCustoProduto { get; set; }

        [JsonProperty("tipoCliente")]
        public string TipoCliente { get; set; }

        /// <summary>
        /// Document model code, read by TipoOperacao to pick a label.
        /// </summary>
        [JsonProperty("idModeloDocumento")]
        public short IdModeloDocuemnto { get; set; }

        [JsonProperty("cstIcms")]
        public string CST_Icms { get; set; }

        [JsonProperty("nop")]
        public string Nop { get; set; }

        /// <summary>
        /// Maps the document model code to a short label: 1 gives NF, 2 NF-e, 8 NFC-e and 9 SAT.
        /// Any other value gives PDV, including the default 0 of an unset row. Here this is a
        /// string label, unlike the short operation code in MV_Finalizador_Venda.
        /// </summary>
        [JsonProperty("tipoOperacao")]
        public string TipoOperacao
        {
            get
            {
                switch (this.IdModeloDocuemnto)
                {
                    case 1:
                        return "NF";
                    case 2:
                        return "NF-e";
                    case 8:
                        return "NFC-e";
                    case 9:
                        return "SAT";
                    default:
                        return "PDV";
                }
            }
        }

        /// <summary>
        /// Joins the code and the name with a hyphen; for example, code 01 and name Bebidas give
        /// 01-Bebidas. string.Format writes null as empty, so a row with neither value gives just a
        /// hyphen.
        /// </summary>
        [JsonProperty("nomeHierarquiaDetalhado")]
        public string NomeHierarquiaDetalhado
        {
            get
            {
                return string.Format("{0}-{1}", CodHierarquia, HierarquiaProduto);
            }
        }

        [JsonProperty("nivelHierarquia")]
        public int NivelHiearquia { get; set; }

        [JsonProperty("quantidadeProdutosVendidos")]
        public int QuantidadeProdutosVendidos { get; set; }

        [JsonProperty("siglaUnidadeMedida")]
        public string SiglaUnidadeMedida { get; set; }

        [JsonProperty("quantidadeDiasRetornoCliente")]
        public decimal QuantidadeDiasRetornoCliente { get; set; }

        [JsonProperty("quantidadeDiasMedioRetornoCliente")]
        public decimal QuantidadeDiasMedioRetornoCliente { get; set; }

        [JsonProperty("quantidadeDiasPeriodo")]
        public int QuantidadeDiasPeriodo { get; set; }

        [JsonProperty("numeroSerie")]
        public string NumeroSerie { get; set; }

        [JsonProperty("numeroLoteValidade")]
        public string NumeroLoteValidade { get; set; }

        [JsonProperty("dataValidade")]
        public string DataValidade { get; set; }


        /// <summary>
        /// Same mapping as MV_Vendas_Diarias.RetornarDiaSemana. The invariant culture's Gregorian
        /// calendar picks the weekday, so the current culture has no effect, and the Portuguese
        /// name is returned. The default branch leaves the string empty and is not reached for a
        /// real DayOfWeek value.
        /// </summary>
        public static string RetornarDiaSemana(DateTime data)
        {
            string diasemana = string.Empty;

            switch (CultureInfo.InvariantCulture.Calendar.GetDayOfWeek(data))
            {
                case DayOfWeek.Friday:
                    diasemana = "Sexta-feira";
                    break;
                case DayOfWeek.Monday:
                    diasemana = "Segunda-feira";
                    break;
                case DayOfWeek.Saturday:
                    diasemana = "Sábado";
                    break;
                case DayOfWeek.Sunday:
                    diasemana = "Domingo";
                    break;
                case DayOfWeek.Thursday:
                    diasemana = "Quinta-feira";
                    break;
                case DayOfWeek.Tuesday:
                    diasemana = "Terça-feira";
                    break;
                case DayOfWeek.Wednesday:
                    diasemana = "Quarta-feira";
                    break;
                default:
                    break;
            }

            return diasemana;
        }

    }
}
