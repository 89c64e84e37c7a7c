/*
 * Log row for a change to an order item, keyed by plain order id, item sequence and product id,
 * with the time of the change and a free-text change type.
 */
using System;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Comercial
{
    public class COM_Log_Item_Pedido : IEntidade
    {
        public virtual int Id_Log_Item_Pedido { get; set; }
        public virtual int Id_Pedido { get; set; }
        public virtual Int16 Sequencia_Item { get; set; }
        public virtual int Id_Produto { get; set; }
        public virtual DateTime Data_Hora_Alteracao_Inclusao { get; set; }
        public virtual String Tipo_Alteracao { get; set; }
    }
}
