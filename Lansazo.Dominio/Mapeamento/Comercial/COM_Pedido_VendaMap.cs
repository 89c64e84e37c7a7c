/*
 * Maps COM_Pedido_Venda to table pedido_venda. It covers the scalar columns, the many-to-one links
 * to entities, users, branch, stock document, store, vehicle and another order, and six child
 * collections keyed by id_pedido_venda. The constructor only registers mappings, which NHibernate
 * reads when the session factory is built. Because the collections are inverse and cascade
 * all-delete-orphan, saving or deleting an order also saves or deletes its child rows.
 */
using System;
using FluentNHibernate.Mapping;

using Lansazo.Dominio.Entidades;
using Lansazo.Dominio.Entidades.Comercial;
using Lansazo.Dominio.Entidades.Fiscal;
using Lansazo.Dominio.Entidades.Logistica;
using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Dominio.Entidades.Sistema;

namespace Lansazo.Dominio.Mapeamento.Comercial
{
    public class COM_Pedido_VendaMap : ClassMap<COM_Pedido_Venda>
    {
        public COM_Pedido_VendaMap()
        {
            Table("pedido_venda");

            // Native generation leaves the id to the database's own identity or sequence, so
            // Id_Pedido_Venda is only known after the insert is flushed.
            Id(x => x.Id_Pedido_Venda, "id_pedido_venda").GeneratedBy.Native();

            Map(x => x.Tipo_Frete, "tipo_frete").Not.Nullable();

            // Precision 12 with scale 2 allows ten integer digits and two decimals, so the largest
            // value is 9999999999.99.
            Map(x => x.Valor_Frete, "valor_frete").Precision(12).Scale(2).Not.Nullable();

            // Length values size the column in the generated schema. The mapping does not trim
            // longer strings before they reach the database.
            Map(x => x.Codigo_Pedido_Cliente, "codigo_pedido_cliente").Length(20);
            Map(x => x.Data_Previsao_Entrega_Inicial, "data_previsao_entrega_inicial");
            Map(x => x.Data_Previsao_Entrega_Final, "data_previsao_entrega_final");
            // Of these three dates only Data_Previsao_Faturamento is not-null. Both
            // Data_Previsao_Entrega columns may stay null.
            Map(x => x.Data_Previsao_Faturamento, "data_previsao_faturamento").Not.Nullable();

            Map(x => x.Observacao, "observacao").Length(5000).Not.Nullable();

            Map(x => x.Situacao, "situacao").Not.Nullable();
            Map(x => x.Data_Hora_Geracao, "data_hora_geracao").Not.Nullable();

            Map(x => x.Data_Hora_Englobamento, "data_hora_englobamento");



            References<PES_Entidade>(x => x.Entidade_Cliente, "id_entidade_cliente");

            // Id_Englobamento is a plain value, separate from the Pedido_Englobamento reference on
            // id_pedido_englobamento. The mapping does not tie the two together.
            Map(x => x.Id_Englobamento, "id_englobamento");
            Map(x => x.Operacao, "operacao").Not.Nullable();

            References<PES_Entidade>(x => x.Entidade_Transportadora, "id_entidade_transportadora");
            References<COM_Representante>(x => x.Representante, "id_representante");
            // Among these references only Usuario_Geracao and Filial_Venda are not-null, so
            // NHibernate's nullability check rejects an order missing either one.
            References<SIS_Usuario>(x => x.Usuario_Geracao, "id_usuario_geracao").Not.Nullable();
            References<SIS_Usuario>(x => x.Usuario_Englobamento, "id_usuario_englobamento");
            References<SIS_Usuario>(x => x.Usuario_Vendedor, "id_usuario_vendedor");
            References<PES_Filial>(x => x.Filial_Venda, "id_filial_venda").Not.Nullable();

            References<LGT_Documento_Estoque>(x => x.Documento_Estoque_Reserva, "id_documento_estoque");

            //Orcamentacao

            Map(x => x.Nome_Cliente_Orcamento, "nome_cliente_orcamento").Length(80).Not.Nullable();
            // Every text column in this block except the mobile number is not-null, so each must
            // hold a value even when no quote data applies. Id_Cidade and Data_Validade may be
            // null.
            Map(x => x.Nome_Contato_Cliente_Orcamento, "nome_contato_cliente_orcamento").Length(40).Not.Nullable();
            Map(x => x.Cpf_Cliente_Orcamento, "cpf_cliente_orcamento").Length(11).Not.Nullable();
            Map(x => x.Cnpj_Cliente_Orcamento, "cnpj_cliente_orcamento").Length(14).Not.Nullable();
            Map(x => x.Ie_Cliente_Orcamento, "ie_cliente_orcamento").Length(14).Not.Nullable();
            Map(x => x.Logradouro_Cliente_Orcamento, "logradouro_cliente_orcamento").Length(80).Not.Nullable();
            Map(x => x.Numero_Endereco_Cliente_Orcamento, "numero_endereco_cliente_orcamento").Length(7).Not.Nullable();
            Map(x => x.Bairro_Cliente_Orcamento, "bairro_cliente_orcamento").Length(80).Not.Nullable();
            Map(x => x.Complemento_Cliente_Orcamento, "complemento_cliente_orcamento").Length(80).Not.Nullable();
            Map(x => x.Cep_Cliente_Orcamento, "cep_cliente_orcamento").Length(8).Not.Nullable();
            Map(x => x.Id_Cidade_Cliente_Orcamento, "id_cidade_cliente_orcamento");
            Map(x => x.Fone_Ddd_Cliente_Orcamento, "fone_ddd_cliente_orcamento").Length(2).Not.Nullable();
            Map(x => x.Fone_Numero_Cliente_Orcamento, "fone_numero_cliente_orcamento").Length(8).Not.Nullable();
            Map(x => x.Celular_Ddd_Cliente_Orcamento, "celular_ddd_cliente_orcamento").Length(2).Not.Nullable();
            Map(x => x.Celular_Numero_Cliente_Orcamento, "celular_numero_cliente_orcamento").Length(18);
            Map(x => x.Email_Cliente_Orcamento, "email_cliente_orcamento").Length(80).Not.Nullable();
            Map(x => x.Data_Validade_Orcamento, "data_validade_orcamento");


            Map(x => x.Nsu, "nsu").Not.Nullable();
            Map(x => x.Id_Tabela_Preco, "id_tabela_preco");
            // Length 32 matches an MD5 digest written as hexadecimal.
            Map(x => x.Hash_Md5, "hash_md5").Length(32).Not.Nullable();
            Map(x => x.Situacao_Impressao, "situacao_impressao").Not.Nullable();
            // The property and column names differ here, so search for exportado_calsafen when
            // tracing this value in SQL.
            Map(x => x.Exportado_Modamix, "exportado_calsafen");
            Map(x => x.Codigo_Loja_Virtual, "codigo_loja_virtual");
            Map(x => x.Id_Local_Estoque, "id_local_estoque");
            Map(x => x.Origem_Pedido_Venda, "origem_pedido_venda");
            Map(x => x.Codigo_Integracao_uMovme, "codigo_integracao_umovme");
            Map(x => x.Cliente_Consumidor_Final, "cliente_consumidor_final");
            Map(x => x.Situacao_Entrega, "situacao_entrega").Nullable();
            Map(x => x.Controlar_Entrega_Itens, "controlar_entrega_itens").Nullable();

            Map(x => x.Peso_Bruto, "peso_bruto");
            Map(x => x.Peso_Liquido, "peso_liquido");

            Map(x => x.Nome_Transportadora, "nome_transportadora");
            Map(x => x.Numero_Rastreio, "numero_rastreio");
            Map(x => x.Url_Rastreio, "url_rastreio");
            Map(x => x.Data_Rastreio, "data_rastreio").Nullable();
            Map(x => x.Data_Entregue_Transportadora, "data_entregue_transportadora").Nullable();
            Map(x => x.Data_Estimada_Entrega, "data_estimada_entrega").Nullable();
            Map(x => x.Quantidade_Volumes, "quantidade_volumes");
            Map(x => x.Controlar_Entrega_Futura_Itens, "controlar_entrega_futura_itens");

            References<COM_Loja_Virtual>(x => x.Loja_Virtual, "id_loja_virtual");
            References<FIS_Nota_Fiscal_Intermediador>(x => x.Intermediador_Nota, "id_intermediador");
            References<PES_Entidade_Endereco>(x => x.Endereco_Entrega, "id_endereco_entrega");
            // This is a self-reference: an order can point to another pedido_venda row through
            // id_pedido_englobamento.
            References<COM_Pedido_Venda>(x => x.Pedido_Englobamento, "id_pedido_englobamento");

            //Bloqueio de Edição
            Map(x => x.Bloqueio_Edicao, "bloqueio_edicao");
            // The flag, the computer name and Usuario_Bloqueio_Edicao are three separate nullable
            // columns. Nothing in the mapping keeps them in step.
            Map(x => x.Nome_Computador_Bloqueio_Edicao, "nome_computador_bloqueio_edicao");
            References<SIS_Usuario>(x => x.Usuario_Bloqueio_Edicao, "id_usuario_bloqueio_edicao");

            Map(x => x.Observacao_Interna, "observacao_interna");
            // Veiculo is a real reference to PES_Veiculo. COM_Pedido_Venda_Historico_EntregaMap
            // keeps only a plain vehicle id with copied columns.
            References<PES_Veiculo>(x => x.Veiculo, "id_veiculo");

            // With Inverse(), the collection never writes id_pedido_venda; the key comes from the
            // child's own mapping of that column. AllDeleteOrphan cascades saves and deletes from
            // the order and deletes any item removed from the list.
            HasMany<COM_Item_Pedido_Venda>(x => x.ItensPedidoVenda)
                .KeyColumns.Add("id_pedido_venda")
                .Inverse()
                .Cascade.AllDeleteOrphan();

            HasMany<COM_Grade_Pedido_Venda>(x => x.GradePedidoVenda)
                .KeyColumns.Add("id_pedido_venda")
                .Inverse()
                .Cascade.AllDeleteOrphan();

            HasMany<COM_Data_Pagamento_Pedido_Venda>(x => x.DatasPagamentoPedidoVenda)
                .KeyColumns.Add("id_pedido_venda")
                .Inverse()
                .Cascade.AllDeleteOrphan();

            // COM_Pedido_Venda_Nota_FiscalMap writes id_pedido_venda through its Pedido_Venda key
            // reference, which is how rows of this inverse collection get their key.
            HasMany<COM_Pedido_Venda_Nota_Fiscal>(x => x.NotasFiscaisPedidoVenda)
                .KeyColumns.Add("id_pedido_venda")
                .Inverse()
                .Cascade.AllDeleteOrphan();

            HasMany<COM_Pedido_Venda_Operacao_Pdv>(x => x.OperacoesPdvPedidoVenda)
                .KeyColumns.Add("id_pedido_venda")
                .Inverse()
                .Cascade.AllDeleteOrphan();

            // With all-delete-orphan on all six collections, NHibernate expects the same
            // collection instance to stay on the order. Clear and refill it rather than assigning
            // a new list.
            HasMany<COM_Pagamento_Pedido_Venda>(x => x.PagamentosPedidoVenda)
                .KeyColumns.Add("id_pedido_venda")
                .Inverse()
                .Cascade.AllDeleteOrphan();
        }
    }
}
