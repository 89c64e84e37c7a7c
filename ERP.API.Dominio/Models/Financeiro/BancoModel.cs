/*
 * Bank record whose properties Newtonsoft reads and writes under the camelCase keys named in the
 * attributes.
 */
using Newtonsoft.Json;

namespace ERP.API.Dominio.Models.Financeiro
{
    public class BancoModel: ModelBase
    {
        [JsonProperty("idBanco")]
        public short Id_Banco { get; set; }
        [JsonProperty("codigoBanco")]
        public string Codigo_Banco { get; set; }
        [JsonProperty("nome")]
        public string Nome { get; set; }
    }
}
