/*
 * Maps a stock document to table documento_estoque and owns its items through a lazily loaded
 * collection. CME, branch, location and related documents are kept as plain ids, while the
 * generating and reversing users are entity references. Generation data, reversal flag, history,
 * observation, operation and multistore replication state are required.
 */
using System;
using Lansazo.Dominio.Entidades.Logistica;
using Lansazo.Dominio.Entidades.Sistema;

namespace Lansazo.Dominio.Mapeamento.Logistica
{
    public class LGT_Documento_EstoqueMap : FluentNHibernate.Mapping.ClassMap<LGT_Documento_Estoque>
    {
        public LGT_Documento_EstoqueMap()
        {
            Table("documento_estoque");
            Id(x => x.Id_Documento_Estoque, "id_documento_estoque").GeneratedBy.Native();

            // These ids are plain columns, not references, so loading a document does not pull in
            // the CME, branch or location entities.
            Map(x => x.Id_Cme, "id_cme").Not.Nullable();
            Map(x => x.Id_Filial, "id_filial").Not.Nullable();
            Map(x => x.Id_Local_Estoque, "id_local_estoque").Not.Nullable();
            Map(x => x.Data_Hora_Geracao, "data_hora_geracao").Not.Nullable();
            Map(x => x.Estornado, "estornado").Not.Nullable();
            Map(x => x.Data_Hora_Estorno, "data_hora_estorno");
            Map(x => x.Historico, "historico").Length(100).Not.Nullable();
            Map(x => x.Observacao, "observacao").Length(256).Not.Nullable();
            Map(x => x.Operacao, "operacao").Not.Nullable();
            // Links to the reversal and counterpart documents point into this same table by raw
            // id. They are left null when no such document exists.
            Map(x => x.Id_Documento_Estoque_Estorno, "id_documento_estoque_estorno");
            Map(x => x.Id_Documento_Estoque_Contrapartida, "id_documento_estoque_contrapartida");
            Map(x => x.Motivo_Estorno, "motivo_estorno").Length(40);
            Map(x => x.Situacao_Replicacao_Multiloja, "situacao_replicacao_multiloja").Not.Nullable();
            Map(x => x.Id_Local_Estoque_Contrapartida, "id_local_estoque_contrapartida");

            References(x => x.Usuario_Estorno, "id_usuario_estorno");
            References(x => x.Usuario_Geracao, "id_usuario_geracao").Not.Nullable();

            // Items are fetched only when the collection is first accessed. Inverse means each
            // item writes the foreign key, so it must reference its document. Removing an item
            // from the collection deletes it.
            HasMany(x => x.ItensDocumentoEstoque).KeyColumn("id_documento_estoque")
                .Cascade.AllDeleteOrphan()
                .Inverse()
                .LazyLoad();
        }
    }
}
