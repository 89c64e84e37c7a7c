/*
 * Describes an item owned by a customer entity, with a name, a status code, identification text
 * and an optional warranty period.
 */
using System;
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.Pessoas;

namespace Lansazo.Dominio.Entidades.OrdemServico
{
    public class ORS_Objeto : IEntidade
    {
        public virtual int Id_Objeto { get; set; }
        public virtual String Nome { get; set; }
        public virtual Int16 Situacao { get; set; }
        public virtual String Identificacao { get; set; }
        public virtual PES_Entidade Entidade_Proprietario { get; set; }
        public virtual DateTime? Data_Inicial_Garantia { get; set; }
        public virtual DateTime? Data_Final_Garantia { get; set; }

        /// <summary>
        /// Returns Nome when it has at least one character. A null or empty Nome falls back to
        /// object.ToString, which yields the full type name.
        /// </summary>
        public override string ToString()
        {
            if (!String.IsNullOrEmpty(Nome))
            {
                return Nome;
            }
            
            return base.ToString();
        }
    }
}
