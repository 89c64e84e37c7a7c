/*
 * Driver row linked to a manifest through IdMdfe, holding the driver's name and CPF.
 */
namespace Lansazo.Dominio.Models.Fiscal
{
    public class MV_Mdfe_Condutor
    {
        public int IdMdfeCondutor { get; set; }
        public int IdMdfe { get; set; }
        public string NomeCondutor { get; set; }
        public string CpfCondutor { get; set; }
    }
}
