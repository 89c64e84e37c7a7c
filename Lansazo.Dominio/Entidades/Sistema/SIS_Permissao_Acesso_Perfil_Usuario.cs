/*
 * Links a user profile id to a permission key, with an optional value id for that permission.
 */
using System;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Sistema
{
    public class SIS_Permissao_Acesso_Perfil_Usuario : IEntidade
    {
        public virtual short Id_Perfil_Usuario { get; set; }
        public virtual string Id_Permissao_Acesso { get; set; }
        public virtual Nullable<short> Id_Valor_Permissao_Acesso { get; set; }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // XOR of both keys; Id_Permissao_Acesso must be set, because calling GetHashCode on a
            // null string reference throws.
            return Id_Perfil_Usuario.GetHashCode() ^ Id_Permissao_Acesso.GetHashCode();
        }
    }
}
