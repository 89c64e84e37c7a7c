/*
 * Join entity that links one LGT_Ordem_Compra to one FIS_Nota_Fiscal under its own surrogate id.
 */
using Lansazo.Dominio.Entidades.Fiscal;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Logistica
{
    public class LGT_Ordem_Compra_Nota_Entrada : IEntidade
    {
        public virtual int Id_Ordem_Compra_Nota_Entrada { get; set; }

        public virtual LGT_Ordem_Compra Ordem_Compra { get; set; }

        public virtual FIS_Nota_Fiscal Nota_Fiscal { get; set; }
    }
}
