/*
 * Maps FIS_Modelo_Documento_Fiscal to table modelo_documento_fiscal; every mapped column is
 * required and the database generates the key.
 */
using ERP.API.Dominio.Entidades.Fiscal;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Fiscal
{
    public class FIS_Modelo_Documento_FiscalMap : ClassMap<FIS_Modelo_Documento_Fiscal>
    {
        public FIS_Modelo_Documento_FiscalMap()
        {
            Table("modelo_documento_fiscal");

            Id(x => x.Id_Modelo_Documento_Fiscal, "id_modelo_documento_fiscal").GeneratedBy.Native();
            // The Length values size the string columns in generated schema: the code holds at
            // most 2 characters, sigla 4 and nome 60.
            Map(x => x.Codigo_Modelo_Documento_Fiscal).Column("codigo_modelo_documento_fiscal").Length(2).Not.Nullable();
            Map(x => x.Nome).Column("nome").Length(60).Not.Nullable();
            Map(x => x.Sigla).Column("sigla").Length(4).Not.Nullable();
            Map(x => x.Possui_Itens).Column("possui_itens").Not.Nullable();
            Map(x => x.Permite_Emissao).Column("permite_emissao").Not.Nullable();
        }
    }
}
