/*
 * Holds a Simples Nacional operation situation code and name under a short id. Unlike the other
 * situation classes, it builds no combined label.
 */
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Fiscal
{
    public class FIS_Situacao_Tributaria_Simples_Nacional : IEntidade
    {
        public virtual short Id_Situacao_Tributaria_Simples_Nacional { get; set; }

        public virtual string Codigo_Situacao_Operacao_Simples_Nacional { get; set; }

        public virtual string Nome { get; set; }
    }
}
