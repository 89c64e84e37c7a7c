/*
 * Holds one Cme record for JSON exchange and has no logic of its own. Operacao and TipoValoracao
 * each travel with a Str twin that is set independently, so filling a numeric code leaves its text
 * as it was.
 */
using Newtonsoft.Json;

namespace ERP.API.Dominio.Models.Logistica
{
    public class CmeModel : ModelBase
    {
        [JsonProperty("idCme")]
        public short IdCme { get; set; }

        [JsonProperty("nome")]
        public string Nome { get; set; }

        [JsonProperty("operacao")]
        public short Operacao { get; set; }

        [JsonProperty("operacaoStr")]
        public string OperacaoStr { get; set; }

        /// <summary>
        /// Nullable, unlike the other shorts, so null can mean there is no counterpart instead of
        /// defaulting to 0.
        /// </summary>
        [JsonProperty("idCmeContraPartida")]
        public short? IdCmeContraPartida { get; set; }

        [JsonProperty("tipoValoracao")]
        public short TipoValoracao { get; set; }

        [JsonProperty("tipoValoracaoStr")]
        public string TipoValoracaoStr { get; set; }

        [JsonProperty("permiteManipulacaoValor")]
        public bool PermiteManipulacaoValor { get; set; }

        [JsonProperty("tipoAgrupamentoItensImpressao")]
        public short TipoAgrupamentoItensImpressao { get; set; }
    }
}
