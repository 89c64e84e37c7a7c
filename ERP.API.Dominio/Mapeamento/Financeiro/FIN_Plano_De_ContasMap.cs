/*
 * Maps the chart of accounts to plano_de_contas. Each account may reference a parent through
 * id_conta_pai and carries a description, an accounting classification, notes, a posting flag, a
 * debit type, a sequence and an income statement type.
 */
namespace ERP.API.Dominio.Mapeamento.Financeiro
{
    using System;
    using FluentNHibernate.Mapping;
    using ERP.API.Dominio.Entidades.Financeiro;

    public class FIN_Plano_De_ContasMap : ClassMap<FIN_Plano_De_Contas>
    {
        public FIN_Plano_De_ContasMap()
        {
            Table("plano_de_contas");

            Id(x => x.Id_Conta).Column("id_conta").GeneratedBy.Native();
            Map(x => x.Descricao).Column("descricao").Length(150);
            Map(x => x.Classificacao_Contabil).Column("classificacao_contabil").Length(50);
            // Int32.MaxValue asks for the largest string length instead of a bounded size.
            Map(x => x.Observacao).Column("observacao").Length(Int32.MaxValue);
            Map(x => x.Aceita_Lancamento).Column("aceita_lancamento");
            Map(x => x.Tipo_Debito).Column("tipo_debito");
            Map(x => x.Sequencia).Column("sequencia");
            Map(x => x.Tipo_Conta_Dre).Column("tipo_conta_dre");
            // Inativa is required, and Default("False") writes that literal as the column default
            // in generated schema.
            Map(x => x.Inativa).Column("inativa").Not.Nullable().Default("False");

            References(x => x.Conta_Pai).Column("id_conta_pai");

        }
    }
}
