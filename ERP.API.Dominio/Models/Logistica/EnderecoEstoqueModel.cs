/*
 * Holds the JSON shape of a stock address that belongs to a branch and a stock location, with a
 * composite code and five level fields. Unlike most of the other models here, it does not derive
 * from ModelBase.
 */
using Newtonsoft.Json;

namespace ERP.API.Dominio.Models.Logistica
{
    public class EnderecoEstoqueModel
    {
        [JsonProperty("idEnderecoEstoque")]
        public int IdEnderecoEstoque { get; set; }

        [JsonProperty("idFilial")]
        public short IdFilial { get; set; }

        [JsonProperty("idLocalEstoque")]
        public short IdLocalEstoque { get; set; }

        [JsonProperty("codigoComposto")]
        public string CodigoComposto { get; set; }

        /// <summary>
        /// The five levels are independent shorts, and nothing here ties them to CodigoComposto or
        /// to a location's configured level count.
        /// </summary>
        [JsonProperty("nivel1")]
        public short Nivel1 { get; set; }

        [JsonProperty("nivel2")]
        public short Nivel2 { get; set; }

        [JsonProperty("nivel3")]
        public short Nivel3 { get; set; }

        [JsonProperty("nivel4")]
        public short Nivel4 { get; set; }

        [JsonProperty("nivel5")]
        public short Nivel5 { get; set; }

        [JsonProperty("inativo")]
        public bool Inativo { get; set; }

        [JsonProperty("descricao")]
        public string Descricao { get; set; }
    }
}
