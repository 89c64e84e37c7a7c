/*
 * Holds the JSON shape of a product brand: a short id, a name and a flag, each mapped to a
 * camelCase name.
 */
using Newtonsoft.Json;

namespace ERP.API.Dominio.Models.Logistica
{
    public class MarcaProdutoModel : ModelBase
    {
        [JsonProperty("idMarcaProduto")]
        public short IdMarcaProduto { get; set; }

        [JsonProperty("nome")]
        public string Nome { get; set; }

        [JsonProperty("marcaPropria")]
        public bool MarcaPropria { get; set; }
    }
}
