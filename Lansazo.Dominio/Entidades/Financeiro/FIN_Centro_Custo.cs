/*
 * Models a cost centre that can point to a parent of the same type, forming a tree; the key is a
 * string, and order, type and an inactive flag are stored without any checks.
 */
using System;
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.Sistema;

namespace Lansazo.Dominio.Entidades.Financeiro
{
    /// <summary>
    /// Entidade: FIN_Centro_Custo
    /// </summary>
    public class FIN_Centro_Custo : IEntidade
    {
        #region Propriedades

        public virtual String Id_Centro_Custo { get; set; }
        public virtual String Nome { get; set; }
        public virtual FIN_Centro_Custo Centro_Custo_Pai { get; set; }
        public virtual Int16 Sequencia { get; set; }
        public virtual Int16 Tipo_Centro { get; set; }
        public virtual Boolean Inativo { get; set; }

	    #endregion
    }
}
