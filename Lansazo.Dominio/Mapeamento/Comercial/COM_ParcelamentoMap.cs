/*
 * Maps installment plans to the parcelamento table. It stores the plan's description, status,
 * grace period, down-payment percentage, calculation type and minimum amounts. Each plan owns its
 * list of installments, which are mapped separately.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Comercial;

namespace Lansazo.Dominio.Mapeamento.Comercial
{
    public class COM_ParcelamentoMap : ClassMap<COM_Parcelamento>
    {
        public COM_ParcelamentoMap()
        {
            Table("parcelamento");

            Id(x => x.Id_Parcelamento, "id_parcelamento").GeneratedBy.Native();

            Map(x => x.Descricao, "descricao").Length(200);
            Map(x => x.Inativo, "inativo");
            Map(x => x.Prazo_Tolerancia_Inicio, "prazo_tolerancia_inicio");
            // Precision 7 with scale 4 allows up to 999.9999, so a 33.3333 percent entry fits
            // exactly.
            Map(x => x.Percentual_Entrada, "percentual_entrada").Precision(7).Scale(4);
            Map(x => x.Tipo_Calculo, "tipo_calculo");
            Map(x => x.Valor_Min_Juros, "valor_minimo_juros").Precision(15).Scale(2).Not.Nullable();
            Map(x => x.Valor_Min_Parcelamento, "valor_minimo_parcelamento").Precision(15).Scale(2).Not.Nullable();

            // Inverse means each installment's own Parcelamento reference writes id_parcelamento,
            // so that reference must be set before saving. AllDeleteOrphan saves and deletes
            // installments along with the plan, and deletes any installment removed from the
            // collection.
            HasMany(x => x.ParcelasParcelamento).KeyColumn("id_parcelamento").Inverse().Cascade.AllDeleteOrphan();
        }
    }
}
