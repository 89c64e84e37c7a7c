/*
 * Maps pedido_venda_operacao_pdv rows, each linking one Operacao to one Pedido_Venda and holding
 * no other columns.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Comercial;

namespace Lansazo.Dominio.Mapeamento.Comercial
{
    public class COM_Pedido_Venda_Operacao_PdvMap : ClassMap<COM_Pedido_Venda_Operacao_Pdv>
    {
        public COM_Pedido_Venda_Operacao_PdvMap()
        {
            base.Table("pedido_venda_operacao_pdv");
            // The two foreign keys together form the identity, so a row is saved and looked up by
            // the pair.
            base.CompositeId()
                .KeyReference(x => x.Operacao, "id_operacao")
                .KeyReference(x => x.Pedido_Venda, "id_pedido_venda");
        }
    }
}
