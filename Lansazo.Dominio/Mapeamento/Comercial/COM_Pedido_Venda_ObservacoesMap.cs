/*
 * Maps COM_Pedido_Venda_Observacoes to pedido_venda_observacoes. Each row has a native id, two
 * optional text columns sized 200 and 250, and a many-to-one link to its order.
 */
using FluentNHibernate.Mapping;

using Lansazo.Dominio.Entidades;
using Lansazo.Dominio.Entidades.Comercial;

namespace Lansazo.Dominio.Mapeamento.Comercial
{
    public class COM_Pedido_Venda_ObservacoesMap : ClassMap<COM_Pedido_Venda_Observacoes>
    {
        public COM_Pedido_Venda_ObservacoesMap()
        {
            Table("pedido_venda_observacoes");

            Id(x => x.Id_Pedido_Venda_Observacoes, "id_pedido_venda_observacoes").GeneratedBy.Native();

            Map(x => x.Descricao_Item_Observacao, "descricao_item_observacao").Length(200);

            Map(x => x.Descricao_Observacao_Pedido, "descricao_observacao_pedido").Length(250);

            // This reference has no not-null flag, so the mapping allows an observation without an
            // order.
            References<COM_Pedido_Venda>(x => x.Pedido_Venda, "id_pedido_venda");
        }
    }
}
