/*
 * Describes one fiscal document model as a flat set of JSON-mapped properties: its numeric id and
 * code, name, abbreviation, and two flags saying whether it has items and whether it allows
 * issuing.
 */
namespace ERP.API.Dominio.Models.Fiscal
{
    using Newtonsoft.Json;
    using System;
    using System.ComponentModel.DataAnnotations;

    public class ModeloDocumentoFiscalModel : ModelBase
    {
        #region Propriedades 

        [JsonProperty("idModeloDocumentoFiscal")]
        public Int16 Id_Modelo_Documento_Fiscal { get; set; }

        [JsonProperty("codigoModeloDocumentoFiscal")]
        public string Codigo_Modelo_Documento_Fiscal { get; set; }

        [JsonProperty("nome")]
        public string Nome { get; set; }

        [JsonProperty("sigla")]
        public string Sigla { get; set; }

        /// <summary>
        /// Non-nullable flags, so a payload that omits either key leaves it false.
        /// </summary>
        [JsonProperty("possuiItens")]
        public Boolean Possui_Itens { get; set; }

        [JsonProperty("permiteEmissao")]
        public Boolean Permite_Emissao { get; set; }


        #endregion
    }
}
