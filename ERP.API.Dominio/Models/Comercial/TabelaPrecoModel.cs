/*
 * Sends a price table's id, name, discount percentage and table type code as JSON, under camelCase
 * names.
 */
namespace ERP.API.Dominio.Models.Comercial
{
    public class TabelaPrecoModel
    {
        [Newtonsoft.Json.JsonProperty("idTabelaPreco")]
        public short Id_Tabela_Preco { get; set; }

        [Newtonsoft.Json.JsonProperty("nome")]
        public string Nome { get; set; }

        [Newtonsoft.Json.JsonProperty("percentualDesconto")]
        public decimal Percentual_Desconto { get; set; }
 
        [Newtonsoft.Json.JsonProperty("tipoTabela")]
        public short Tipo_Tabela { get; set; }
    }
}
