/*
 * Maps the pedido_venda_nota_fiscal link table, whose key is two references: to Nota_Fiscal by
 * id_nota_fiscal and to COM_Pedido_Venda by id_pedido_venda.
 */
using FluentNHibernate.Mapping;

using Lansazo.Dominio.Entidades.Comercial;

namespace Lansazo.Dominio.Mapeamento.Comercial
{
    public class COM_Pedido_Venda_Nota_FiscalMap : ClassMap<COM_Pedido_Venda_Nota_Fiscal>
    {
        public COM_Pedido_Venda_Nota_FiscalMap()
        {
            Table("pedido_venda_nota_fiscal");

            // Because this is a composite id, NHibernate identifies rows through the entity's
            // Equals and GetHashCode.
            CompositeId()
                .KeyReference(x => x.Nota_Fiscal, new[] { "id_nota_fiscal" })
                .KeyReference(x => x.Pedido_Venda, new[] { "id_pedido_venda" });
        }
    }
}
