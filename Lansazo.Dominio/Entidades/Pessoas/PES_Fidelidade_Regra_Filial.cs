/*
 * Links a branch to a loyalty rule; these rows make up the rule's FiliaisRegra collection.
 */
using FluentNHibernate.Mapping;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Pessoas
{
    public class PES_Fidelidade_Regra_Filial : IEntidade
    {
        public virtual int Id_Fidelidade_Regra_Filial { get; set; }
        public virtual PES_Fidelidade_Regra Regra_Fidelidade { get; set; }
        public virtual PES_Filial Filial { get; set; }
    }
}
