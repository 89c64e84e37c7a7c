/*
 * Maps the Cofins situation lookup to situacao_tributaria_cofins. Its id is assigned, so the
 * caller sets it before saving, and each row has a required code of up to 3 characters and a
 * required name of up to 120.
 */
using Lansazo.Dominio.Entidades.Fiscal;
using FluentNHibernate.Mapping;

namespace Lansazo.Dominio.Mapeamento.Fiscal
{
	public class FIS_Situacao_Tributaria_CofinsMap : ClassMap<FIS_Situacao_Tributaria_Cofins>
	{
		public FIS_Situacao_Tributaria_CofinsMap()
		{
			this.Table("situacao_tributaria_cofins");
			this.Id(x => x.Id_Situacao_Tributaria_Cofins)
				.Column("id_situacao_tributaria_cofins")
				.GeneratedBy.Assigned();
			this.Map(x => x.Codigo_Situacao_Tributaria_Cofins)
				.Column("codigo_situacao_tributaria_cofins")
				.Length(3)
				.Not.Nullable();
			this.Map(x => x.Nome)
				.Column("nome")
				.Length(120)
				.Not.Nullable();
		}
	}
}
