/*
 * ICMS tax situation with a short id, a code kept as a string, and a name, each mapped by
 * Newtonsoft to its attribute key.
 */
using Newtonsoft.Json;

namespace ERP.API.Dominio.Models.Fiscal
{
    public class SituacaoTributariaIcmsModel
    {
        [JsonProperty("idSituacaoTributariaIcms")]
        public short Id_Situacao_Tributaria_Icms { get; set; }
        [JsonProperty("codigoSituacaoTributariaIcms")]
        public string Codigo_Situacao_Tributaria_Icms { get; set; }
        [JsonProperty("nome")]
        public string Nome { get; set; }
    }
}
