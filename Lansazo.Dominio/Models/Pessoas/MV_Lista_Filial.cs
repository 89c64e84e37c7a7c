/*
 * Selectable branch list row with id, code and name, plus a flag marking the default branch.
 */
namespace Lansazo.Dominio.Models.Pessoas
{
    public class MV_Lista_Filial
    {
        public bool Selecionado { get; set; }
        public short IdFilial { get; set; }
        public short CodigoFilial { get; set; }
        public string NomeFilial { get; set; }
        public bool Padrao { get; set; }
    }
}
