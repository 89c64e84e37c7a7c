/*
 * Maps FIS_Configuracao_Filial_Uf_Ie_St to table configuracao_filial_uf_ie_st. The id comes from
 * the database's native generator, Filial is a many-to-one through id_filial, and Ie_St is capped
 * at 20 characters.
 */
using Lansazo.Dominio.Entidades.Fiscal;
using FluentNHibernate.Mapping;

namespace Lansazo.Dominio.Mapeamento.Fiscal
{
	public class FIS_Configuracao_Filial_Uf_Ie_StMap : ClassMap<FIS_Configuracao_Filial_Uf_Ie_St>
	{
		public FIS_Configuracao_Filial_Uf_Ie_StMap()
		{
			this.Table("configuracao_filial_uf_ie_st");

			this.Id(x => x.Id_Configuracao_Filial_Uf_Ie_St)
				.Column("id_configuracao_filial_uf_ie_st")
				.GeneratedBy.Native();
			this.References(x => x.Filial)
				.Column("id_filial");
			this.Map(x => x.Cod_Uf_IBGE)
				.Column("cod_uf_ibge");
			this.Map(x => x.Ie_St)
				.Column("ie_st")
				.Length(20);
		}
	}
}
