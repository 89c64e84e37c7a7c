/*
 * Maps a fiscal document series to table serie_documento_fiscal. A series is identified by a
 * database-generated id and is described by a 14-character Cnpj, a model id, a 3-character series
 * code and the counters Sequencia and Nsu, all declared not-null.
 */
using Lansazo.Dominio.Entidades.Fiscal;
using FluentNHibernate.Mapping;

namespace Lansazo.Dominio.Mapeamento.Fiscal
{
    
	public class FIS_Serie_Documento_FiscalMap : ClassMap<FIS_Serie_Documento_Fiscal>
	{
		public FIS_Serie_Documento_FiscalMap()
		{
			this.Table("serie_documento_fiscal");

			this.Id(x => x.Id_Serie_Documento_Fiscal)
				.Column("id_serie_documento_fiscal")
				.GeneratedBy.Native();
			this.Map(x => x.Cnpj)
				.Column("cnpj")
				.Length(14)
				.Not.Nullable();
			// Id_Modelo_Documento_Fiscal and Id_Modelo_Formulario are plain value columns rather
			// than references, so no related entity is loaded with the series; only the first of
			// the two is required.
			this.Map(x => x.Id_Modelo_Documento_Fiscal)
				.Column("id_modelo_documento_fiscal")
				.Not.Nullable();
			this.Map(x => x.Codigo_Serie_Documento_Fiscal)
				.Column("codigo_serie_documento_fiscal")
				.Length(3)
				.Not.Nullable();
			this.Map(x => x.Sequencia)
				.Column("sequencia")
				.Not.Nullable();
			this.Map(x => x.Nsu)
				.Column("nsu")
				.Not.Nullable();
			this.Map(x => x.Id_Modelo_Formulario)
				.Column("id_modelo_formulario");
			this.Map(x => x.Informacao_Complementar)
				.Column("informacao_complementar")
				.Length(512)
				.Not.Nullable();
			this.Map(x => x.Inativo)
				.Column("inativo");
			this.Map(x => x.Imprimir_Parcelamento)
				.Column("imprimir_parcelamento");
			this.Map(x => x.Emissao_Contingencia)
				.Column("emissao_contingencia");
			this.Map(x => x.Justificativa_Contingencia)
				.Column("justificativa_contingencia");
			this.Map(x => x.Incluir_Info_Adicional_Padrao)
				.Column("incluir_info_adicional_padrao");
		}
	}
}
