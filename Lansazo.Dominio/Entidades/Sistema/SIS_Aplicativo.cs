/*
 * Holds an application with a short id, a name and an active flag.
 */
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Sistema
{
    public class SIS_Aplicativo : IEntidade
    {
        public virtual short Id_Aplicativo { get; set; }
        public virtual string Nome { get; set; }
        public virtual bool Ativo { get; set; }
    }
}
