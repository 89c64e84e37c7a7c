/*
 * Holds one sale row for a daily sales report: the operation id, the sale timestamp, the quantity
 * and the total. Every other date field is derived on read from the nullable DataVenda, and each
 * one gives empty text or 0 when it is null. The weekday name comes from the static
 * RetornarDiaSemana. MV_Vendas_Total keeps its own copy of the same mapping, so a change here
 * should be made there too.
 */
using Newtonsoft.Json;
using System;
using System.Globalization;

namespace ERP.API.Dominio.Models.Relatorios.Comercial
{
    public class MV_Vendas_Diarias 
    {
        [JsonProperty("idOperacaoNota")]
        public int IdOperacaoNota { get; set; }

        [JsonProperty("dataVenda")]
        public DateTime? DataVenda { get; set; }

        /// <summary>
        /// Formats as day/month/two-digit year. In a .NET custom format the '/' is replaced by the
        /// current culture's date separator.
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
        /// Hour from 0 to 23. A null date also gives 0, so a missing timestamp reads the same as a
        /// sale in hour 0.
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
        /// As with the hour, a null date gives 0, which cannot be told apart from minute 0.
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
        /// Day of month runs from 1 to 31, so a 0 here can only mean DataVenda is null.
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

        [JsonProperty("diaMesVenda")]
        public string DiaMesVenda
        {
            get
            {
                if (DataVenda.HasValue)
                    return DataVenda.Value.ToString("dd/MM");
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// Declared virtual, so a derived row type can override how quantity and total are read.
        /// </summary>
        [JsonProperty("quantidade")]
        public virtual int Quantidade { get; set; }

        [JsonProperty("totalVenda")]
        public virtual decimal TotalVenda { get; set; }

        /// <summary>
        /// Returns the Portuguese weekday name for a date. It uses the invariant culture's
        /// Gregorian calendar, so the result does not depend on the current culture. The default
        /// branch is not reached for a real DayOfWeek value and would leave the string empty.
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
