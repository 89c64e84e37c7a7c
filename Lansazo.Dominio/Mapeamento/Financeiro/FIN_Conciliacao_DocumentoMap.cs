/*
 * Maps a reconciliation link to conciliacao_documento, pairing a fitid value with a receivable
 * document, a payable document, or both, through two optional foreign keys.
 */
namespace Lansazo.Dominio.Mapeamento.Financeiro
{
    using Lansazo.Dominio.Entidades.Financeiro;

    using FluentNHibernate.Mapping;

    public class FIN_Conciliacao_DocumentoMap : ClassMap<FIN_Conciliacao_Documento>
    {
        public FIN_Conciliacao_DocumentoMap()
        {
            Table("conciliacao_documento");
            Id(x => x.Id_Conciliacao_Documento, "id_conciliacao_documento").GeneratedBy.Native();
            Map(x => x.FitId, "fitid");
            References(x => x.Documento_Receber, "id_documento_receber");
            References(x => x.Documento_Pagar, "id_documento_pagar");
        }
    }
}
