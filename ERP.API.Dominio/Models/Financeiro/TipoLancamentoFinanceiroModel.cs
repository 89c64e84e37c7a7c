/*
 * Financial entry type mapped to JSON by Newtonsoft, without a ModelBase base class. The operation
 * is held three ways: a short code, a sign string and a description string. All three are set
 * independently, since nothing here derives one from another.
 */
using Newtonsoft.Json;

namespace ERP.API.Dominio.Models.Financeiro
{
    public class TipoLancamentoFinanceiroModel
    {
        [JsonProperty("idTipoLancamentoFinanceiro")]
        public short IdTipoLancamentoFinanceiro { get; set; }
        [JsonProperty("nome")]
        public string Nome { get; set; }
        [JsonProperty("operacao")]
        public short Operacao { get; set; }
        [JsonProperty("operacaoSinal")]
        public string OperacaoSinal { get; set; }
        [JsonProperty("operacaoDescricao")]
        public string OperacaoDescricao { get; set; }
        [JsonProperty("inativo")]
        public bool Inativo { get; set; }
        /// <summary>
        /// This flag and the ones after it default to false when absent.
        /// </summary>
        [JsonProperty("gerarMovimentoBancario")]
        public bool GerarMovimentoBancario { get; set; }
        [JsonProperty("calculaJuro")]
        public bool CalculaJuro { get; set; }
        [JsonProperty("calculaMulta")]
        public bool CalculaMulta { get; set; }
        [JsonProperty("alteraValorDocumento")]
        public bool AlteraValorDocumento { get; set; }
    }
}
