/*
 * Maps the receipt of a receivable document within an operation to table operacao_recebimento,
 * with fine, interest, discount and total amounts.
 */
using ERP.API.Dominio.Entidades.Operacao;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Operacao
{
    public class OPR_Operacao_RecebimentoMap : ClassMap<OPR_Operacao_Recebimento>
    {
        public OPR_Operacao_RecebimentoMap()
        {
            Table("operacao_recebimento");
            Id(x => x.Id_Operacao_Recebimento, "id_operacao_recebimento").GeneratedBy.Native();
            // Both references are optional in this mapping, unlike the required operation link in
            // the other operation maps.
            References(ac => ac.Operacao, "id_operacao");
            References(ac => ac.Documento_Receber, "id_documento_receber");
            Map(x => x.Valor_Multa, "valor_multa").Precision(15).Scale(2);
            Map(x => x.Valor_Juros, "valor_juros").Precision(15).Scale(2);
            Map(x => x.Valor_Desconto, "valor_desconto").Precision(15).Scale(2);
            // The total is stored as given.
            Map(x => x.Valor_Total, "valor_total").Precision(15).Scale(2);
        }
    }
}
