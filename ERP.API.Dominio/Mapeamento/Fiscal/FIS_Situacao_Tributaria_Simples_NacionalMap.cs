/*
 * Maps the Simples Nacional tax-situation table, with a three-character operation code and a name
 * of up to 120 characters.
 */
using ERP.API.Dominio.Entidades.Fiscal;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Fiscal
{
    public class FIS_Situacao_Tributaria_Simples_NacionalMap : ClassMap<FIS_Situacao_Tributaria_Simples_Nacional>
    {
        public FIS_Situacao_Tributaria_Simples_NacionalMap()
        {
            Table("situacao_tributaria_simples_nacional");

            // Unlike the other tax-situation maps, this key uses Increment: NHibernate reads the
            // table's highest id and hands out the next values in memory, so a maximum of 5 gives
            // 6, then 7.
            Id(x => x.Id_Situacao_Tributaria_Simples_Nacional, "id_situacao_tributaria_simples_nacional").GeneratedBy.Increment();

            Map(x => x.Codigo_Situacao_Operacao_Simples_Nacional, "codigo_situacao_operacao_simples_nacional").Length(3).Not.Nullable();
            Map(x => x.Nome, "nome").Length(120).Not.Nullable();
        }
    }
}
