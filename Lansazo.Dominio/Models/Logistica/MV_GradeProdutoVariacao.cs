/*
 * Product-variation row whose quantity is a double, unlike the decimal quantities in the other
 * models.
 */
namespace Lansazo.Dominio.Models.Logistica
{
    public class MV_GradeProdutoVariacao
    {
        public int IdProduto { get; set; }
        public int IdVariacao { get; set; }
        public double Quantidade { get; set; }
        public string NomeProduto { get; set; }
    }
}
