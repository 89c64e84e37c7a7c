/*
 * Maps PDV_Dravator_Recebimento_Operacao_Pdv to the dravator_recebimento_operacao_pdv table, keyed
 * by a database-generated id. Each row links an operation id to a receivable document id, along
 * with its due date, amounts and selection flag.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.PDV;

namespace Lansazo.Dominio.Mapeamento.PDV
{
    public class PDV_Dravator_Recebimento_Operacao_PdvMap : ClassMap<PDV_Dravator_Recebimento_Operacao_Pdv>
    {
        public PDV_Dravator_Recebimento_Operacao_PdvMap()
        {
            Table("dravator_recebimento_operacao_pdv");
            Id(x => x.Id_Recebimento_Operacao_Pdv, "id_recebimento_operacao_pdv").GeneratedBy.Native();            
            // Id_Operacao is a plain column rather than a reference, so the operation is not
            // loaded with this entity and the link is kept by value only.
            Map(x => x.Id_Operacao, "id_operacao").Not.Nullable();
            Map(x => x.Id_Documento_Receber, "id_documento_receber").Not.Nullable();            
            Map(x => x.Data_Vencimento, "data_vencimento").Not.Nullable();
            Map(x => x.Valor_Original, "valor_original").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Valor_Multa, "valor_multa").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Valor_Juros, "valor_juros").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Valor_Total, "valor_total").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Selecionado, "selecionado").Not.Nullable();
            // The three Id_Lancamento columns are the only nullable ones here, so a row may be
            // stored without any of them, while every amount column is required.
            Map(x => x.Id_Lancamento_Documento_Receber_Quitacao, "id_lancamento_documento_receber_quitacao");
            Map(x => x.Id_Lancamento_Documento_Receber_Acrescimo, "id_lancamento_documento_receber_acrescimo");
            Map(x => x.Numero_Documento_Receber, "numero_documento_receber").Length(30).Not.Nullable();
            Map(x => x.Nome_Tipo_Documento_Financeiro, "nome_tipo_documento_financeiro").Length(30).Not.Nullable();
            Map(x => x.Valor_Desconto, "valor_desconto").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Id_Lancamento_Documento_Receber_Desconto, "id_lancamento_documento_receber_desconto");
        }
    }
}
