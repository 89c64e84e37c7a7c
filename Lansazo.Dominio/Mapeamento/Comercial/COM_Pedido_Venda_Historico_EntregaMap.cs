/*
 * Maps COM_Pedido_Venda_Historico_Entrega to pedido_venda_historico_entrega, one natively numbered
 * row per delivery record, linked to an order, a user and a product variation. No column is marked
 * not-null.
 */
using FluentNHibernate.Mapping;

using Lansazo.Dominio.Entidades.Comercial;
using Lansazo.Dominio.Entidades.Logistica;
using Lansazo.Dominio.Entidades.Sistema;

namespace Lansazo.Dominio.Mapeamento.Comercial
{
    public class COM_Pedido_Venda_Historico_EntregaMap : ClassMap<COM_Pedido_Venda_Historico_Entrega>
    {
        public COM_Pedido_Venda_Historico_EntregaMap()
        {
            Table("pedido_venda_historico_entrega");
            Id(x => x.Id_Entrega_Pedido, "id_entrega_pedido").GeneratedBy.Native();
            Map(x => x.Sequencia, "sequencia");
            Map(x => x.Data_Entrega, "data_entrega");
            Map(x => x.Quantidade_Entregue, "quantidade_entregue");
            Map(x => x.Indexador, "indexador");
            // Vehicle details are stored as plain copied values, not a reference, so the row keeps
            // the description and plate written at the time.
            Map(x => x.Id_Veiculo, "id_veiculo");
            Map(x => x.Descricao_Veiculo, "descricao_veiculo");
            Map(x => x.Placa_Veiculo, "placa_veiculo");
            Map(x => x.Nome_Motorista, "nome_motorista");
            Map(x => x.Observacao_Entrega, "observacao_entrega");

            References<COM_Pedido_Venda>(x => x.Pedido, "id_pedido_venda");
            References<SIS_Usuario>(x => x.Usuario_Entrega, "id_usuario_entrega");
            // The column order id_produto, id_variacao must match the key order of
            // LGT_Produto_Variacao's mapping.
            References<LGT_Produto_Variacao>(x => x.Produto_Variacao).Columns(new[] { "id_produto", "id_variacao" });
        }
    }
}
