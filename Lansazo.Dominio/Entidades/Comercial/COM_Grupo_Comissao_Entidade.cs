/*
 * Assigns a PES_Entidade to a COM_Grupo_Comissao with no id of its own. The hash XORs the two ids,
 * so both references must be set before hashing, while Equals keeps reference equality.
 */
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.Pessoas;

namespace Lansazo.Dominio.Entidades.Comercial
{
    public class COM_Grupo_Comissao_Entidade : IEntidade
    {
        public virtual COM_Grupo_Comissao Grupo_Comissao { get; set; }
        public virtual PES_Entidade Entidade { get; set; }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return Grupo_Comissao.Id_Grupo_Comissao.GetHashCode() ^ Entidade.Id_Entidade.GetHashCode();
        }
    }
}
