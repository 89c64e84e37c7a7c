/*
 * Flat row pairing an unloading municipality with one invoice's access key, number, total and
 * recipient. The re-delivery indicator is a plain int whose values are not checked here.
 */
namespace Lansazo.Dominio.Models.Fiscal
{
    public class MV_Municipio_Descarga_Nfe
    {
        public int IdMdfeMunicipioDescargaNfe { get; set; }
        public string CodigoMunicipio { get; set; }
        public string NomeMunicipio { get; set; }
        public string Uf { get; set; }
        public string ChaveAcessoNfe { get; set; }
        public string SegundoCodigoBarras { get; set; }
        public int IndicadorReentrega { get; set; }
        public decimal ValorTotalNota { get; set; }
        public int NumeroNota { get; set; }
        public string Destinatario { get; set; }
    }
}
