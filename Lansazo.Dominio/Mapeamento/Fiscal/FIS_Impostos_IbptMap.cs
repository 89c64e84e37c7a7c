/*
 * Maps the FIS_Impostos_Ibpt entity to the impostos_ibpt table through FluentNHibernate, with a
 * database-generated key and six plain columns.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Fiscal;

namespace Lansazo.Dominio.Mapeamento.Fiscal
{
    public class FIS_Impostos_IbptMap : ClassMap<FIS_Impostos_Ibpt>
    {
        #region FIS_Impostos_Ibpt()
        public FIS_Impostos_IbptMap()
        {
            Table("impostos_ibpt");

			// Native lets NHibernate choose identity or sequence generation from the configured
			// database dialect.
			Id(x => x.Id, "Id").GeneratedBy.Native();

			Map(x => x.Codigo, "Codigo");
			Map(x => x.Ex, "Ex");
			Map(x => x.Tabela, "Tabela");
			// Precision 19 with scale 2 keeps two digits after the decimal point, such as 12.34.
			Map(x => x.AliqNac, "AliqNac").Precision(19).Scale(2);
			Map(x => x.AliqImp, "AliqImp").Precision(19).Scale(2);
			Map(x => x.NumVersao, "NumVersao").Length(255);
        }
        #endregion
    }
}
