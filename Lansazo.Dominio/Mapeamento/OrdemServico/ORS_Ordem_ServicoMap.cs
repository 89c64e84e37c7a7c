/*
 * Maps the ORS_Ordem_Servico order onto the ordem_servico table. Plain columns hold customer
 * contact data, status flags and stage timestamps such as registration, issue, completion,
 * cancellation, delivery, merging and invoicing. Several of these stages are paired with a
 * reference to the user involved. Four child collections share the id_ordem_servico key and
 * cascade with the order.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.OrdemServico;

namespace Lansazo.Dominio.Mapeamento.OrdemServico
{
    public class ORS_Ordem_ServicoMap : ClassMap<ORS_Ordem_Servico>
    {
        public ORS_Ordem_ServicoMap()
        {
            Table("ordem_servico");

            // Native leaves key generation to the database's own mechanism, which the dialect
            // chooses.
            Id(x => x.Id_Ordem_Servico).Column("id_ordem_servico").GeneratedBy.Native();

            Map(x => x.Nome_Cliente).Column("nome_cliente").Length(60).Not.Nullable();

            // Area codes are limited to two characters and are required. The cell number itself
            // may be null, even though its area code may not.
            Map(x => x.Fone_Ddd_Cliente).Column("fone_ddd_cliente").Length(2).Not.Nullable();

            Map(x => x.Fone_Numero_Cliente).Column("fone_numero_cliente").Length(18).Not.Nullable();

            Map(x => x.Celular_Ddd_Cliente).Column("celular_ddd_cliente").Length(2).Not.Nullable();

            Map(x => x.Celular_Numero_Cliente).Column("celular_numero_cliente").Length(18);

            Map(x => x.Email_Cliente).Column("email_cliente").Length(80).Not.Nullable();

            Map(x => x.Situacao).Column("situacao").Not.Nullable();

            Map(x => x.Prioridade).Column("prioridade").Not.Nullable();

            Map(x => x.Aguardando_Material).Column("aguardando_material").Not.Nullable();

            Map(x => x.Aguardando_Aprovacao_Orcamento).Column("aguardando_aprovacao_orcamento").Not.Nullable();

            // Among the stage timestamps, only registration and forecast are required; every other
            // one is mapped nullable.
            Map(x => x.Data_Hora_Cadastro).Column("data_hora_cadastro").Not.Nullable();

            Map(x => x.Data_Hora_Emissao).Column("data_hora_emissao");

            Map(x => x.Data_Hora_Previsao).Column("data_hora_previsao").Not.Nullable();
            
            Map(x => x.Data_Hora_Alteracao).Column("data_hora_alteracao");

            Map(x => x.Data_Hora_Finalizacao).Column("data_hora_finalizacao");

            Map(x => x.Data_Hora_Cancelamento).Column("data_hora_cancelamento");

            Map(x => x.Situacao_Entrega).Column("situacao_entrega").Not.Nullable();

            Map(x => x.Data_Hora_Entrega).Column("data_hora_entrega");

            Map(x => x.Tem_Doc_Receber).Column("tem_doc_receber");

            Map(x => x.Id_Local_Estoque).Column("id_local_estoque");

            Map(x => x.Id_Grs_Nfse).Column("id_grs_nfse");

            // Length 5000 drives schema generation and parameter sizing. Observacao_Interna below
            // sets no length, so NHibernate's default string length applies there.
            Map(x => x.Observacao).Column("observacao").Length(5000);

            Map(x => x.Tipo_Operacao).Column("tipo_operacao");

            Map(x => x.Valor_Desconto_Geral).Column("valor_desconto_geral");

            Map(x => x.Cliente_Consumidor_Final).Column("cliente_consumidor_final");

            Map(x => x.Data_Hora_Englobamento).Column("data_hora_englobamento");

            Map(x => x.Data_Hora_Faturamento_Produto).Column("data_hora_faturamento_produto ");

            Map(x => x.Data_Hora_Faturamento_Servico).Column("data_hora_faturamento_servico");

            Map(x => x.Observacao_Interna).Column("observacao_interna");

            Map(x => x.Nsu).Column("nsu");

            // Each References call is a many-to-one whose foreign key column is named here. Only
            // the registering user and the category are not-null; every other link may be empty.
            References(x => x.Usuario_Cancelamento).Column("id_usuario_cancelamento");

            References(x => x.Usuario_Cadastro).Column("id_usuario_cadastro").Not.Nullable();

            References(x => x.Usuario_Alteracao).Column("id_usuario_alteracao");

            References(x => x.Usuario_Finalizacao).Column("id_usuario_finalizacao");

            References(x => x.Nota_Fiscal).Column("id_nota_fiscal");

            References(x => x.Categoria_Ordem_Servico).Column("id_categoria_ordem_servico").Not.Nullable();

            References(x => x.Entidade_Cliente).Column("id_entidade_cliente");

            References(x => x.Filial).Column("id_filial");

            References(x => x.Nota_Servico).Column("id_nota_fiscal_servico");

            References(x => x.Documento_Estoque).Column("id_documento_estoque");

            References(x => x.Usuario_Vendedor).Column("id_usuario_vendedor");

            References(x => x.Usuario_Tecnico_Geral).Column("id_usuario_tecnico");

            References(x => x.Usuario_Englobamento).Column("id_usuario_englobamento");

            References(x => x.Ordem_Servico_Englobamento).Column("id_ordem_servico_englobamento");

            References(x => x.Usuario_Faturamento_Produto).Column("id_usuario_faturamento_produto");

            References(x => x.Usuario_Faturamento_Servico).Column("id_usuario_faturamento_servico");

            References(x => x.Tabela_Preco).Column("id_tabela_preco");

            // Inverse means each child row owns the id_ordem_servico foreign key, so NHibernate
            // writes it from the child's own reference, not from this collection. A child must
            // therefore point at its order before flush. AllDeleteOrphan saves and deletes
            // children along with the order, and deletes any child removed from the list. This key
            // column is the same one used in objeto_ordem_servico's composite key.
            HasMany(x => x.ObjetosOrdemServico)
                .KeyColumns.Add("id_ordem_servico")
                .Cascade.AllDeleteOrphan()
                .Inverse();

            // Mapped like ObjetosOrdemServico: inverse, cascading every operation and deleting
            // orphans on the same key column.
            HasMany(x => x.ServicosOrdemServico)
                .KeyColumns.Add("id_ordem_servico")
                .Cascade.AllDeleteOrphan()
                .Inverse();

            HasMany(x => x.ItensOrdemServico)
                .KeyColumns.Add("id_ordem_servico")
                .Cascade.AllDeleteOrphan()
                .Inverse();

            // Payments follow the same rule, so removing one from this collection deletes its row
            // at flush.
            HasMany(x => x.PagamentosOrdemServico)
                .KeyColumns.Add("id_ordem_servico")
                .Cascade.AllDeleteOrphan()
                .Inverse();
        }
    }
}
