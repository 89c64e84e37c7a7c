/*
 * Named entity potential with two flags, Verifica_Limite_Credito and Verifica_Vencidos, for
 * credit-limit and overdue checks.
 */
using FluentNHibernate.Mapping;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Pessoas
{
    public class PES_Potencial_Entidade : IEntidade
    {
        public virtual short Id_Potencial { get; set; }
        public virtual string Nome { get; set; }
        public virtual bool Verifica_Limite_Credito { get; set; }
        public virtual bool Verifica_Vencidos { get; set; }
    }
}
