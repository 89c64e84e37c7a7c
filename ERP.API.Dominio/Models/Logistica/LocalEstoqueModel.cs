/*
 * Holds the JSON shape of a stock location in a branch, with three configuration flags. There are
 * no checks, so CfgNiveisEnderecos can hold any short even when CfgControlarEnderecos is false.
 */
using Newtonsoft.Json;

namespace ERP.API.Dominio.Models.Logistica
{
    public class LocalEstoqueModel
    {
        [JsonProperty("idLocalEstoque")]
        public short IdLocalEstoque { get; set; }

        [JsonProperty("idFilial")]
        public short IdFilial { get; set; }

        [JsonProperty("nome")]
        public string Nome { get; set; }

        [JsonProperty("cfgControlarEnderecos")]
        public bool CfgControlarEnderecos { get; set; }

        [JsonProperty("cfgNiveisEnderecos")]
        public short CfgNiveisEnderecos { get; set; }

        [JsonProperty("cfgAceitaNegativo")]
        public bool CfgAceitaNegativo { get; set; }
    }
}
