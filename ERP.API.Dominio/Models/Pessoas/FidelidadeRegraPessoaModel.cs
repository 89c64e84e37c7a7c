/*
 * Carries a loyalty rule's description, redemption and percentage, all as strings, serialized
 * under the camel-case JSON names set by the attributes.
 */
using ERP.API.Dominio.Models.Pessoas;
using Newtonsoft.Json;

namespace ERP.API.Dominio.Models.Pessoas
{
    public class FidelidadeRegraPessoaModel : ModelBase
    {
        [JsonProperty("descricao")]
        public string Descricao { get; set; }

        [JsonProperty("resgate")]
        public string Resgate { get; set; }

        [JsonProperty("percentual")]
        public string Percentual { get; set; }
        
    }
}
