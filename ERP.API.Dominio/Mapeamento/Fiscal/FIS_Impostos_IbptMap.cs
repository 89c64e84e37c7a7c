/*
 * Maps FIS_Impostos_Ibpt to impostos_ibpt, whose column names keep the mixed case of the property
 * names. Each row has a code, two rate columns and a version string.
 */
using ERP.API.Dominio.Entidades.Fiscal;
using FluentNHibernate;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Fiscal
{
    public class FIS_Impostos_IbptMap : ClassMap<FIS_Impostos_Ibpt>
    {
        public FIS_Impostos_IbptMap()
        {
            Table("impostos_ibpt");

            Id(x => x.Id).Column("Id").GeneratedBy.Native();
            Map(x => x.Codigo).Column("Codigo");
            Map(x => x.Ex).Column("Ex");
            Map(x => x.Tabela).Column("Tabela");
            // Precision 19 with scale 2 keeps each rate to two decimal places.
            Map(x => x.AliqNac).Column("AliqNac").Precision(19).Scale(2);
            Map(x => x.AliqImp).Column("AliqImp").Precision(19).Scale(2);
            Map(x => x.NumVersao).Column("NumVersao").Length(255);
        }
    }
}
