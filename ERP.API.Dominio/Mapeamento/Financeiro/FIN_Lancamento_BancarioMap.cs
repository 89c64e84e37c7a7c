/*
 * Maps a bank account entry to lancamento_bancario: an amount, a reference date, a posting
 * timestamp and a required description, tied to a bank account and a generating branch. Optional
 * links point to the posting user, an entry being reversed, receivable and payable document
 * entries, and a payment operation, so one table records movements that come from several sources.
 */
namespace ERP.API.Dominio.Mapeamento.Financeiro
{
    using System;
    using FluentNHibernate.Mapping;
    using ERP.API.Dominio.Entidades.Financeiro;

    public class FIN_Lancamento_BancarioMap : ClassMap<FIN_Lancamento_Bancario>
    {
        public FIN_Lancamento_BancarioMap()
        {
            Table("lancamento_bancario");

            Id(x => x.Id_Lancamento_Bancario).Column("id_lancamento_bancario").GeneratedBy.Native();

            // Operacao is persisted through the custom type Enumerados.OperacaoLancamentoBancario
            // and may be null, unlike the Operacao column in the document entry maps.
            Map(x => x.Operacao).Column("operacao").CustomType<Enumerados.OperacaoLancamentoBancario>().Nullable();
            Map(x => x.Valor).Column("valor").Not.Nullable();
            Map(x => x.Data_Referencia).Column("data_referencia").Not.Nullable();
            Map(x => x.Data_Hora_Lancamento).Column("data_hora_lancamento").Not.Nullable();
            // Historico allows 100 characters, more than the 40 allowed in the document entry
            // maps.
            Map(x => x.Historico).Column("historico").Length(100).Not.Nullable();

            References(x => x.Conta_Bancaria).Column("id_conta_bancaria");
            References(x => x.Usuario_Lancamento).Column("id_usuario_lancamento").Nullable();
            References(x => x.Lancamento_Referencia_Estorno).Column("id_lancamento_referencia_estorno").Nullable();
            References(x => x.Lancamento_Documento_Receber).Column("id_lancamento_documento_receber").Nullable();
            References(x => x.Lancamento_Documento_Pagar).Column("id_lancamento_documento_pagar").Nullable();
            References(x => x.Operacao_Pagamento).Column("id_operacao_pagamento").Nullable();
            References(x => x.Filial_Geracao).Column("id_filial_geracao").Not.Nullable();

        }
    }
}
