/*
 * Maps grupo_comissao_entidade, a link table keyed only by entity and commission group, so each
 * pair can be stored once.
 */
using Lansazo.Dominio.Entidades.Comercial;
using FluentNHibernate.Mapping;

namespace Lansazo.Dominio.Mapeamento.Comercial 
{
    public class COM_Grupo_Comissao_EntidadeMap : ClassMap<COM_Grupo_Comissao_Entidade>
    {
        public COM_Grupo_Comissao_EntidadeMap()
        {
            Table("grupo_comissao_entidade");
            CompositeId().KeyReference(x => x.Entidade, new string[] { "id_entidade" })
                         .KeyReference(x => x.Grupo_Comissao, new string[] { "id_grupo_comissao" });
        }
    }
}
