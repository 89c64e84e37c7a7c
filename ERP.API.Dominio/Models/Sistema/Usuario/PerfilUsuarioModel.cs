/*
 * A user profile with a short id, a name and the highest discount percentage that profile may
 * grant, plus ModelBase's validation fields.
 */
using Newtonsoft.Json;

namespace ERP.API.Dominio.Models.Sistema.Usuario
{
    public class PerfilUsuarioModel : ModelBase
    {
        [JsonProperty("idPerfilUsuario")]
        public short IdPerfilUsuario { get; set; }

        [JsonProperty("nome")]
        public string Nome { get; set; }

        /// <summary>
        /// A decimal percentage with no range check here.
        /// </summary>
        [JsonProperty("percentualDescontoMaximo")]
        public decimal PercentualDescontoMaximo { get; set; }
    }
}
