/*
 * Maps which installment plans a branch offers to parcelamento_filial. Padrao is a required flag
 * on each link.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Comercial;
using Lansazo.Dominio.Entidades.Pessoas;

namespace Lansazo.Dominio.Mapeamento.Comercial
{
    public class COM_Parcelamento_FilialMap : ClassMap<COM_Parcelamento_Filial>
    {
        public COM_Parcelamento_FilialMap()
        {
            Table("parcelamento_filial");
            Id(x => x.Id_Parcelamento_Filial, "id_parcelamento_filial").GeneratedBy.Native();

            Map(x => x.Padrao, "padrao").Not.Nullable();

            // Both references have no Not.Nullable, so the mapping allows a link with no plan or
            // no branch.
            References(x => x.Parcelamento, "id_parcelamento");
            References(x => x.Filial, "id_filial");
        }
    }
}
