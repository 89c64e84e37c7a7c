/*
 * Maps the Icms situation lookup to situacao_tributaria_icms. The id is assigned by the caller,
 * not by the database, and the required code and name are limited to 2 and 60 characters.
 */
using Lansazo.Dominio.Entidades.Fiscal;
using FluentNHibernate.Mapping;

namespace Lansazo.Dominio.Mapeamento.Fiscal
{
	public class FIS_Situacao_Tributaria_IcmsMap : ClassMap<FIS_Situacao_Tributaria_Icms>
	{
		public FIS_Situacao_Tributaria_IcmsMap()
		{
			this.Table("situacao_tributaria_icms");
			this.Id(x => x.Id_Situacao_Tributaria_Icms)
				.Column("id_situacao_tributaria_icms")
				.GeneratedBy.Assigned();
			this.Map(x => x.Codigo_Situacao_Tributaria)
				.Column("codigo_situacao_tributaria")
				.Length(2)
				.Not.Nullable();
			this.Map(x => x.Nome)
				.Column("nome")
				.Length(60)
				.Not.Nullable();
		}
	}
}
