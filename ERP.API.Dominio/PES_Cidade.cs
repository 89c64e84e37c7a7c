/*
 * City entity with an Int32 key, a name, its owning PES_Uf and a string Id_Ibge code.
 */
using System;

namespace ERP.API.Dominio
{
    /// <summary>
    /// Cidade
    /// </summary>
    public class PES_Cidade : IEntidade
    {
        #region Propriedades

        public virtual Int32 Id_Cidade { get; set; }

        public virtual String Nome { get; set; }

        public virtual PES_Uf Uf { get; set; }

        public virtual String Id_Ibge { get; set; }

        #endregion
    }
}
