/*
 * Maps the ICMS tax-situation lookup table, with a required two-character code and a name of up to
 * 60 characters.
 */
using ERP.API.Dominio.Entidades.Fiscal;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Fiscal
{
    public class FIS_Situacao_Tributaria_IcmsMap : ClassMap<FIS_Situacao_Tributaria_Icms>
    {
        public FIS_Situacao_Tributaria_IcmsMap()
        {
            Table("situacao_tributaria_icms");

            // Assigned keys are not generated by NHibernate, so code that saves a row must set
            // Id_Situacao_Tributaria_Icms first.
            Id(x => x.Id_Situacao_Tributaria_Icms, "id_situacao_tributaria_icms").GeneratedBy.Assigned();

            Map(x => x.Codigo_Situacao_Tributaria, "codigo_situacao_tributaria").Length(2).Not.Nullable();
            Map(x => x.Nome, "nome").Length(60).Not.Nullable();
        }
    }
}
