/*
 * Links a COM_Pedido_Venda to a FIS_Nota_Fiscal through object references, with reference equality
 * and an XOR hash of both ids.
 */
using System;
using Lansazo.Dominio.Entidades.Fiscal;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Comercial
{
    public class COM_Pedido_Venda_Nota_Fiscal : IEntidade
    {
        public virtual COM_Pedido_Venda Pedido_Venda { get; set; }
        public virtual FIS_Nota_Fiscal Nota_Fiscal { get; set; }
        
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // Both references must be set before hashing; a null one throws
            // NullReferenceException.
            return (Nota_Fiscal.Id_Nota_Fiscal.GetHashCode() ^ Pedido_Venda.Id_Pedido_Venda.GetHashCode());
        }
    }
}
