/*
 * Country entity with an Int16 key, a name and a string Id_Ibge code.
 */
using System;

namespace ERP.API.Dominio
{
    /// <summary>
    /// Pais
    /// </summary>
    public class PES_Pais : IEntidade
    {
        #region Propriedades

        public virtual Int16 Id_Pais { get; set; }

        public virtual String Nome { get; set; }

        public virtual String Id_Ibge { get; set; }

        #endregion
    }
}
