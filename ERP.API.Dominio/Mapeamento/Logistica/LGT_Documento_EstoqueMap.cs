/*
 * Maps stock documents to documento_estoque, holding generation and reversal data, a required CME,
 * stock location and generating user, an optional reversing user, and an item collection owned by
 * the document. Reversal and counterpart documents are kept as plain ids instead of references.
 */
namespace ERP.API.Dominio.Mapeamento.Logistica
{
    using ERP.API.Dominio.Entidades.Logistica;
    using FluentNHibernate.Mapping;

    public class LGT_Documento_EstoqueMap : ClassMap<LGT_Documento_Estoque>
    {
        public LGT_Documento_EstoqueMap()
        {
            this.Table("documento_estoque");
            this.Id(x => x.Id_Documento_Estoque, "id_documento_estoque").GeneratedBy.Native();

            this.Map(x => x.Data_Hora_Geracao, "data_hora_geracao").Not.Nullable();
            this.Map(x => x.Estornado, "estornado").Not.Nullable();
            this.Map(x => x.Data_Hora_Estorno, "data_hora_estorno");
            this.Map(x => x.Historico, "historico").Not.Nullable().Length(40);
            this.Map(x => x.Observacao, "observacao").Not.Nullable().Length(256);
            this.Map(x => x.Operacao, "operacao").Not.Nullable();
            // Raw nullable ids: these linked documents are not navigable and must be loaded by id.
            this.Map(x => x.Id_Documento_Estoque_Estorno, "id_documento_estoque_estorno");
            this.Map(x => x.Id_Documento_Estoque_Contrapartida, "id_documento_estoque_contrapartida");
            this.Map(x => x.Motivo_Estorno, "motivo_estorno").Length(40);
            this.Map(x => x.Situacao_Replicacao_Multiloja, "situacao_replicacao_multiloja").Not.Nullable();
            this.Map(x => x.Id_Local_Estoque_Contrapartida, "id_local_estoque_contrapartida");

            this.References(x => x.Cme, "id_cme").Not.Nullable();
            // The location reference spans two columns, id_filial then id_local_estoque, and this
            // order must match the location's composite key.
            this.References(x => x.Local_Estoque)
                .Columns("id_filial", "id_local_estoque")
                .Not.Nullable();

            this.References(x => x.Usuario_Estorno, "id_usuario_estorno").LazyLoad();
            this.References(x => x.Usuario_Geracao, "id_usuario_geracao").Not.Nullable();

            // Items load on first access; each item's own reference writes the key, and items
            // dropped from the collection are deleted.
            this.HasMany(x => x.ItensDocumentoEstoque)
                .KeyColumn("id_documento_estoque")
                .Cascade.AllDeleteOrphan()
                .Inverse()
                .LazyLoad();
        }
    }
}
