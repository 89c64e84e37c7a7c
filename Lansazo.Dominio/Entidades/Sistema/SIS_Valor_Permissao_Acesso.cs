/*
 * Names one value a permission can take: a short id, the string key of its permission, and a Nome.
 */
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Sistema
{
    public class SIS_Valor_Permissao_Acesso : IEntidade
    {
        public virtual short Id_Valor_Permissao_Acesso { get; set; }
        public virtual string Id_Permissao_Acesso { get; set; }
        public virtual string Nome { get; set; }
    }
}
