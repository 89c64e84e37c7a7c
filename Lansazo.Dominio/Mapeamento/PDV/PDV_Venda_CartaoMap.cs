/*
 * Maps PDV_Venda_Cartao to table venda_cartao. Each row holds a document, a due date, an
 * installment number and amounts, plus optional links to Operadora_Cartao, Operacao_Pdv and
 * Filial.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.PDV;

namespace Lansazo.Dominio.Mapeamento.PDV
{
    public class PDV_Venda_CartaoMap : ClassMap<PDV_Venda_Cartao>
    {
        public PDV_Venda_CartaoMap()
        {
            Table("venda_cartao");
            Id(x => x.Id_Venda_Cartao, "id_venda_cartao").GeneratedBy.Native();

            Map(x => x.Documento, "documento").Length(100);
            Map(x => x.Ecf, "ecf").Length(200);
            Map(x => x.Data_Vencimento, "data_vencimento");
            Map(x => x.Numero_Parcela, "numero_parcela");
            // Precision 10 with scale 2 caps the installment and total values at 99999999.99 (for
            // example 1250.50).
            Map(x => x.Valor_Parcela, "valor_parcela").Precision(10).Scale(2);
            Map(x => x.Valor_Total, "valor_total").Precision(10).Scale(2);
            // Situacao_Replicacao is the only column here declared NOT NULL, so it must be set
            // before insert.
            Map(x => x.Situacao_Replicacao, "situacao_replicacao").Not.Nullable();
            Map(x => x.Data_Venda, "data_venda");

            References(x => x.Operadora_Cartao, "id_operadora_cartao");
            References(x => x.Operacao_Pdv, "id_operacao_pdv");
            References(x => x.Filial, "id_filial");
        }
    }
}
