/*
 * Maps period totals to valor_apuracao_sped_periodo. Each row is keyed by a database-generated id,
 * with Ano and Mes as plain nullable columns and no branch reference.
 */
using Lansazo.Dominio.Entidades.Fiscal;
using FluentNHibernate.Mapping;

namespace Lansazo.Dominio.Mapeamento.Fiscal
{
	public class FIS_Valor_Apuracao_Sped_PeriodoMap : ClassMap<FIS_Valor_Apuracao_Sped_Periodo>
	{
		public FIS_Valor_Apuracao_Sped_PeriodoMap()
		{
			this.Table("valor_apuracao_sped_periodo");

			this.Id(x => x.Id_Valor_Apuracao_Sped_Periodo)
				.Column("id_valor_apuracao_sped_periodo")
				.GeneratedBy.Native();
			this.Map(x => x.Ano)
				.Column("ano");
			this.Map(x => x.Mes)
				.Column("mes");
			// Precision 10 with scale 2 allows values up to 99999999.99 in each of the three
			// balances.
			this.Map(x => x.Valor_Saldo_Credor_Transportar_Icms)
				.Column("valor_saldo_credor_transportar_icms")
				.Precision(10)
				.Scale(2);
			this.Map(x => x.Valor_Saldo_Credor_Transportar_Ipi)
				.Column("valor_saldo_credor_transportar_ipi")
				.Precision(10)
				.Scale(2);
			this.Map(x => x.Valor_Outros_Creditos_Ipi)
				.Column("valor_outros_creditos_ipi")
				.Precision(10)
				.Scale(2);
		}
	}
}
