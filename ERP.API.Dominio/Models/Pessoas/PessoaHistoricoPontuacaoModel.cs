/*
 * Holds one entry of a person's points history, bound to its JSON names. The date and type are
 * kept as text, while points, value, points value and leftover are decimals.
 */
using ERP.API.Dominio.Models.Pessoas;
using Newtonsoft.Json;

namespace ERP.API.Dominio.Models.Pessoas
{
    public class PessoaHistoricoPontuacaoModel : ModelBase
    {
        [JsonProperty("data")]
        public string Data { get; set; }

        [JsonProperty("tipo")]
        public string Tipo { get; set; }

        [JsonProperty("pontos")]
        public decimal Pontos { get; set; }

        [JsonProperty("valor")]
        public decimal Valor { get; set; }

        [JsonProperty("valorPontuacao")]
        public decimal ValorPontuacao { get; set; }

        [JsonProperty("sobra")]
        public decimal Sobra { get; set; }
    }
}
