/*
 * Maps document series to serie_documento_fiscal with a native id, holding a required CNPJ, series
 * code, sequence, NSU and complementary text, plus an optional form model and an inactive flag.
 */
using ERP.API.Dominio.Entidades.Fiscal;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Fiscal
{
    public class FIS_Serie_Documento_FiscalMap : ClassMap<FIS_Serie_Documento_Fiscal>
    {
        public FIS_Serie_Documento_FiscalMap()
        {
            Table("serie_documento_fiscal");

            Id(x => x.Id_Serie_Documento_Fiscal, "id_serie_documento_fiscal").GeneratedBy.Native();

            Map(x => x.Cnpj, "cnpj").Length(14).Not.Nullable();
            // The model is mapped as a plain id value here, while the invoice map references the
            // model entity.
            Map(x => x.Id_Modelo_Documento_Fiscal, "id_modelo_documento_fiscal").Not.Nullable();
            Map(x => x.Codigo_Serie_Documento_Fiscal, "codigo_serie_documento_fiscal").Length(3).Not.Nullable();
            Map(x => x.Sequencia, "sequencia").Not.Nullable();
            Map(x => x.Nsu, "nsu").Not.Nullable();
            Map(x => x.Id_Modelo_Formulario, "id_modelo_formulario");
            Map(x => x.Informacao_Complementar, "informacao_complementar").Length(512).Not.Nullable();
            Map(x => x.Inativo, "inativo");
        }
    }
}
