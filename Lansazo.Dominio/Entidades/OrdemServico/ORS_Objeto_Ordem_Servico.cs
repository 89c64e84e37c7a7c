/*
 * Links one service order to one object and records the reported defect, the diagnosis and the
 * warranty dates for that pairing. Identity is the pair of ids, not the instance, so two links to
 * the same order and object compare equal.
 */
using System;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.OrdemServico
{
    public class ORS_Objeto_Ordem_Servico : IEntidade
    {
        public virtual ORS_Ordem_Servico Ordem_Servico { get; set; }
        public virtual ORS_Objeto Objeto { get; set; }
        public virtual String Defeito_Relatado { get; set; }
        public virtual String Diagnostico { get; set; }
        public virtual DateTime? Data_Inicial_Garantia { get; set; }
        public virtual DateTime? Data_Final_Garantia { get; set; }

        /// <summary>
        /// Ordem_Servico and Objeto must be set on both instances, or reading their ids throws.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as ORS_Objeto_Ordem_Servico;
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;
            return object.Equals(this.Ordem_Servico.Id_Ordem_Servico, other.Ordem_Servico.Id_Ordem_Servico)
                && object.Equals(this.Objeto.Id_Objeto, other.Objeto.Id_Objeto);
        }

        public override int GetHashCode()
        {
            // XORs the two ids, so order 5 with object 3 gives 5 ^ 3 = 6, and equal pairs always
            // hash alike.
            return this.Ordem_Servico.Id_Ordem_Servico.GetHashCode() ^ this.Objeto.Id_Objeto.GetHashCode();
        }
    }
}
