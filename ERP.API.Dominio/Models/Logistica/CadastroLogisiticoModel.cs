/*
 * Binds one logistic-unit record to JSON. Each auto-property carries a camelCase JsonProperty key,
 * so a C# name can change freely, but changing a key string changes what clients send and receive.
 */
using Newtonsoft.Json;

namespace ERP.API.Dominio.Models.Logistica
{
    public class CadastroLogisticoModel : ModelBase
    {
        [JsonProperty("siglaUnidadeLogistica")]
        public string Sigla_Unidade_Logistica { get; set; }

        [JsonProperty("idUnidadeMedida")]
        public short Id_Unidade_Medida { get; set; }

        [JsonProperty("siglaUnidadeMedida")]
        public string Sigla_Unidade_Medida { get; set; }

        [JsonProperty("multiplicador")]
        public decimal Multiplicador { get; set; }

        [JsonProperty("inativo")]
        public bool Inativo { get; set; }
    }
}
