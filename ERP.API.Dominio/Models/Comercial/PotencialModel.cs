/*
 * Sends a potential's id, name and credit-limit check flag as JSON under camelCase names.
 */
namespace ERP.API.Dominio.Models.Comercial
{
    public class PotencialModel
    {
        [Newtonsoft.Json.JsonProperty("idPotencial")]
        public short idPotencial { get; set; }

        [Newtonsoft.Json.JsonProperty("nome")]
        public string Nome { get; set; }

        [Newtonsoft.Json.JsonProperty("verificaLimiteCredito")]
        public bool VerificaLimiteCredito { get; set; }
    }
}
