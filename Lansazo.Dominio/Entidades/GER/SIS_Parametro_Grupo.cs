/*
 * A parameter group with a string id and a string parent id for nesting. It offers two identical
 * formatted views of its id and description.
 */
using System;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.GER
{
    public class SIS_Parametro_Grupo : IEntidade
    {
        public virtual string Id_Parametro_Grupo { get; set; }

        public virtual string Id_Parametro_Grupo_Pai { get; set; }

        public virtual string Descricao { get; set; }

        #region Propriedades não persistentes

        /// <summary>
        /// Get-only, with no stored value; it builds the same text as ToString. For example, Id
        /// "01" with Descricao "Vendas" gives "01 - Vendas", and two null parts give " - ".
        /// </summary>
        public virtual string Descricao_Detalhada
        {
            get { return String.Format("{0} - {1}", this.Id_Parametro_Grupo, this.Descricao); }
        }

        #endregion

        public override string ToString()
        {
            return String.Format("{0} - {1}", this.Id_Parametro_Grupo, this.Descricao);
        }
    }
}
