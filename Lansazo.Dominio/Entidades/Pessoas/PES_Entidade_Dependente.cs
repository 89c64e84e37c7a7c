/*
 * Links two entities as principal and dependent, both of the same PES_Entidade type.
 */
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Pessoas
{
    public class PES_Entidade_Dependente : IEntidade
    {
        public virtual int Id_Entidade_Dependente { get; set; }
        public virtual PES_Entidade Entidade_Principal { get; set; }
        public virtual PES_Entidade Entidade_Dependente { get; set; }
    }
}
