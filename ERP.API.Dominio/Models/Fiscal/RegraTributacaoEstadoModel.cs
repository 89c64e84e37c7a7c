/*
 * Per-state tax rule row mapped to JSON by Newtonsoft. It pairs UfFilial and UfEntidade with entry
 * and exit ICMS situation ids and rates, under the parent rule's IdRegraTributacao.
 */
using System;
using Newtonsoft.Json;

namespace ERP.API.Dominio.Models.Fiscal
{
    public class RegraTributacaoEstadoModel
    {
        [JsonProperty("idRegraTributacaoEstado")]
        public int IdRegraTributacaoEstado { get; set; }
        [JsonProperty("idRegraTributacao")]
        public short IdRegraTributacao { get; set; }
        [JsonProperty("ufFilial")]
        public string UfFilial { get; set; }
        [JsonProperty("ufEntidade")]
        public string UfEntidade { get; set; }
        [JsonProperty("idSituacaoTributariaIcmsEntrada")]
        public short IdSituacaoTributariaIcmsEntrada { get; set; }
        [JsonProperty("idSituacaoTributariaIcmsSaida")]
        public short IdSituacaoTributariaIcmsSaida { get; set; }
        /// <summary>
        /// Rates are decimals stored as received; this class does not apply them.
        /// </summary>
        [JsonProperty("aliquotaIcmsEntrada")]
        public decimal AliquotaIcmsEntrada { get; set; }
        [JsonProperty("aliquotaIcmsSaida")]
        public decimal AliquotaIcmsSaida { get; set; }
        /// <summary>
        /// OrigemProduto and DataHoraAlteracao are nullable, so an absent key stays null rather
        /// than becoming 0 or DateTime.MinValue.
        /// </summary>
        [JsonProperty("origemProduto")]
        public short? OrigemProduto { get; set; }
        [JsonProperty("dataHoraAlteracao")]
        public DateTime? DataHoraAlteracao { get; set; }
    }
}
