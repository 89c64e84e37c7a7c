/*
 * Carries a sales order summary to JSON clients, with camelCase names set by JsonProperty.
 * Customer, carrier and status codes travel beside their display text, while the generation date
 * and the order total are carried as preformatted strings.
 */
namespace ERP.API.Dominio.Models.Comercial
{
    public class PedidoVendaModel : ModelBase
    {
        [Newtonsoft.Json.JsonProperty("idPedidoVenda")]
        public int Id_Pedido_Venda { get; set; }

        [Newtonsoft.Json.JsonProperty("nsu")]
        public int Nsu { get; set; }

        [Newtonsoft.Json.JsonProperty("cliente")]
        public int Cliente { get; set; }

        [Newtonsoft.Json.JsonProperty("clienteStr")]
        public string Cliente_Str { get; set; }

        /// <summary>
        /// Situacao_Entrega holds the raw code and Situacao_Entrega_Str holds its text; the model
        /// does not link the two, so whoever fills it must set both.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("situacaoEntrega")]
        public short Situacao_Entrega { get; set; }

        [Newtonsoft.Json.JsonProperty("situacaoEntregaStr")]
        public string Situacao_Entrega_Str { get; set; }

        [Newtonsoft.Json.JsonProperty("situacaoPedido")]
        public short Situacao_Pedido { get; set; }

        [Newtonsoft.Json.JsonProperty("situacaoPedidoStr")]
        public string Situacao_Pedido_Str { get; set; }

        /// <summary>
        /// The date and the total are strings, so the JSON carries them exactly as formatted by
        /// whoever fills the model, not as numbers or ISO dates.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("datahoraGeracao")]
        public string Data_Hora_Geracao { get; set; }

        [Newtonsoft.Json.JsonProperty("valorTotalPedido")]
        public string Valor_Total_Pedido { get; set; }

        [Newtonsoft.Json.JsonProperty("transportadora")]
        public int Transportadora { get; set; }

        [Newtonsoft.Json.JsonProperty("transportadoraStr")]
        public string Transportadora_Str { get; set; }

        [Newtonsoft.Json.JsonProperty("observacao")]
        public string Observacao { get; set; }

        [Newtonsoft.Json.JsonProperty("nomeFilial")]
        public string Nome_Filial { get; set; }

        [Newtonsoft.Json.JsonProperty("vendedor")]
        public string Vendedor { get; set; }
    }
}
