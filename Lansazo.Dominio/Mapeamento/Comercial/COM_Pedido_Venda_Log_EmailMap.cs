/*
 * Maps COM_Pedido_Venda_Log_Email to pedido_venda_log_email. Each row is identified only by the
 * pair id_log_email plus id_pedido_venda, with no other column mapped.
 */
using FluentNHibernate.Mapping;

using Lansazo.Dominio.Entidades.Comercial;

namespace Lansazo.Dominio.Mapeamento.Comercial
{
    public class COM_Pedido_Venda_Log_EmailMap : ClassMap<COM_Pedido_Venda_Log_Email>
    {
        public COM_Pedido_Venda_Log_EmailMap()
        {
            Table("pedido_venda_log_email");

            CompositeId()
                .KeyProperty(x => x.Id_Log_Email, "id_log_email")
                .KeyProperty(x => x.Id_Pedido_Venda, "id_pedido_venda");
        }
    }
}
