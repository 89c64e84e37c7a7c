/*
 * Maps the Simples Nacional situation lookup to situacao_tributaria_simples_nacional. Its id uses
 * the increment generator, where NHibernate reads the highest stored id and adds one itself, and
 * each row has a required code of up to 3 characters and a name of up to 120.
 */
using Lansazo.Dominio.Entidades.Fiscal;
using FluentNHibernate.Mapping;

namespace Lansazo.Dominio.Mapeamento.Fiscal
{
	public class FIS_Situacao_Tributaria_Simples_NacionalMap : ClassMap<FIS_Situacao_Tributaria_Simples_Nacional>
	{
		public FIS_Situacao_Tributaria_Simples_NacionalMap()
		{
			this.Table("situacao_tributaria_simples_nacional");
			this.Id(x => x.Id_Situacao_Tributaria_Simples_Nacional)
				.Column("id_situacao_tributaria_simples_nacional")
				.GeneratedBy.Increment();
			this.Map(x => x.Codigo_Situacao_Operacao_Simples_Nacional)
				.Column("codigo_situacao_operacao_simples_nacional")
				.Length(3)
				.Not.Nullable();
			this.Map(x => x.Nome)
				.Column("nome")
				.Length(120)
				.Not.Nullable();
		}
	}
}
