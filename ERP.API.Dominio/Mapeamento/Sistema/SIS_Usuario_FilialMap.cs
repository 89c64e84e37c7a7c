/*
 * Maps the user-to-branch link table usuario_filial with no surrogate key: the pair (id_usuario,
 * id_filial) is the identity.
 */
using FluentNHibernate.Mapping;
using ERP.API.Dominio.Entidades.Sistema;

namespace ERP.API.Dominio.Mapeamento.Sistema
{
    public class SIS_Usuario_FilialMap : ClassMap<SIS_Usuario_Filial>
    {
        public SIS_Usuario_FilialMap()
        {
            Table("usuario_filial");

            // Nothing generates these values, so both ids must be set before saving, and
            // NHibernate needs Equals and GetHashCode over both.
            CompositeId()
                .KeyProperty(x => x.Id_Usuario, "id_usuario")
                .KeyProperty(x => x.Id_Filial, "id_filial");
        }
    }
}
