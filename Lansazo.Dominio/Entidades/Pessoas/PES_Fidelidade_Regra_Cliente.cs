/*
 * Links a customer entity to a loyalty rule, with a flag recording whether the points e-mail for
 * that pairing was already sent.
 */
using System;
using FluentNHibernate.Mapping;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Pessoas
{
    public class PES_Fidelidade_Regra_Cliente : IEntidade
    {
        public virtual int Id_Fidelidade_Regra_Cliente { get; set; }
        public virtual PES_Fidelidade_Regra Regra_Fidelidade { get; set; }
        public virtual PES_Entidade Entidade { get; set; }
        public virtual Boolean Email_Pontos_Enviado { get; set; }
    }
}
