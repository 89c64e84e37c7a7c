/*
 * Maps the individual installments of a plan to parcelamento_parcelas. Each row holds the number
 * of days until the installment is due and its surcharge percentage.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Comercial;

namespace Lansazo.Dominio.Mapeamento.Comercial
{
    public class COM_Parcelamento_ParcelasMap : ClassMap<COM_Parcelamento_Parcelas>
    {
        public COM_Parcelamento_ParcelasMap()
        {
            Table("parcelamento_parcelas");

            Id(x => x.Id_Parcelamento_Parcelas, "id_parcelamento_parcelas").GeneratedBy.Native();

            Map(x => x.Dias_Parcela, "dias_parcela");
            // Precision 7 with scale 4 gives up to 999.9999 percent.
            Map(x => x.Percentual_Acrescimo, "percentual_acrescimo").Precision(7).Scale(4);

            // This reference writes the id_parcelamento column that the plan's inverse collection
            // reads. Setting it is what attaches the installment to its plan.
            References(x => x.Parcelamento, "id_parcelamento");
        }
    }
}
