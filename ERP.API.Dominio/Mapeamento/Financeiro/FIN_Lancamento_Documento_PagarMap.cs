/*
 * Maps a payable document entry to lancamento_documento_pagar. Each row belongs to one payable
 * document and records when it was posted, its operation, amount and description, and it requires
 * a financial entry type and the posting user. The payment time, import id and reversed-entry link
 * are optional.
 */
namespace ERP.API.Dominio.Mapeamento.Financeiro
{
    using System;
    using FluentNHibernate.Mapping;
    using ERP.API.Dominio.Entidades.Financeiro;

    public class FIN_Lancamento_Documento_PagarMap : ClassMap<FIN_Lancamento_Documento_Pagar>
    {
        public FIN_Lancamento_Documento_PagarMap()
        {

            Table("lancamento_documento_pagar");

            Id(x => x.Id_Lancamento_Documento_Pagar).Column("id_lancamento_documento_pagar").GeneratedBy.Native();

            Map(x => x.Data_Hora_Lancamento).Column("data_hora_lancamento").Not.Nullable();
            Map(x => x.Operacao).Column("operacao").Not.Nullable();
            // The column is decimal(12,2), so a value such as 1234.567 cannot be stored exactly,
            // because only two decimal places are kept.
            Map(x => x.Valor).Column("valor").Precision(12).Scale(2).Not.Nullable();
            // Historico is required and capped at 40 characters.
            Map(x => x.Historico).Column("historico").Length(40).Not.Nullable();
            Map(x => x.Id_Importacao).Column("id_importacao").Length(100);
            Map(x => x.Data_Hora_Pagamento).Column("data_hora_pagamento");

            References(x => x.Tipo_Lancamento_Financeiro).Column("id_tipo_lancamento_financeiro").Not.Nullable();
            References(x => x.Documento_Pagar).Column("id_documento_pagar").Not.Nullable();
            References(x => x.Usuario_Lancamento).Column("id_usuario_lancamento").Not.Nullable();
            References(x => x.Lancamento_Referencia_Estorno).Column("id_lancamento_referencia_estorno");
        }
    }
}
