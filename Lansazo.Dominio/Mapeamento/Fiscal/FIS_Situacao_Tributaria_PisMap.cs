/*
 * Maps the Pis situation lookup to situacao_tributaria_pis. The id is assigned by the caller, not
 * by the database, and the required code and name are limited to 3 and 120 characters.
 */
using Lansazo.Dominio.Entidades.Fiscal;
using FluentNHibernate.Mapping;

namespace Lansazo.Dominio.Mapeamento.Fiscal
{
	public class FIS_Situacao_Tributaria_PisMap : ClassMap<FIS_Situacao_Tributaria_Pis>
	{
		public FIS_Situacao_Tributaria_PisMap()
		{
			this.Table("situacao_tributaria_pis");
			this.Id(x => x.Id_Situacao_Tributaria_Pis)
				.Column("id_situacao_tributaria_pis")
				.GeneratedBy.Assigned();
			this.Map(x => x.Codigo_Situacao_Tributaria_Pis)
				.Column("codigo_situacao_tributaria_pis")
				.Length(3)
				.Not.Nullable();
			this.Map(x => x.Nome)
				.Column("nome")
				.Length(120)
				.Not.Nullable();
		}
	}
}
