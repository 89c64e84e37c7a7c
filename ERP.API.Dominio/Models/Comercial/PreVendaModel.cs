/*
 * Describes a pre-sale and its items for JSON exchange. The header holds locator, NSU, branch,
 * customer, creating user, status and creation time, and a list holds the item lines with product,
 * variation, quantity, net values, unit discount and a cancelled flag. JsonProperty sets camelCase
 * names for every property.
 */
using System;
using System.Collections.Generic;

namespace ERP.API.Dominio.Models.Comercial
{
    public class PreVendaModel : ModelBase
    {
        /// <summary>
        /// Starting Itens as an empty list means a pre-sale with no items serializes as an empty
        /// array rather than null, and Json.NET can add items to this list while reading.
        /// </summary>
        public PreVendaModel()
        {
            Itens = new List<ItemPreVendaModel>();
        }

        [Newtonsoft.Json.JsonProperty("idPreVenda")]
        public int IdPreVenda { get; set; }

        [Newtonsoft.Json.JsonProperty("codigoLocalizador")]
        public string CodigoLocalizador { get; set; }

        [Newtonsoft.Json.JsonProperty("nsu")]
        public int Nsu { get; set; }

        [Newtonsoft.Json.JsonProperty("idFilial")]
        public int IdFilial { get; set; }

        [Newtonsoft.Json.JsonProperty("idCliente")]
        public int IdCliente { get; set; }

        [Newtonsoft.Json.JsonProperty("cliente")]
        public string Cliente { get; set; }

        [Newtonsoft.Json.JsonProperty("codigoImportacaoCliente")]
        public string CodigoImportacaoCliente { get; set; }

        [Newtonsoft.Json.JsonProperty("usuarioCadastro")]
        public string UsuarioCadastro { get; set; }

        /// <summary>
        /// Situacao is the raw short code; SituacaoDescricao carries its text as a separate value
        /// and is not derived here.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("situacao")]
        public short Situacao { get; set; }

        [Newtonsoft.Json.JsonProperty("situacaoDescricao")]
        public string SituacaoDescricao { get; set; }

        [Newtonsoft.Json.JsonProperty("dataHoraCadastro")]
        public DateTime DataHoraCadastro { get; set; }

        [Newtonsoft.Json.JsonProperty("itens")]
        public List<ItemPreVendaModel> Itens { get; set; }
    }

    /// <summary>
    /// One pre-sale line; the empty constructor does no setup, so numbers start at zero, strings at
    /// null and Cancelado at false.
    /// </summary>
    public class ItemPreVendaModel
    {
        #region Construtor

        public ItemPreVendaModel()
        {
        }

        #endregion

        [Newtonsoft.Json.JsonProperty("idItemPreVenda")]
        public int IdItemPreVenda { get; set; }

        [Newtonsoft.Json.JsonProperty("idProduto")]
        public int IdProduto { get; set; }

        [Newtonsoft.Json.JsonProperty("idVariacao")]
        public short IdVariacao { get; set; }

        [Newtonsoft.Json.JsonProperty("codigoImportacaoProduto")]
        public string CodigoImportacaoProduto { get; set; }

        [Newtonsoft.Json.JsonProperty("descricao")]
        public string Descricao { get; set; }

        [Newtonsoft.Json.JsonProperty("quantidade")]
        public decimal Quantidade { get; set; }

        [Newtonsoft.Json.JsonProperty("valorUnitarioLiquido")]
        public decimal ValorUnitarioLiquido { get; set; }

        /// <summary>
        /// Totals, unit prices and discounts are stored as given and not computed here; for
        /// example, nothing checks that 2 units at 5.00 give a total of 10.00.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("valorTotalLiquido")]
        public decimal ValorTotalLiquido { get; set; }

        [Newtonsoft.Json.JsonProperty("valorDescontoUnitario")]
        public decimal ValorDescontoUnitario { get; set; }

        [Newtonsoft.Json.JsonProperty("cancelado")]
        public bool Cancelado { get; set; }
    }

}
