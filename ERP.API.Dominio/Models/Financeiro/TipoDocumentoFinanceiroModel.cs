/*
 * Financial document type mapped to JSON by Newtonsoft, with no ModelBase base class. For each of
 * the Abertura, Quitacao, Acrescimo and Desconto entries it pairs a short id with a name string. A
 * client therefore receives both the id and the name in one object.
 */
using Newtonsoft.Json;

namespace ERP.API.Dominio.Models.Financeiro
{
    public class TipoDocumentoFinanceiroModel
    {
        [JsonProperty("idTipoDocumentoFinanceiro")]
        public short IdTipoDocumentoFinanceiro { get; set; }
        [JsonProperty("nome")]
        public string Nome { get; set; }
        [JsonProperty("inativo")]
        public bool Inativo { get; set; }
        /// <summary>
        /// Every id here defaults to 0 when its key is missing, and its matching name string stays
        /// null.
        /// </summary>
        [JsonProperty("idLancamentoFinanceitoAbertura")]
        public short IdLancamentoFinanceitoAbertura { get; set; }
        [JsonProperty("nomeLancamentoFinanceitoAbertura")]
        public string NomeLancamentoFinanceitoAbertura { get; set; }
        [JsonProperty("idLancamentoFinanceitoQuitacao")]
        public short IdLancamentoFinanceitoQuitacao { get; set; }
        [JsonProperty("nomeLancamentoFinanceitoQuitacao")]
        public string NomeLancamentoFinanceitoQuitacao { get; set; }
        [JsonProperty("tipoTituloCredito")]
        public short TipoTituloCredito { get; set; }
        /// <summary>
        /// Defaults to false when the key is absent.
        /// </summary>
        [JsonProperty("permiteRecebimentoPdv")]
        public bool PermiteRecebimentoPdv { get; set; }
        [JsonProperty("idLancamentoFinanceitoAcrescimo")]
        public short IdLancamentoFinanceitoAcrescimo { get; set; }
        [JsonProperty("nomeLancamentoFinanceitoAcrescimo")]
        public string NomeLancamentoFinanceitoAcrescimo { get; set; }
        [JsonProperty("idLancamentoFinanceitoDesconto")]
        public short IdLancamentoFinanceitoDesconto { get; set; }
        [JsonProperty("nomeLancamentoFinanceitoDesconto")]
        public string NomeLancamentoFinanceitoDesconto { get; set; }
    }
}
