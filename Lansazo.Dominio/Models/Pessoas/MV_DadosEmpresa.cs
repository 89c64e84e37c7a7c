/*
 * Company name with one header line, two footer lines and raw image bytes.
 */
namespace Lansazo.Dominio.Models.Pessoas
{
    public class MV_DadosEmpresa
    {
        public string Nome { get; set; }
        public string CabecalhoLinha1 { get; set; }
        public string RodapeLinha1 { get; set; }
        public string RodapeLinha2 { get; set; }
        public byte[] Imagem { get; set; }
    }
}
