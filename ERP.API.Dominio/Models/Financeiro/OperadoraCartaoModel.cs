/*
 * Card operator settings carried as JSON by Newtonsoft, each property under the camelCase key in
 * its attribute. Only the administration fee is nullable, so a missing or null taxaAdmOperadora
 * stays null instead of becoming zero. Every other numeric and flag field falls back to 0 or
 * false.
 */
using Newtonsoft.Json;

namespace ERP.API.Dominio.Models.Financeiro {
    public class OperadoraCartaoModel : ModelBase {
        [JsonProperty("idOperadoraCartao")]
        public short Id_Operadora_Cartao { get; set; }
        [JsonProperty("nome")]
        public string Nome { get; set; }
        [JsonProperty("nomeRede")]
        public string Nome_Rede { get; set; }
        [JsonProperty("tipoTransacao")]
        public short Tipo_Transacao { get; set; }
        [JsonProperty("quantidadeDiasPrimeiroVenc")]
        public int Quantidade_Dias_Primeiro_Venc { get; set; }
        [JsonProperty("taxaAdmOperadora")]
        public decimal? Taxa_Adm_Operadora { get; set; }
        [JsonProperty("idPessoa")]
        public int Id_Pessoa { get; set; }
        [JsonProperty("tipoUtilizacao")]
        public short Tipo_Utilizacao { get; set; }
        [JsonProperty("codigoNotaFiscal")]
        public string Codigo_Nota_Fiscal { get; set; }
        [JsonProperty("ativa")]
        public bool Ativa { get; set; }
        [JsonProperty("padrao")]
        public bool Padrao { get; set; }
        [JsonProperty("anteciparCredito")]
        public bool Antecipar_Credito { get; set; }
        /// <summary>
        /// A short, so values above 32767 fail to deserialize.
        /// </summary>
        [JsonProperty("diasCreditoValor")]
        public short Dias_Credito_Valor { get; set; }
    }
}
