/*
 * Maps the COM_Consignacao_Venda entity to the consignacao_venda table with FluentNHibernate.
 * Scalar properties map to their own columns, and nine many-to-one references map to foreign key
 * columns. The ItensConsignacao collection loads the rows of COM_Consignacao_Venda_ItemMap that
 * point back through id_consignacao_venda, and that item map is the side that writes this link.
 */
using Lansazo.Dominio.Entidades.Comercial;
using FluentNHibernate.Mapping;

namespace Lansazo.Dominio.Mapeamento.Comercial {
    public class COM_Consignacao_VendaMap : ClassMap<COM_Consignacao_Venda> {
        public COM_Consignacao_VendaMap() {
            Table("consignacao_venda");
            // With Native, NHibernate picks identity, sequence or hilo to suit the database
            // dialect, so a new consignment gets its id from the database on insert or flush.
            Id(x => x.Id_Consignacao_Venda, "id_consignacao_venda").GeneratedBy.Native();
            Map(x => x.Situacao, "situacao");
            Map(x => x.Codigo_Consignacao, "codigo_consignacao").Length(50);
            Map(x => x.Data_Hora_Cadastro, "data_hora_cadastro");
            Map(x => x.Data_Hora_Alteracao, "data_hora_alteracao");
            Map(x => x.Data_Hora_Cancelamento, "data_hora_cancelamento");
            Map(x => x.Data_Previsao_Devolucao, "data_previsao_devolucao");
            Map(x => x.Id_Documento_Estoque, "id_documento_estoque");
            Map(x => x.Data_Hora_Finalizacao, "data_hora_finalizacao");
            // CustomSqlType overrides the default string column type when the schema is generated
            // from these maps.
            Map(x => x.Observacao, "observacao").CustomSqlType("text");
            Map(x => x.Id_Pedido_Venda, "id_pedido_venda");
            Map(x => x.Cliente_Consumidor_Final, "cliente_consumidor_final");
            Map(x => x.Data_Retirada, "data_retirada");
            Map(x => x.Bloqueio_Edicao, "bloqueio_edicao");
            Map(x => x.Nome_Computador_Bloqueio_Edicao, "nome_computador_bloqueio_edicao");
            Map(x => x.Id_Pedido_Venda_Englobado, "id_pedido_venda_englobado");
            Map(x => x.Observacao_Interna, "observacao_interna");

            References(x => x.Entidade_Cliente, "id_entidade_cliente");
            // Local_Estoque is joined through a two-column foreign key, and the order id_filial,
            // id_local_estoque must match the order of the referenced entity's composite id.
            References(x => x.Local_Estoque).Columns(new string[] { "id_filial", "id_local_estoque" }).Not.Nullable();
            References(x => x.Usuario_Cadastro, "id_usuario_cadastro");
            References(x => x.Usuario_Alteracao, "id_usuario_alteracao");
            References(x => x.Usuario_Cancelamento, "id_usuario_cancelamento");
            References(x => x.Usuario_Vendedor, "id_usuario_vendedor");
            References(x => x.Tabela_Preco, "id_tabela_preco");
            References(x => x.Representante, "id_representante");
            References(x => x.Usuario_Bloqueio_Edicao, "id_usuario_bloqueio_edicao");

            // Inverse means the item's Consignacao_Venda reference writes id_consignacao_venda, so
            // an item added only to this list gets no link. AllDeleteOrphan saves and deletes
            // items with the consignment, and deletes any item removed from the list.
            HasMany(x => x.ItensConsignacao)
                .KeyColumn("id_consignacao_venda")
                .Inverse()
                .Cascade.AllDeleteOrphan();

        }
    }
}
