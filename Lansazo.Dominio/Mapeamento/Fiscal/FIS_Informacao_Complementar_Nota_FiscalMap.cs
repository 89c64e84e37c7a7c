using System;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Fiscal;

namespace Lansazo.Dominio.Mapeamento.Fiscal
{
	/// <summary>
	/// Mapeamento de uma informação complementar da Nota Fiscal.
	/// </summary>
    public class FIS_Informacao_Complementar_Nota_FiscalMap : ClassMap<FIS_Informacao_Complementar_Nota_Fiscal>
    {
		/// <summary>
		/// Construtor do FIS_Informacao_Complementar_Nota_FiscalMap.
		/// </summary>
        public FIS_Informacao_Complementar_Nota_FiscalMap()
        {
			Table("informacao_complementar_nota_fiscal");

			Id(x => x.Id_Informacao_Complementar, "id_informacao_complementar").GeneratedBy.Native();

			// Texts longer than 5000 characters do not fit the column.
			Map(x => x.Texto, "texto").Length(5000).Not.Nullable();

			// Every complementary text must belong to a note; saving one without Nota_Fiscal
			// breaks the not-null mapping.
			References(x => x.Nota_Fiscal, "id_nota_fiscal").Not.Nullable();
        }
    }
}
