/*
 * A named counter: a string Rotulo paired with an int Valor, which starts at 0 on a new instance.
 */
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Geral
{
    public class GER_Sequencia : IEntidade
    {
        public virtual string Rotulo { get; set; }

        public virtual int Valor { get; set; }
    }
}
