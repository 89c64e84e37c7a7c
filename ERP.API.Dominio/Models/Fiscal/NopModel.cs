using Newtonsoft.Json;

namespace ERP.API.Dominio.Models.Fiscal
{
    /// <summary>
    /// Data carrier with no logic of its own; Newtonsoft.Json binds each property to the camelCase
    /// key in its JsonProperty attribute, not to the property name.
    /// </summary>
    public class NopModel
    {
        [JsonProperty("idNop")]
        public short IdNop { get; set; }
        [JsonProperty("idCfop")]
        public string IdCfop { get; set; }

		[JsonProperty("codigoNop")]
		public string CodigoNop { get; set; }
		[JsonProperty("nome")]
		public string Nome { get; set; }
		[JsonProperty("ativa")]
		public bool Ativa { get; set; }
		[JsonProperty("tipoValoracao")]
		public short? TipoValoracao { get; set; }
		[JsonProperty("idCme")]
		public short? IdCme { get; set; }
		[JsonProperty("incidePis")]
		public bool IncidePis { get; set; }
		[JsonProperty("idSituacaoTributariaPis")]
		public short IdSituacaoTributariaPis { get; set; }
		[JsonProperty("aliquotaPis")]
		public decimal AliquotaPis { get; set; }
		[JsonProperty("incideCofins")]
		public bool IncideCofins { get; set; }
		[JsonProperty("idSituacaoTributariaCofins")]
		public short IdSituacaoTributariaCofins { get; set; }
		/// <summary>
		/// Bound to the key aliquotaConfis, so JSON that carries aliquotaCofins leaves this at 0.
		/// </summary>
		[JsonProperty("aliquotaConfis")]
		public decimal AliquotaCofins { get; set; }
		[JsonProperty("incideIpi")]
		public bool IncideIpi { get; set; }
		[JsonProperty("idSituacaoTributariaIpi")]
		public short IdSituacaoTributariaIpi { get; set; }
		[JsonProperty("aliquotaIpi")]
		public decimal AliquotaIpi { get; set; }
		[JsonProperty("idRegraTributacao")]
		public short IdRegraTributacao { get; set; }
		/// <summary>
		/// Held beside IdRegraTributacao and not derived from it in this class.
		/// </summary>
		[JsonProperty("nomeRegraTributacao")]
		public string NomeRegraTributacao { get; set; }
		[JsonProperty("tipoNop")]
		public short TipoNop { get; set; }
		[JsonProperty("idNopContrapartidaExterna")]
		public short IdNopContrapartidaExterna { get; set; }
    }
}
