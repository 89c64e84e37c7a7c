/*
 * Pairs a text identifier with a text description under the lowercase JSON keys "id" and
 * "descricao".
 */
using Newtonsoft.Json;

namespace ERP.API.Dominio.Models
{
    public class EnumModel
    {
        [JsonProperty("id")]
        public string Id { get; set; }
        [JsonProperty("descricao")]
        public string Descricao { get; set; }

    }
}
