/*
 * NCM table row keyed by the code string itself, with its name.
 */
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Logistica
{
    public class LGT_Ncm : IEntidade
    {
        public virtual string Id_Ncm { get; set; }
        public virtual string Nome { get; set; }
    }
}
