/*
 * A named holiday linked to a PES_Filial. Data is a full DateTime, so any time-of-day part is
 * stored with it.
 */
using System;

using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Geral
{
    public class GER_Feriado : IEntidade
    {
        public virtual short Id_Feriado { get; set; }

        public virtual DateTime Data { get; set; }

        public virtual string Nome { get; set; }

        public virtual PES_Filial Filial { get; set; }

    }
}
