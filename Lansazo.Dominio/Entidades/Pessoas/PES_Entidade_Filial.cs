/*
 * Links an entity to a branch, one entity and branch pair per instance.
 */
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Pessoas
{
    public class PES_Entidade_Filial : IEntidade
    {
        public virtual int Id_Entidade_Filial { get; set; }
        public virtual PES_Entidade Entidade { get; set; }
        public virtual PES_Filial Filial { get; set; }
    }
}
