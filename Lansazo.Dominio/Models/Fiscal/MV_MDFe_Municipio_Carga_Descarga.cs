/*
 * Municipality row tied to a manifest by IdMdfe, holding a short TipoMunicipio code with the
 * municipality's code, name and state.
 */
namespace Lansazo.Dominio.Models.Fiscal
{
    public class MV_MDFe_Municipio_Carga_Descarga
    {
        public int IdMunicipioCargaDescarga { get; set; }
        public int IdMdfe { get; set; }
        public short TipoMunicipio { get; set; }
        public string CodigoMunicipio { get; set; }
        public string NomeMunicipio { get; set; }
        public string UfMunicipio { get; set; }
    }
}
