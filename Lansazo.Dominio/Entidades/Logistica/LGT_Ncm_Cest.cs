/*
 * Pairs a CEST code with an NCM code and a description, keyed by an integer Id rather than by
 * either code.
 */
using System;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Logistica
{
    public class LGT_Ncm_Cest : IEntidade
    {
        public virtual Int32 Id { get; set; }
        public virtual string CEST { get; set; }
        public virtual string ncm { get; set; }
        public virtual string descricao { get; set; }
    }
}
