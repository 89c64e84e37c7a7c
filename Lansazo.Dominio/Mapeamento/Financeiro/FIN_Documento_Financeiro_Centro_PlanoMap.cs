/*
 * Maps the split of a receivable or payable document across a cost centre and a chart-of-accounts
 * entry, holding an amount and a percentage; all four links are optional foreign keys.
 */
namespace Lansazo.Dominio.Mapeamento.Financeiro
{
    using Lansazo.Dominio.Entidades.Financeiro;

    using FluentNHibernate.Mapping;

    public class FIN_Documento_Financeiro_Centro_PlanoMap : ClassMap<FIN_Documento_Financeiro_Centro_Plano>
    {
        public FIN_Documento_Financeiro_Centro_PlanoMap()
        {
            Table("documento_financeiro_centro_plano");
            Id(x => x.Id_Documento_Financeiro_Centro_Plano, "id_documento_financeiro_centro_plano").GeneratedBy.Native();
            Map(x => x.Valor, "valor").Precision(15).Scale(2);
            // Precision 7 with scale 4 leaves three integer digits, so 100.0000 fits but 1000 does
            // not.
            Map(x => x.Percentual, "percentual").Precision(7).Scale(4);
            References(x => x.Documento_Receber, "id_documento_receber");
            References(x => x.Documento_Pagar, "id_documento_pagar");
            References(x => x.Centro_Custo, "id_centro_custo");
            References(x => x.Plano_De_Contas, "id_plano_conta");
        }
    }
}
