/*
 * Defines one value band of a loyalty rule, from Valor_Inicial to Valor_Final, with the
 * Valor_Por_Ponto used inside it.
 */
using FluentNHibernate.Mapping;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Pessoas
{
    public class PES_Fidelidade_Pontuacao : IEntidade
    {
        public virtual int Id_Fidelidade_Pontuacao { get; set; }
        public virtual PES_Fidelidade_Regra Regra_Fidelidade { get; set; }
        public virtual decimal Valor_Inicial { get; set; }
        public virtual decimal Valor_Final { get; set; }
        public virtual decimal Valor_Por_Ponto { get; set; }
    }
}
