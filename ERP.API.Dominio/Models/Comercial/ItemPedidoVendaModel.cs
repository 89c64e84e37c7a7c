/*
 * Carries one sales order line as JSON through Newtonsoft. Each JsonProperty attribute fixes the
 * camelCase key used for both reading and writing, so renaming a C# property leaves the wire
 * format unchanged.
 */
using Newtonsoft.Json;

namespace ERP.API.Dominio.Models.Comercial
{
    public class ItemPedidoVendaModel : ModelBase
    {
        [JsonProperty("idPedidoVenda")]
        public int Id_Pedido_Venda { get; set; }
        [JsonProperty("quantidade")]
        public decimal Quantidade { get; set; }
        [JsonProperty("codigoBarras")]
        public string Codigo_Barras { get; set; }
        [JsonProperty("produto")]
        public short Produto { get; set; }
        [JsonProperty("produtoDescricao")]
        public string ProdutoDescricao { get; set; }
        [JsonProperty("variacao")]
        public short Variacao { get; set; }
        [JsonProperty("observacao")]
        public string Observacao { get; set; }
        [JsonProperty("valorUnitario")]
        public decimal Valor_Unitario { get; set; }
        [JsonProperty("cancelado")]
        public bool Cancelado { get; set; }
    }
}
