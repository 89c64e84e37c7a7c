/*
 * Represents one variation of a product, with its variation-table links, stock figures and barcode
 * list, mapped to JSON by Newtonsoft attributes. Some values arrive as strings (stock quantity,
 * branch id) and sit beside typed twins that carry no attributes. Nothing in this class converts
 * between the two.
 */
namespace ERP.API.Dominio.Models.Logistica
{
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;

    public class ProdutoVariacaoModel : ModelBase
    {
        public ProdutoVariacaoModel()
        {
            // Starting with an empty list means a payload without "codigoBarras" still leaves a
            // non-null list; an explicit JSON null replaces it with null.
            Codigo_Barras = new List<ProdutoSinonimoModel>();
        }

        #region Propriedades

        [JsonProperty("idProduto")]
        public Int32 IdProduto { get; set; }

        [JsonProperty("idVariacao")]
        public Int16 IdVariacao { get; set; }

        [JsonProperty("nome")]
        public String Nome { get; set; }

        [JsonProperty("nomeProduto")]
        public string NomeProduto { get; set; }

        [JsonProperty("situacao")]
        public Int16 Situacao { get; set; }

        [JsonProperty("descricaoSituacao")]
        public string DescricaoSituacao { get; set; }

        [JsonProperty("idItemTabelaVariacaoA")]
        public Nullable<Int16> IdItemTabelaVariacaoA { get; set; }

        [JsonProperty("idItemTabelaVariacaoB")]
        public Nullable<Int16> IdItemTabelaVariacaoB { get; set; }

        [JsonProperty("referenciaInternaVariacao")]
        public string ReferenciaInternaVariacao { get; set; }

        [JsonProperty("nomeVariacaoA")]
        public string NomeVariacaoA { get; set; }

        [JsonProperty("nomeVariacaoB")]
        public string NomeVariacaoB { get; set; }

        [JsonProperty("estoqueCritico")]
        public Nullable<decimal> EstoqueCritico { get; set; }

        [JsonProperty("estoqueInicial")]
        public Nullable<decimal> EstoqueInicial { get; set; }

        [JsonProperty("codImportacao")]
        public string CodImportacao { get; set; }

        /// <summary>
        /// JSON "quantidadeEstoque" goes to the string property. QuantidadeEstoque below has no
        /// attribute, so its wire name follows the serializer's naming settings and it is not
        /// filled from this field.
        /// </summary>
        [JsonProperty("quantidadeEstoque")]
        public string QuantidadeEstoqueStr { get; set; }
        public decimal QuantidadeEstoque { get; set; }

        [JsonProperty("localEstoque")]
        public string LocalEstoque { get; set; }

        [JsonProperty("enderecoEstoque")]
        public string EnderecoEstoque { get; set; }
        [JsonProperty("integracaoLojaVirtual")]
        public bool IntegracaoLojaVirtual { get; set; }

        [JsonProperty("codigoBarras")]
        public List<ProdutoSinonimoModel> Codigo_Barras { get; set; }

        /// <summary>
        /// Same split as the stock quantity: "idFilial" fills IdFilialStr, while IdFilial and
        /// NomeFilial carry no attributes.
        /// </summary>
        [JsonProperty("idFilial")]
        public string IdFilialStr { get; set; }

        public short IdFilial { get; set; }
        public string NomeFilial { get; set; }
        #endregion
    }
}
