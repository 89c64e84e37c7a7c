/*
 * Links a tax rule to a branch. The record has no id of its own, and its hash combines the two
 * referenced ids.
 */
using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Fiscal
{
    public class FIS_Regra_Tributacao_Filial : IEntidade
    {
        public virtual FIS_Regra_Tributacao Regra_Tributacao { get; set; }

        public virtual PES_Filial Filial { get; set; }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        /// <summary>
        /// XORs the branch id hash with the rule id hash. Both Filial and Regra_Tributacao must be
        /// set, since each is dereferenced here.
        /// </summary>
        public override int GetHashCode()
        {
            return Filial.Id_Filial.GetHashCode() ^ Regra_Tributacao.Id_Regra_Tributacao.GetHashCode();
        }
    }
}
