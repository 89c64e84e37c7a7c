/*
 * Maps the link between a user profile and an access permission, storing the permission value
 * granted to that profile.
 */
using FluentNHibernate.Mapping;
using ERP.API.Dominio.Entidades.Sistema;

namespace ERP.API.Dominio.Mapeamento.Sistema
{
    /// <summary>
    /// Define a classe de mapeamento do banco de dados do SIS_Permissao_Acesso_Perfil_Usuario
    /// </summary>
    public class SIS_Permissao_Acesso_Perfil_UsuarioMap : ClassMap<SIS_Permissao_Acesso_Perfil_Usuario>
    {
        public SIS_Permissao_Acesso_Perfil_UsuarioMap()
        {
            Table("permissao_acesso_perfil_usuario");
            // The key is the pair of ids, so each profile has at most one row per permission; both
            // ids are plain values, not references to entities.
            CompositeId()
                .KeyProperty(x => x.Id_Perfil_Usuario, "id_perfil_usuario")
                .KeyProperty(x => x.Id_Permissao_Acesso, "id_permissao_acesso");

            Map(x => x.Id_Valor_Permissao_Acesso, "id_valor_permissao_acesso");
        }
    }

}
