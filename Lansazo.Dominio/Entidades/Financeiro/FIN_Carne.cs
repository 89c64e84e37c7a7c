/*
 * Records a carnê header: an integer key, the person entity it belongs to, the system user linked
 * to it and its creation date and time; the class only stores these values.
 */
using System;
using Lansazo.Dominio.Entidades.Sistema;
using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Financeiro
{
    /// <summary>
    /// Entidade: FIN_Carne
    /// </summary>
    public class FIN_Carne : IEntidade
    {
        #region Propriedades

        public virtual Int32 Id_Carne { get; set; }
        public virtual PES_Entidade Entidade { get; set; }
        public virtual SIS_Usuario Usuario { get; set; }
        public virtual DateTime Data_Criacao { get; set; }

	    #endregion
    }
}
