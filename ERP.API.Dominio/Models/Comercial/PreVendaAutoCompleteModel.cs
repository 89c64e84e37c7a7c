/*
 * Gives JSON clients a pre-sale's id, locator code and value, under camelCase names set by
 * JsonProperty.
 */
using Newtonsoft.Json;

namespace ERP.API.Dominio.Models.Comercial
{
    public class PreVendaAutoCompleteModel
    {
        [JsonProperty("idPreVenda")]
        public int Id_Pre_Venda { get; set; }

        [JsonProperty("codigoLocalizador")]
        public string Codigo_Localizador { get; set; }

        [JsonProperty("valor")]
        public decimal Valor { get; set; }
    }
}
