/*
 * A named grouping within a form model, placed at a row and column, with occurrence, block count
 * and block spacing values. Its hash code comes from the model id combined with Id_Agrupamento.
 */
using System;

using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Geral
{
    public class GER_Modelo_Formulario_Agrupamento : IEntidade
    {
        public virtual GER_Modelo_Formulario Modelo_Formulario { get; set; }

        public virtual short Id_Agrupamento { get; set; }

        public virtual string Nome { get; set; }

        public virtual short Linha { get; set; }

        public virtual short Coluna { get; set; }

        public virtual short Ocorrencias { get; set; }

        public virtual bool Controlador_Paginas { get; set; }

        public virtual short Numero_Blocos { get; set; }

        public virtual short Distancia_Blocos { get; set; }

        #region Admin Ajax

        /// <summary>
        /// Defers to object.Equals, so two instances match only when they are the same reference,
        /// even if their ids agree.
        /// </summary>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        /// <summary>
        /// XORs the two id hashes. Equal ids, such as model 5 with group 5, cancel to 0, and
        /// swapped pairs such as (1,2) and (2,1) get the same hash. A null Modelo_Formulario throws
        /// NullReferenceException. Changing either id while the object sits in a hashed collection
        /// makes it unfindable there.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Modelo_Formulario.Id_Modelo_Formulario.GetHashCode() ^ this.Id_Agrupamento.GetHashCode();
        }        
         
        #endregion
    }
}
