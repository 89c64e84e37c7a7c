/*
 * Pairs a sales order with one payment date and has no id of its own.
 */
using System;

namespace ERP.API.Dominio.Entidades.Comercial
{
    public class COM_Data_Pagamento_Pedido_Venda : IEntidade
    {
        public virtual COM_Pedido_Venda Pedido_Venda { get; set; }

        public virtual DateTime Data { get; set; }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        /// <summary>
        /// Throws if Pedido_Venda is null; XORs the date and order id hashes, while Equals keeps
        /// reference equality.
        /// </summary>
        public override int GetHashCode()
        {
            return Data.GetHashCode() ^ Pedido_Venda.Id_Pedido_Venda.GetHashCode();
        }

    }
}
