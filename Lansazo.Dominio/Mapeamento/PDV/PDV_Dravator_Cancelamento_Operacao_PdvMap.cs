/*
 * Maps the PDV_Dravator_Cancelamento_Operacao_Pdv entity onto table
 * dravator_cancelamento_operacao_pdv for NHibernate. FluentNHibernate reads the calls in the
 * constructor when the session factory is configured.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.PDV;

namespace Lansazo.Dominio.Mapeamento.PDV
{
    public class PDV_Dravator_Cancelamento_Operacao_PdvMap : ClassMap<PDV_Dravator_Cancelamento_Operacao_Pdv>
    {
        public PDV_Dravator_Cancelamento_Operacao_PdvMap()
        {
            Table("dravator_cancelamento_operacao_pdv");
            // GeneratedBy.Native leaves key generation to the database's own identity or sequence
            // mechanism, so the property stays unset until NHibernate inserts the row.
            Id(x => x.Id_Cancelamento_Operacao_Pdv).Column("id_cancelamento_operacao_pdv").GeneratedBy.Native();
            Map(x => x.Id_Usuario).Column("id_usuario").Not.Nullable();
            Map(x => x.Id_Ponto_Venda).Column("id_ponto_venda").Not.Nullable();
            Map(x => x.Id_Ecf).Column("id_ecf").Not.Nullable();
            Map(x => x.Data_Movimento).Column("data_movimento").Not.Nullable();
            Map(x => x.Sequencia).Column("sequencia").Not.Nullable();
            Map(x => x.Situacao_Replicacao).Column("situacao_replicacao").Not.Nullable();
            Map(x => x.Situacao_Processamento).Column("situacao_processamento").Not.Nullable();
            Map(x => x.Id_Usuario_Cancelamento).Column("id_usuario_cancelamento").Not.Nullable();
            // Length(60) only sizes the column in generated schema; NHibernate does not shorten
            // longer text, so a longer value is sent to the database as is.
            Map(x => x.Motivo_Cancelamento).Column("motivo_cancelamento").Length(60).Not.Nullable();
            Map(x => x.Situacao_Replicacao_Multiloja).Column("situacao_replicacao_multiloja").Not.Nullable();
        }
    }
}
