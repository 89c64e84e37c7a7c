/*
 * Holds the JSON shape of a product hierarchy node that refers to its parent through a string id
 * in IdHierarquiaProdutoPai. The fields carry no links or checks between nodes.
 */
using Newtonsoft.Json;

namespace ERP.API.Dominio.Models.Logistica
{
    public class HierarquiaProdutoModel : ModelBase
    {
        [JsonProperty("idHierarquiaProduto")]
        public string IdHierarquiaProduto { get; set; }

        [JsonProperty("nome")]
        public string Nome { get; set; }

        [JsonProperty("idHierarquiaProdutoPai")]
        public string IdHierarquiaProdutoPai { get; set; }

        [JsonProperty("sequencia")]
        public short Sequencia { get; set; }

        [JsonProperty("filhos")]
        public int Filhos { get; set; }

        [JsonProperty("imagem")]
        public string Imagem { get; set; }
    }
}
