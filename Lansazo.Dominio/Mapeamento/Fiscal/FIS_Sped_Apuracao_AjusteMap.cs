/*
 * Maps an adjustment entry for a filial in a given year and month to sped_apuracao_ajuste. Filial,
 * Ano, Mes and Codigo_Ajuste are required, while Descricao_Ajuste and Valor_Ajuste may be left
 * null.
 */
using Lansazo.Dominio.Entidades.Fiscal;
using FluentNHibernate.Mapping;

namespace Lansazo.Dominio.Mapeamento.Fiscal
{
	public class FIS_Sped_Apuracao_AjusteMap : ClassMap<FIS_Sped_Apuracao_Ajuste>
	{
		public FIS_Sped_Apuracao_AjusteMap()
		{
			this.Table("sped_apuracao_ajuste");

			this.Id(x => x.Id_Sped_Apuracao_Ajuste)
				.Column("id_sped_apuracao_ajuste")
				.GeneratedBy.Native();
			this.References(x => x.Filial)
				.Column("id_filial")
				.Not.Nullable();
			this.Map(x => x.Ano)
				.Column("ano")
				.Not.Nullable();
			this.Map(x => x.Mes)
				.Column("mes")
				.Not.Nullable();
            this.Map(x => x.Codigo_Ajuste)
                .Column("codigo_ajuste")
				.Not.Nullable();
            this.Map(x => x.Descricao_Ajuste)
                .Column("descricao_ajuste");
            this.Map(x => x.Valor_Ajuste)
                .Column("valor_ajuste");
		}
	}
}
