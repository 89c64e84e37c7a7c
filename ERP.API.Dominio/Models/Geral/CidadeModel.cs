/*
 * City record exchanged as JSON, each property mapped to a fixed camelCase key through Newtonsoft
 * attributes.
 */
namespace ERP.API.Dominio.Models.Geral
{
    using Newtonsoft.Json;

    public class CidadeModel : ModelBase
    {
        /// <summary>
        /// Renaming a property leaves its JSON key unchanged.
        /// </summary>
        [JsonProperty("idCidade")]
        public int Id_Cidade { get; set; }

        [JsonProperty("nome")]
        public string Nome { get; set; }

        [JsonProperty("uf")]
        public string Uf { get; set; }

        [JsonProperty("nomeUf")]
        public string NomeUf { get; set; }

        [JsonProperty("idIbge")]
        public int Id_IBGE { get; set; }
    }
}
