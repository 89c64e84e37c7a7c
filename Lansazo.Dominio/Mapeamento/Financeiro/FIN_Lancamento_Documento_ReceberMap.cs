/*
 * Maps FIN_Lancamento_Documento_Receber onto the lancamento_documento_receber table with
 * FluentNHibernate, giving each posting its columns, amount precision and links. This mapping is
 * the owning side of the LancamentosDocReceber collection in FIN_Documento_ReceberMap. Because
 * that collection is inverse, the document foreign key is written only from here.
 */
using System;
using Lansazo.Dominio.Entidades.Financeiro;

namespace Lansazo.Dominio.Mapeamento.Financeiro
{
    public class FIN_Lancamento_Documento_ReceberMap : FluentNHibernate.Mapping.ClassMap<FIN_Lancamento_Documento_Receber>
    {
        public FIN_Lancamento_Documento_ReceberMap()
        {
            Table("lancamento_documento_receber");
            Id(x => x.Id_Lancamento_Documento_Receber).Column("id_lancamento_documento_receber").GeneratedBy.Native();
            Map(x => x.Data_Hora_Lancamento).Column("data_hora_lancamento").Not.Nullable();
            Map(x => x.Data_Hora_Recebimento).Column("data_hora_recebimento");
            Map(x => x.Operacao).Column("operacao").Not.Nullable();
            // The amount uses the same 12,2 decimal shape as the document's Valor and Saldo
            // columns.
            Map(x => x.Valor).Column("valor").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Historico).Column("historico").Length(40).Not.Nullable();
            Map(x => x.Codigo_Importacao).Column("codigo_importacao").Length(200);

            References(x => x.Tipo_Lancamento_Financeiro).Column("id_tipo_lancamento_financeiro").Not.Nullable();
            // Not.Nullable here means a posting cannot exist without its document, which fits the
            // parent's delete-orphan cascade.
            References(x => x.Documento_Receber).Column("id_documento_receber").Not.Nullable();
            References(x => x.Usuario_Lancamento).Column("id_usuario_lancamento").Not.Nullable();
            References(x => x.Lancamento_Referencia_Estorno).Column("id_lancamento_referencia_estorno");
            // The finalizer and card-operator links are optional, and the finalizer property
            // writes to the shorter column id_finalizador.
            References(x => x.Finalizador_Pdv).Column("id_finalizador");
            References(x => x.Operadora_Cartao).Column("id_operadora_cartao");
        }
    }
}
