/*
 * A printer entry with a numeric id and a description, plus the validation state and error list it
 * inherits from ModelBase.
 */
using Newtonsoft.Json;

namespace ERP.API.Dominio.Models.Sistema
{
    public class ImpressoraModel : ModelBase
    {
        /// <summary>
        /// The property name starts with a lowercase letter, but JSON uses "idImpressora" either
        /// way.
        /// </summary>
        [JsonProperty("idImpressora")]
        public int idImpressora { get; set; }

        [JsonProperty("descricao")]
        public string Descricao { get; set; }
    }
}
