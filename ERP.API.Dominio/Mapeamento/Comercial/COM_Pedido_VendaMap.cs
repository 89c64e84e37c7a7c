/*
 * Maps sale orders to pedido_venda and makes each order the root of its child collections. Items,
 * grid, payment dates, invoices, PDV operations and payments are each joined on id_pedido_venda,
 * inverse and cascaded with delete-orphan, so saving or deleting an order saves or deletes them
 * too. Client columns suffixed Orcamento are stored as flat strings beside the optional
 * Entidade_Cliente link. Several ids are kept as plain numbers rather than references.
 */
using Enumerados = ERP.API.Dominio.Enumerados;
using ERP.API.Dominio.Entidades;
using ERP.API.Dominio.Entidades.Comercial;
using ERP.API.Dominio.Entidades.Logistica;
using ERP.API.Dominio.Entidades.Pessoas;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Comercial
{
    /// <summary>
    /// Mapeamento da tabela de Pedido de Venda
    /// </summary>
    public class COM_Pedido_VendaMap : ClassMap<COM_Pedido_Venda>
    {
        /// <summary>
        /// Construtor da classe
        /// </summary>
        public COM_Pedido_VendaMap()
        {
            Table("pedido_venda");
            Id(x => x.Id_Pedido_Venda, "id_pedido_venda").GeneratedBy.Native();

            Map(x => x.Tipo_Frete, "tipo_frete").Not.Nullable();
            // Freight keeps two decimals and up to ten integer digits, and it cannot be null, so
            // an order without freight must carry zero.
            Map(x => x.Valor_Frete, "valor_frete").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Codigo_Pedido_Cliente, "codigo_pedido_cliente").Length(20);
            Map(x => x.Data_Previsao_Entrega_Inicial, "data_previsao_entrega_inicial").Not.Nullable();
            Map(x => x.Data_Previsao_Entrega_Final, "data_previsao_entrega_final").Not.Nullable();
            Map(x => x.Data_Previsao_Faturamento, "data_previsao_faturamento").Not.Nullable();
            // On string columns, Not.Nullable means an empty string must be assigned when there is
            // no value; a null makes NHibernate's nullability check fail at flush.
            Map(x => x.Observacao, "observacao").Length(512).Not.Nullable();
            Map(x => x.Situacao, "situacao").Not.Nullable();
            Map(x => x.Data_Hora_Geracao, "data_hora_geracao").Not.Nullable();
            Map(x => x.Data_Hora_Englobamento, "data_hora_englobamento");
            // This id is a plain column, not a reference, so NHibernate loads no related object
            // for it. The same holds for Id_Cidade, Id_Tabela_Preco and Id_Local_Estoque below.
            Map(x => x.Id_Englobamento, "id_englobamento");
            Map(x => x.Operacao, "operacao").Not.Nullable();
            Map(x => x.Nome_Cliente_Orcamento, "nome_cliente_orcamento").Length(80).Not.Nullable();
            Map(x => x.Nome_Contato_Cliente_Orcamento, "nome_contato_cliente_orcamento").Length(40).Not.Nullable();
            // Lengths 11 and 14 fit a CPF and a CNPJ as bare digits. A formatted CPF such as
            // 123.456.789-09 has 14 characters and would not fit.
            Map(x => x.Cpf_Cliente_Orcamento, "cpf_cliente_orcamento").Length(11).Not.Nullable();
            Map(x => x.Cnpj_Cliente_Orcamento, "cnpj_cliente_orcamento").Length(14).Not.Nullable();
            Map(x => x.Ie_Cliente_Orcamento, "ie_cliente_orcamento").Length(14).Not.Nullable();
            Map(x => x.Logradouro_Cliente_Orcamento, "logradouro_cliente_orcamento").Length(80).Not.Nullable();
            Map(x => x.Numero_Endereco_Cliente_Orcamento, "numero_endereco_cliente_orcamento").Length(7).Not.Nullable();
            Map(x => x.Bairro_Cliente_Orcamento, "bairro_cliente_orcamento").Length(80).Not.Nullable();
            Map(x => x.Complemento_Cliente_Orcamento, "complemento_cliente_orcamento").Length(80).Not.Nullable();
            // Eight characters hold a CEP as digits without the hyphen.
            Map(x => x.Cep_Cliente_Orcamento, "cep_cliente_orcamento").Length(8).Not.Nullable();
            Map(x => x.Id_Cidade_Cliente_Orcamento, "id_cidade_cliente_orcamento");
            Map(x => x.Fone_Ddd_Cliente_Orcamento, "fone_ddd_cliente_orcamento").Length(2).Not.Nullable();
            Map(x => x.Fone_Numero_Cliente_Orcamento, "fone_numero_cliente_orcamento").Length(8).Not.Nullable();
            Map(x => x.Celular_Ddd_Cliente_Orcamento, "celular_ddd_cliente_orcamento").Length(2).Not.Nullable();
            // Unlike the fixed phone number, which is required and 8 characters long, the mobile
            // number allows 18 characters and null.
            Map(x => x.Celular_Numero_Cliente_Orcamento, "celular_numero_cliente_orcamento").Length(18);
            Map(x => x.Email_Cliente_Orcamento, "email_cliente_orcamento").Length(80).Not.Nullable();
            Map(x => x.Data_Validade_Orcamento, "data_validade_orcamento");
            Map(x => x.Nsu, "nsu").Not.Nullable();
            Map(x => x.Id_Tabela_Preco, "id_tabela_preco");
            // 32 characters matches an MD5 digest written in hexadecimal: 16 bytes at two
            // characters each.
            Map(x => x.Hash_Md5, "hash_md5").Length(32).Not.Nullable();
            Map(x => x.Situacao_Impressao, "situacao_impressao").Not.Nullable();
            Map(x => x.Exportado_Modamix, "exportado_modamix");
            Map(x => x.Codigo_Loja_Virtual, "codigo_loja_virtual");
            Map(x => x.Id_Local_Estoque, "id_local_estoque");
            Map(x => x.Origem_Pedido_Venda, "origem_pedido_venda");
            Map(x => x.Codigo_Integracao_uMovme, "codigo_integracao_umovme");
            Map(x => x.Cliente_Consumidor_Final, "cliente_consumidor_final");
            // Nullable only states the default explicitly; both columns accept null.
            Map(x => x.Situacao_Entrega, "situacao_entrega").Nullable();
            Map(x => x.Controlar_Entrega_Itens, "controlar_entrega_itens").Nullable();
            References(x => x.Usuario_Geracao, "id_usuario_geracao").Not.Nullable();
            References(x => x.Usuario_Englobamento, "id_usuario_englobamento");
            References(x => x.Usuario_Vendedor, "id_usuario_vendedor");
            References(x => x.Entidade_Cliente, "id_entidade_cliente");
            References(x => x.Entidade_Transportadora, "id_entidade_transportadora");
            References(x => x.Representante, "id_representante");
            References(x => x.Filial_Venda, "id_filial_venda").Not.Nullable();
            // The property name differs from its column, id_documento_estoque.
            References(x => x.Documento_Estoque_Reserva, "id_documento_estoque");
            References(x => x.Loja_Virtual, "id_loja_virtual");

            // KeyColumns.Add with a single column is the same as the KeyColumn used below. Inverse
            // leaves the foreign key to the child side, so each child must reference this order
            // itself. AllDeleteOrphan also deletes a child once it is removed from the collection.
            HasMany(x => x.ItensPedidoVenda).KeyColumns.Add("id_pedido_venda").Inverse().Cascade.AllDeleteOrphan();
            HasMany(x => x.GradePedidoVenda).KeyColumn("id_pedido_venda").Inverse().Cascade.AllDeleteOrphan();
            HasMany(x => x.DatasPagamentoPedidoVenda).KeyColumn("id_pedido_venda").Inverse().Cascade.AllDeleteOrphan();
            HasMany(x => x.NotasFiscaisPedidoVenda).KeyColumn("id_pedido_venda").Inverse().Cascade.AllDeleteOrphan();
            HasMany(x => x.OperacoesPdvPedidoVenda).KeyColumn("id_pedido_venda").Inverse().Cascade.AllDeleteOrphan();
            HasMany(x => x.PagamentosPedidoVenda).KeyColumn("id_pedido_venda").Inverse().Cascade.AllDeleteOrphan();
        }
    }
}
