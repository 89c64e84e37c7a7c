/*
 * Holds an ICMS tax situation code and name under a short id, and builds a "code - name" label
 * from them.
 */
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Fiscal
{
    public class FIS_Situacao_Tributaria_Icms : IEntidade
    {
        public virtual short Id_Situacao_Tributaria_Icms { get; set; }

        public virtual string Codigo_Situacao_Tributaria { get; set; }

        public virtual string Nome { get; set; }

        /// <summary>
        /// Before joining, replaces a null or empty code or name with string.Empty on the entity
        /// itself. For example, Nome null and code "00" returns "00 - " and leaves Nome set to "".
        /// </summary>
        public virtual string Codigo_Nome_Situacao
        {
            get
            {
                if (string.IsNullOrEmpty(Codigo_Situacao_Tributaria))
                {
                    Codigo_Situacao_Tributaria = string.Empty;
                }

                if (string.IsNullOrEmpty(Nome))
                {
                    Nome = string.Empty;
                }

                return Codigo_Situacao_Tributaria + " - " + Nome;
            }
        }
    }
}
