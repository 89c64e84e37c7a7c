/*
 * Sends a pre-sale's id, locator code, status and value as JSON.
 */
using ERP.API.Framework.Util;
using Newtonsoft.Json;

namespace ERP.API.Dominio.Models.Comercial
{
    public class PreVendaModalOperacaoModel
    {
        [JsonProperty("idPreVenda")]
        public int Id_Pre_Venda { get; set; }

        [JsonProperty("codigoLocalizador")]
        public string Codigo_Localizador { get; set; }

        [JsonProperty("situacao")]
        public Enumerados.SituacaoPreVenda Situacao { get; set; }

        /// <summary>
        /// SituacaoStr has no setter: serialization writes EnumHelper's description of Situacao,
        /// and Json.NET ignores this property when JSON is read back.
        /// </summary>
        [JsonProperty("situacaoStr")]
        public string SituacaoStr { get { return EnumHelper.RetornaDescricaoDoEnumerado(Situacao, typeof(Enumerados.SituacaoPreVenda)); } }

        [JsonProperty("valor")]
        public decimal Valor { get; set; }
    }

}
