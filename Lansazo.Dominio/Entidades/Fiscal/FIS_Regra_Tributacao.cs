/*
 * Names a tax rule by a short id. The branch, product and state rule records reference it.
 */
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Fiscal
{
    public class FIS_Regra_Tributacao : IEntidade
    {
        public virtual short Id_Regra_Tributacao { get; set; }

        public virtual string Nome { get; set; }

        /// <summary>
        /// Returns Nome when it is non-empty; otherwise it returns the base ToString result.
        /// </summary>
        public override string ToString()
        {
            if (!string.IsNullOrEmpty(Nome))
            {
                return Nome;
            }

            return base.ToString();
        }
    }
}
