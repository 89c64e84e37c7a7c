/*
 * Maps a base FIS_Nop and a PES_Filial to a second FIS_Nop under a short id, with no logic.
 */
using Lansazo.Dominio.Entidades.Pessoas;

namespace Lansazo.Dominio.Entidades.Fiscal
{
    public class FIS_Nop_Contrapartida_Filial
    {
        public virtual short Id_Nop_Contrapartida_Filial { get; set; }

        public virtual FIS_Nop Nop_Base { get; set; }

        public virtual PES_Filial Filial { get; set; }

        public virtual FIS_Nop Nop_Contrapartida { get; set; }
    }
}
