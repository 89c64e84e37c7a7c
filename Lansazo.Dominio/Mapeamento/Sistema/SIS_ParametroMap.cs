/*
 * Maps SIS_Parametro onto the parametro table, keyed by chave. Each parameter must belong to a
 * parameter group.
 */
using Lansazo.Dominio.Entidades.GER;
using FluentNHibernate.Mapping;

namespace Lansazo.Dominio.Mapeamento.Sistema
{
    public class SIS_ParametroMap : ClassMap<SIS_Parametro>
    {
        public SIS_ParametroMap()
        {
            Table("parametro");
            // Assigned means the caller must set Chave before saving, because NHibernate generates
            // no value for it.
            Id(x => x.Chave, "chave").GeneratedBy.Assigned();
            References(x => x.Parametro_Grupo, "id_parametro_grupo").Not.Nullable();
            Map(x => x.Descricao, "descricao").Length(255);
            Map(x => x.Valor, "valor");
        }
    }
}
