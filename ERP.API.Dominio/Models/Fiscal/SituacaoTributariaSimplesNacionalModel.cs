/*
 * Simples Nacional situation with a short id, a string code and a name mapped by Newtonsoft. Its
 * code key uses Operacao where the id key uses Tributaria.
 */
using Newtonsoft.Json;

namespace ERP.API.Dominio.Models.Fiscal
{
    public class SituacaoTributariaSimplesNacionalModel
    {
        [JsonProperty("idSituacaoTributariaSimplesNacional")]
        public short Id_Situacao_Tributaria_Simples_Nacional { get; set; }
        [JsonProperty("codigoSituacaoOperacaoSimplesNacional")]
        public string Codigo_Situacao_Operacao_Simples_Nacional { get; set; }
        [JsonProperty("nome")]
        public string Nome { get; set; }
    }
}
