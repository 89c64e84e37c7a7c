/*
 * Maps PDV_Recebimento_Operacao_Pdv to the recebimento_operacao_pdv table through
 * FluentNHibernate. Each row stores amounts, a due date and text copied from a receivable
 * document. It links back to a PDV operation through id_operacao and to a document through
 * id_documento_receber. The Id_Lancamento_ columns hold raw ids with no mapped entity.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Financeiro;
using Lansazo.Dominio.Entidades.PDV;
using Lansazo.Util;


namespace Lansazo.Dominio.Mapeamento.PDV
{
    public class PDV_Recebimento_Operacao_PdvMap : ClassMap<PDV_Recebimento_Operacao_Pdv>
    {
        public PDV_Recebimento_Operacao_PdvMap()
        {
            Table("recebimento_operacao_pdv");
            // Native key generation leaves the id to the database, so it is known only after
            // insert.
            Id(x => x.Id_Recebimento_Operacao_Pdv)
                .Column("id_recebimento_operacao_pdv")
                .GeneratedBy.Native();
            Map(x => x.Data_Vencimento)
                .Column("data_vencimento")
                .Not.Nullable();            
            // All money columns here use precision 12 with scale 2, ten digits before the point
            // and two after. They are Not.Nullable, so zero rather than null must be stored when
            // an amount does not apply.
            Map(x => x.Valor_Original)
                .Column("valor_original")
                .Precision(12).Scale(2)
                .Not.Nullable();
            Map(x => x.Valor_Multa)
                .Column("valor_multa")
                .Precision(12).Scale(2)
                .Not.Nullable();
            Map(x => x.Valor_Juros)
                .Column("valor_juros")
                .Precision(12).Scale(2)
                .Not.Nullable();
            Map(x => x.Valor_Total)
                .Column("valor_total")
                .Precision(12).Scale(2)
                .Not.Nullable();
            Map(x => x.Valor_Pagar)
                .Column("valor_pagar")
                .Precision(12).Scale(2)
                .Not.Nullable();
            Map(x => x.Selecionado)
                .Column("selecionado")
                .Not.Nullable();
            Map(x => x.Id_Lancamento_Documento_Receber_Quitacao)
                .Column("id_lancamento_documento_receber_quitacao");
            Map(x => x.Id_Lancamento_Documento_Receber_Acrescimo)
                .Column("id_lancamento_documento_receber_acrescimo");
            // Numero_Documento_Receber and Nome_Tipo_Documento_Financeiro live in this row's own
            // columns. They are not read through Documento_Receber, and both must be present on
            // save.
            Map(x => x.Numero_Documento_Receber)
                .Column("numero_documento_receber")
                .Length(TamanhoCampo<PDV_Recebimento_Operacao_Pdv>
                           .Do(x => x.Numero_Documento_Receber))
                .Not.Nullable();
            Map(x => x.Nome_Tipo_Documento_Financeiro)
                .Column("nome_tipo_documento_financeiro")
                .Length(TamanhoCampo<PDV_Recebimento_Operacao_Pdv>
                           .Do(x => x.Nome_Tipo_Documento_Financeiro))
                .Not.Nullable();
            Map(x => x.Valor_Desconto)
                .Column("valor_desconto")
                .Precision(12).Scale(2)
                .Not.Nullable();
            Map(x => x.Id_Lancamento_Documento_Receber_Desconto)
                .Column("id_lancamento_documento_receber_desconto");

            // Operacao uses id_operacao, the same key column name as the operation's items.
            // Neither reference is Not.Nullable in this mapping.
            References(x => x.Operacao).Column("id_operacao");
            References(x => x.Documento_Receber).Column("id_documento_receber");            
        }
    }
}
