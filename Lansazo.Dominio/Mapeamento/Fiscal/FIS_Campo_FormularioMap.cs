/*
 * Maps form-field definitions to table campo_formulario, and every column is declared not-null, so
 * a field must carry a name, form type, translation name, data type, length and decimals.
 */
namespace Lansazo.Dominio.Mapeamento.Fiscal
{
    using FluentNHibernate.Mapping;

    using Lansazo.Dominio.Entidades.Fiscal;

    public class FIS_Campo_FormularioMap : ClassMap<FIS_Campo_Formulario>
    {
        public FIS_Campo_FormularioMap()
        {
            Table("campo_formulario");
            // NHibernate's increment generator reads the table's current maximum id and counts up
            // in memory, so it is only reliable when one process inserts rows.
            Id(x => x.Id_Campo_Formulario, "id_campo_formulario").GeneratedBy.Increment();

            Map(x => x.Nome, "nome").Length(40).Not.Nullable();
            Map(x => x.Tipo_Formulario, "tipo_formulario").Not.Nullable();
            Map(x => x.Nome_Campo_Traducao, "nome_campo_traducao").Length(40).Not.Nullable();
            Map(x => x.Tipo_Dados, "tipo_dados").Not.Nullable();
            Map(x => x.Comprimento, "comprimento").Not.Nullable();
            Map(x => x.Decimais, "decimais").Not.Nullable();
        }
    }
}
