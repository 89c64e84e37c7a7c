/*
 * Maps SIS_Parametro_Grupo onto the parametro_grupo table with an application-assigned id. The
 * parent group id is a plain column, so no join to the parent group is made.
 */
using Lansazo.Dominio.Entidades.GER;
using FluentNHibernate.Mapping;

namespace Lansazo.Dominio.Mapeamento.Sistema
{
    public class SIS_Parametro_GrupoMap : ClassMap<SIS_Parametro_Grupo>
    {
        public SIS_Parametro_GrupoMap()
        {
            Table("parametro_grupo");
            Id(x => x.Id_Parametro_Grupo, "id_parametro_grupo").GeneratedBy.Assigned();
            Map(x => x.Id_Parametro_Grupo_Pai, "id_parametro_grupo_pai").Length(60);
            Map(x => x.Descricao, "descricao").Length(255);
        }
    }
}
