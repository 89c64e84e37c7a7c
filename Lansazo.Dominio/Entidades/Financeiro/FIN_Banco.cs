/*
 * Describes a bank record: a short numeric key, a bank code and name kept as text, and a link to a
 * person entity, all as overridable auto-properties with no logic.
 */
using System;
using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Dominio.Entidades.Sistema;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Financeiro
{
    /// <summary>
    /// Entidade: FIN_Banco
    /// </summary>
    public class FIN_Banco : IEntidade
    {
        #region Propriedades

        public virtual Int16 Id_Banco { get; set; }
        public virtual String Codigo_Banco { get; set; }
        public virtual String Nome { get; set; }
        public virtual PES_Entidade Entidade { get; set; }

	    #endregion
    }
}
