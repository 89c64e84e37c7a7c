/*
 * A discount reason with a decimal percentage and Ativo and Padrao flags. Nothing here keeps
 * Padrao set on a single row only.
 */
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Geral
{
    public class GER_Motivo_Desconto : IEntidade
    {
        public virtual short Id_Motivo_Desconto { get; set; }

        public virtual string Nome { get; set; }

        public virtual decimal Percentual_Desconto { get; set; }

        public virtual bool Ativo { get; set; }

        public virtual bool Padrao { get; set; }

        
    }
}
