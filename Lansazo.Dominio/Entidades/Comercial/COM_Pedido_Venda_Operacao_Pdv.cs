/*
 * Links a COM_Pedido_Venda to a PDV_Operacao_Pdv through object references, with reference
 * equality and an XOR hash of both ids.
 */
using Lansazo.Dominio.Entidades.PDV;
using Lansazo.Framework.Util;
using NHibernate.Mapping;

namespace Lansazo.Dominio.Entidades.Comercial
{
    public class COM_Pedido_Venda_Operacao_Pdv : IEntidade
    {
        public virtual COM_Pedido_Venda Pedido_Venda { get; set; }
        public virtual PDV_Operacao_Pdv Operacao { get; set; }
        
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // Both references must be set before hashing; a null one throws
            // NullReferenceException.
            return (Operacao.Id_Operacao.GetHashCode() ^ Pedido_Venda.Id_Pedido_Venda.GetHashCode());
        }
    }
}
