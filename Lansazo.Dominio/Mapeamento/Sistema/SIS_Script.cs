/*
 * Maps sis_script rows, each recording a required script name and date under an id the caller
 * assigns.
 */
using Lansazo.Dominio.Entidades.Sistema;
using FluentNHibernate.Mapping;
namespace Lansazo.Dominio.Mapeamento.Sistema
{
    public class SIS_ScriptMap : ClassMap<SIS_Script>
    {
        public SIS_ScriptMap()
        {
            Table("sis_script");
            // Assigned means NHibernate never generates this id, so it must be set before saving.
            Id(x => x.Id, "id").GeneratedBy.Assigned();
            Map(x => x.Nome_script, "nome_script").Length(300).Not.Nullable();
            Map(x => x.Data, "data").Not.Nullable();
        }
    
    }
}
