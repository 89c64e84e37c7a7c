/*
 * Attribute row pairing a classification id and name with an item id and name.
 */
namespace Lansazo.Dominio.Models.Logistica
{
    public class MV_Produto_Atributo
    {
        public short IdClassificacao { get; set; }
        public short IdItem { get; set; }
        public string NomeClassificacao { get; set; }
        public string NomeItem { get; set; }
    }
}
