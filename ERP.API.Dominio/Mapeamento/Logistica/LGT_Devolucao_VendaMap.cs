/*
 * Maps sale returns to devolucao_venda, linking branch, users, customer, entry invoice, referenced
 * PDV operation and seller as lazy many-to-one references, and owning two child collections, items
 * and entries. Saving or deleting a return cascades to both collections, and a child removed from
 * either collection has its row deleted.
 */
namespace ERP.API.Dominio.Mapeamento.Logistica
{
    using ERP.API.Dominio.Entidades.Fiscal;
    using ERP.API.Dominio.Entidades.Logistica;
    using ERP.API.Dominio.Entidades.Pessoas;
    using ERP.API.Dominio.Entidades.Financeiro;
    using ERP.API.Dominio.Entidades.PDV;
    using FluentNHibernate.Mapping;

    public class LGT_Devolucao_VendaMap : ClassMap<LGT_Devolucao_Venda>
    {
        public LGT_Devolucao_VendaMap()
        {
            this.Table("devolucao_venda");

            this.Id(x => x.Id_Devolucao_Venda, "id_devolucao_venda").GeneratedBy.Native();

            this.Map(x => x.Data_Hora_Cadastro, "data_hora_cadastro").Not.Nullable();
            this.Map(x => x.Data_Hora_Alteracao, "data_hora_alteracao");
            this.Map(x => x.Situacao, "situacao").Not.Nullable();
            this.Map(x => x.Codigo_Localizador, "codigo_localizador").Not.Nullable().Length(20);
            this.Map(x => x.Data_Hora_Cancelamento, "data_hora_cancelamento");
            this.Map(x => x.Motivo_Cancelamento, "motivo_cancelamento").Length(40);
            // Stock entry document and stock location are plain id columns rather than references,
            // so the related rows are never loaded through this entity and must be fetched by id.
            this.Map(x => x.Id_Documento_Estoque_Entrada, "id_documento_estoque_entrada");
            this.Map(x => x.Id_Local_Estoque, "id_local_estoque");

            // Branch and registering user are the only required references; every other reference
            // below may be null.
            this.References(x => x.Filial, "id_filial").LazyLoad().Not.Nullable();
            this.References(x => x.Usuario_Cadastro, "id_usuario_cadastro").LazyLoad().Not.Nullable();
            this.References(x => x.Usuario_Alteracao, "id_usuario_alteracao").LazyLoad();
            this.References(x => x.Entidade_Cliente, "id_entidade_cliente").LazyLoad();
            this.References(x => x.Usuario_Cancelamento, "id_usuario_cancelamento").LazyLoad();
            this.References(x => x.Nota_Fiscal_Entrada, "id_nota_fiscal_entrada").LazyLoad();
            this.References(x => x.Operacao_Pdv_Referenciada, "id_operacao_pdv_referenciada").LazyLoad();
            this.References(x => x.Usuario_Vendedor, "id_usuario_vendedor").LazyLoad();

            // Inverse means the child side writes id_devolucao_venda, so each item must reference
            // this return itself or the link is not stored.
            this.HasMany(x => x.ItensDevolucao).KeyColumns.Add("id_devolucao_venda").Cascade.AllDeleteOrphan().Inverse();
            this.HasMany(x => x.LancamentosDevolucao).KeyColumns.Add("id_devolucao_venda").Cascade.AllDeleteOrphan().Inverse();
        }
    }
}
