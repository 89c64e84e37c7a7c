/*
 * Maps a financial document type to tipo_documento_financeiro: its name, inactive flag,
 * credit-title type and whether receipt at the point of sale is allowed. Each document type names
 * the financial entry types it uses for opening, settlement, surcharge and discount.
 */
namespace ERP.API.Dominio.Mapeamento.Financeiro
{
    using System;
    using FluentNHibernate.Mapping;
    using ERP.API.Dominio.Entidades.Financeiro;

    public class FIN_Tipo_Documento_FinanceiroMap : ClassMap<FIN_Tipo_Documento_Financeiro>
    {
        public FIN_Tipo_Documento_FinanceiroMap()
        {

            Table("tipo_documento_financeiro");

            Id(x => x.Id_Tipo_Documento_Financeiro).Column("id_tipo_documento_financeiro").GeneratedBy.Native();

            Map(x => x.Nome).Column("nome").Length(30).Not.Nullable();
            Map(x => x.Inativo).Column("inativo").Not.Nullable();
            Map(x => x.Tipo_Titulo_Credito).Column("tipo_titulo_credito").Not.Nullable();
            Map(x => x.Permite_Recebimento_Pdv).Column("permite_recebimento_pdv").Not.Nullable();

            // All four references are Not.Nullable, so the mapping requires the opening,
            // settlement, surcharge and discount entry types to be set for every document type
            // row.
            References(x => x.Tipo_Lancamento_Financeiro_Abertura).Column("id_tipo_lancamento_financeiro_abertura").Not.Nullable();
            References(x => x.Tipo_Lancamento_Financeiro_Quitacao).Column("id_tipo_lancamento_financeiro_quitacao").Not.Nullable();
            References(x => x.Tipo_Lancamento_Financeiro_Acrescimo).Column("id_tipo_lancamento_financeiro_acrescimo").Not.Nullable();
            References(x => x.Tipo_Lancamento_Financeiro_Desconto).Column("id_tipo_lancamento_financeiro_desconto").Not.Nullable();
        }
    }
}
