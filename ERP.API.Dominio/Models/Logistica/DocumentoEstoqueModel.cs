/*
 * Defines the JSON shape of a stock document and its line items, with Newtonsoft.Json attributes
 * mapping each property to a camelCase name. The header holds the branch, locations, date,
 * operation and totals, and carries its items in a list. Several get-only properties turn stored
 * values into display strings each time they are read. Totals are stored as given, and nothing
 * here sums them from the items.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace ERP.API.Dominio.Models.Logistica
{
    public class DocumentoEstoqueModel : ModelBase
    {
        /// <summary>
        /// Starting Itens as an empty list lets callers add items without a null check, and a new
        /// document serializes "itens" as an empty array. A JSON payload whose "itens" is null can
        /// still replace the list with null.
        /// </summary>
        public DocumentoEstoqueModel()
        {
            Itens = new List<ItemDocumentoEstoqueModel>();
        }

        [JsonProperty("idDocumentoEstoque")]
        public int Id_Documento_Estoque { get; set; }

        [JsonProperty("idFilial")]
        public short Id_Filial { get; set; }

        [JsonProperty("nomeFilial")]
        public string Nome_Filial { get; set; }

        [JsonProperty("idLocalOrigem")]
        public short Id_Local_Origem { get; set; }

        [JsonProperty("idLocalDestino")]
        public short Id_Local_Destino { get; set; }

        [JsonProperty("idLocal")]
        public short Id_Local { get; set; }

        [JsonProperty("local")]
        public string Local { get; set; }

        [JsonProperty("idCme")]
        public short Id_Cme { get; set; }

        [JsonProperty("nomeCme")]
        public string Nome_Cme { get; set; }

        [JsonProperty("data")]
        public DateTime Data { get; set; }

        /// <summary>
        /// The string is built from Data on every read with a fixed day/month/year pattern and a
        /// 24-hour clock. The '/' and ':' in the pattern become the current culture's separators.
        /// Because the property has no setter, it is written to JSON but ignored when JSON is read.
        /// </summary>
        [JsonProperty("dataStr")]
        public string DataStr { get { return Data.ToString("dd/MM/yyyy HH:mm:ss"); } }

        [JsonProperty("tipoDocumento")]
        public short Tipo_Documento { get; set; }

        [JsonProperty("operacao")]
        public Dominio.Enumerados.OperacaoDocumentoEstoque Operacao { get; set; }

        /// <summary>
        /// Only Saida maps to "Saída". Every other enum value, including the default zero value,
        /// yields "Entrada".
        /// </summary>
        [JsonProperty("operacaoStr")]
        public string OperacaoStr { get { var x = "Entrada"; if (Operacao == Enumerados.OperacaoDocumentoEstoque.Saida) x = "Saída"; return x; } }

        [JsonProperty("quantidadeTotal")]
        public decimal Quantidade_Total { get; set; }

        [JsonProperty("valorTotal")]
        public decimal Valor_Total { get; set; }

        /// <summary>
        /// "n2" gives two decimals with the current culture's group separators; for example, 1234.5
        /// becomes "1,234.50" under en-US.
        /// </summary>
        [JsonProperty("valorTotalF")]
        public string Valor_TotalF { get { return Valor_Total.ToString("n2"); } }

        [JsonProperty("historico")]
        public string Historico { get; set; }

        [JsonProperty("estornado")]
        public bool Estornado { get; set; }

        [JsonProperty("itens")]
        public List<ItemDocumentoEstoqueModel> Itens { get; set; }

        #region PROPS GRID 

        /// <summary>
        /// These grid strings are plain settable values, and nothing in this class fills them from
        /// the fields above.
        /// </summary>
        [JsonProperty("geracao")]
        public string Geracao { get; set; }

        [JsonProperty("estorno")]
        public string Estorno { get; set; }

        [JsonProperty("motivo")]
        public string Motivo { get; set; }

        [JsonProperty("observacao")]
        public string Observacao { get; set; }

        [JsonProperty("situacao")]
        public short Situacao { get; set; }

        #endregion
    }

    /// <summary>
    /// This class is one line of a stock document, with quantities kept in a primary and a
    /// secondary unit.
    /// </summary>
    public class ItemDocumentoEstoqueModel : ModelBase
    {
        [JsonProperty("sequencia")]
        public int Sequencia { get; set; }

        [JsonProperty("idProduto")]
        public int Id_Produto { get; set; }

        [JsonProperty("produto")]
        public string Produto { get; set; }

        [JsonProperty("idVariacao")]
        public int Id_Variacao { get; set; }

        [JsonProperty("variacao")]
        public string Variacao { get; set; }

        [JsonProperty("codigoBarras")]
        public string Codigo_Barras { get; set; }

        [JsonProperty("quantidadePrimaria")]
        public decimal Quantidade_Primaria { get; set; }

        [JsonProperty("unidadePrimaria")]
        public string Unidade_Primaria { get; set; }

        [JsonProperty("quantidadeSecundaria")]
        public decimal Quantidade_Secundaria { get; set; }

        [JsonProperty("unidadeSecundaria")]
        public string Unidade_Secundaria { get; set; }

        [JsonProperty("idEnderecoOrigem")]
        public short Id_Endereco_Origem { get; set; }

        [JsonProperty("idEnderecoDestino")]
        public short Id_Endereco_Destino { get; set; }

        [JsonProperty("valorUnitario")]
        public decimal Valor_Unitario { get; set; }

        /// <summary>
        /// The unit value is formatted with "n2" on each read, so it follows the current culture.
        /// </summary>
        [JsonProperty("valorUnitarioF")]
        public string Valor_UnitarioF { get { return Valor_Unitario.ToString("n2"); } }

        /// <summary>
        /// This total is stored independently, and nothing here multiplies a quantity by
        /// Valor_Unitario to check it.
        /// </summary>
        [JsonProperty("valorTotal")]
        public decimal Valor_Total { get; set; }

        [JsonProperty("valorTotalF")]
        public string Valor_TotalF { get { return Valor_Total.ToString("n2"); } }
    }
}
