/*
 * Tax rule with a short id and a name, read and written by Newtonsoft under the attribute keys.
 */
using Newtonsoft.Json;

namespace ERP.API.Dominio.Models.Fiscal
{
    public class RegraTributacaoModel
    {
        [JsonProperty("idRegraTributacao")]
        public short Id_Regra_Tributacao { get; set; }
        [JsonProperty("nome")]
        public string Nome { get; set; }
    }
}
