/*
 * Join entity that links one LGT_Inventario_Estoque to one LGT_Documento_Estoque under its own
 * surrogate id.
 */
using Lansazo.Dominio.Entidades.Logistica;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Logistica
{
    public class LGT_Inventario_Estoque_Documento : IEntidade
    {
        public virtual int Id_Inventario_Estoque_Documento { get; set; }

        public virtual LGT_Inventario_Estoque Inventario_Estoque { get; set; }

        public virtual LGT_Documento_Estoque Documento_Estoque { get; set; }
    }
}
