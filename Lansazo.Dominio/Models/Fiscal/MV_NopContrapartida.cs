/*
 * Row linking a CFOP number and source NOP text to an optional Nop id and code.
 */
namespace Lansazo.Dominio.Models.Fiscal
{
    public class MV_NopContrapartida
    {
        public int Cfop { get; set; }
        public string Nop_Origem { get; set; }
        public short? Id_Nop { get; set; }
        public string Codigo_Nop { get; set; }
    }
}
