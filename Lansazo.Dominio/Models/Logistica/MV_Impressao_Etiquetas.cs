/*
 * Data for printing one product label. Each printable value, such as name, reference, barcode,
 * prices, variations and brand, is paired with a Label property holding its caption text. Prices
 * and the product id are held as preformatted strings.
 */
namespace Lansazo.Dominio.Models.Logistica
{
    public class MV_Impressao_Etiquetas
    {
        public int NumeroSequenciaEtiqueta { get; set; }

        public string NomeProduto { get; set; }

        public string LabelNomeProduto { get; set; }

        public string ReferenciaProduto { get; set; }

        public string LabelReferenciaProduto { get; set; }

        /// <summary>
        /// The product id is a string here, unlike the int ids in the other models.
        /// </summary>
        public string IdProduto { get; set; }

        public string LabelIdProduto { get; set; }

        public string CodigoBarras { get; set; }

        /// <summary>
        /// Barcode image bytes, kept beside the text in CodigoBarras; nothing here keeps the two
        /// consistent.
        /// </summary>
        public byte[] CodigoBarrasImagem { get; set; }

        public string LabelCodigoBarras { get; set; }

        public string PrecoVendaProduto { get; set; }

        public string LabelPrecoVendaProduto { get; set; }

        public string PrecoVendaProdutoAtacado { get; set; }

        public string LabelPrecoVendaProdutoAtacado { get; set; }

        public string PrecoVendaProdutoProm { get; set; }

        public string LabelPrecoVendaProdutoProm { get; set; }

        public string PrecoVendaProdutoAtacadoProm { get; set; }

        public string LabelPrecoVendaProdutoAtacadoProm { get; set; }

        public string NomeVariacaoA { get; set; }

        public string LabelNomeVariacaoA { get; set; }

        public string NomeVariacaoB { get; set; }

        public string LabelNomeVariacaoB { get; set; }

        public string MarcaProduto { get; set; }

        public string LabelMarcaProduto { get; set; }
    }
}
