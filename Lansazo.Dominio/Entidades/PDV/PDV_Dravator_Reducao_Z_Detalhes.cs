/*
 * Holds one partial-totalizer value of a Reducao Z, carrying the device serial, Crz and totalizer
 * code. It links to its PDV_Dravator_Reducao_Z only by repeating Numero_Fabricacao_Ecf and Crz.
 */
using System;
using static Lansazo.Dominio.Entidades.Enumerados;

namespace Lansazo.Dominio.Entidades.PDV
{
    public class PDV_Dravator_Reducao_Z_Detalhes : Lansazo.Framework.Util.IEntidade
    {
        public virtual string Numero_Fabricacao_Ecf { get; set; }
        public virtual short Crz { get; set; }
        public virtual string Codigo_Totalizador_Parcial { get; set; }
        public virtual decimal Valor { get; set; }
        public virtual string Hash_Md5 { get; set; }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // Hashes only Codigo_Totalizador_Parcial and Crz, so rows with the same code and Crz
            // from different devices share a hash code. A null code throws NullReferenceException
            // here.
            return this.Codigo_Totalizador_Parcial.GetHashCode() ^ this.Crz.GetHashCode();
        }
    }
}
