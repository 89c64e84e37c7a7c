/*
 * Links a user to a branch of a company: the company name, branch id, nickname, and whether the
 * user is authorized there.
 */
using Newtonsoft.Json;

namespace ERP.API.Dominio.Models.Sistema.Usuario
{
    public class UsuarioFilialModel : ModelBase
    {
        [JsonProperty("empresa")]
        public string Empresa { get; set; }

        [JsonProperty("idFilial")]
        public short Id_Filial { get; set; }

        [JsonProperty("apelido")]
        public string Apelido { get; set; }

        /// <summary>
        /// Defaults to false, so a branch is unauthorized unless the flag is set.
        /// </summary>
        [JsonProperty("autorizado")]
        public bool Autorizado { get; set; }

    }
}
