/*
 * Bank account record exchanged as JSON through Newtonsoft, with each property bound to the
 * camelCase key in its attribute. Agency, account and digit values are kept as strings, so they
 * hold their exact text instead of being parsed as numbers.
 */
using Newtonsoft.Json;

namespace ERP.API.Dominio.Models.Financeiro
{
    public class ContaBancariaModel:ModelBase
    {
        [JsonProperty("idContaBancaria")]
        public int IdContaBancaria { get; set; }

        /// <summary>
        /// Typed int here, while BancoModel.Id_Banco is a short under the same idBanco key name.
        /// </summary>
        [JsonProperty("idBanco")]
        public int IdBanco { get; set; }

        [JsonProperty("codigoAgencia")]
        public string CodigoAgencia { get; set; }

        [JsonProperty("digitoAgencia")]
        public string DigitoAgencia { get; set; }

        [JsonProperty("codigoConta")]
        public string CodigoConta { get; set; }

        [JsonProperty("digitoConta")]
        public string DigitoConta { get; set; }

        [JsonProperty("nome")]
        public string Nome { get; set; }

        [JsonProperty("situacao")]
        public int Situacao { get; set; }

        [JsonProperty("cnpjAgencia")]
        public string CnpjAgencia { get; set; }

        [JsonProperty("posto")]
        public string Posto { get; set; }

        [JsonProperty("idFilial")]
        public int IdFilial { get; set; }

        [JsonProperty("utilizarModerbank")]
        public bool UtilizarModerbank { get; set; }

        [JsonProperty("codigoModerbank")]
        public string CodigoModerbank { get; set; }

        /// <summary>
        /// Defaults to 0 when the key is absent from the JSON.
        /// </summary>
        [JsonProperty("ultimoArquivoRemessa")]
        public int UltimoArquivoRemessa { get; set; }


    }
}
