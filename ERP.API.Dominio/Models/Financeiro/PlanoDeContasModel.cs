/*
 * Chart-of-accounts entry mapped to JSON by Newtonsoft. Unlike most models here, it has no
 * ModelBase base class.
 */
using Newtonsoft.Json;

namespace ERP.API.Dominio.Models.Financeiro
{
    public class PlanoDeContasModel
    {
              [JsonProperty("idConta")]
        public int IdConta { get; set; }

        [JsonProperty("descricao")]
        public string Descricao { get; set; }

        [JsonProperty("classificacaoContabil")]
        public string ClassificacaoContabil { get; set; }

        /// <summary>
        /// Written under the key Observacao with a capital O; when reading, Newtonsoft also matches
        /// keys case-insensitively.
        /// </summary>
        [JsonProperty("Observacao")]
        public string observacao { get; set; }

        [JsonProperty("aceitaLancamento")]
        public bool AceitaLancamento { get; set; }

        [JsonProperty("tipoDebito")]
        public bool TipoDebito { get; set; }

        /// <summary>
        /// The C# name idContaPai maps to the key contaPai, not idContaPai.
        /// </summary>
        [JsonProperty("contaPai")]
        public int idContaPai { get; set; }

        [JsonProperty("sequencia")]
        public short Sequencia { get; set; }

        [JsonProperty("tipoContaDre")]
        public byte TipoContaDre { get; set; }

        [JsonProperty("inativa")]
        public bool Inativa { get; set; }
    }
}
