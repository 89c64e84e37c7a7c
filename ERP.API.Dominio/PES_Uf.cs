using System;

namespace ERP.API.Dominio
{
    /// <summary>
    /// Unidades Federativas p/ pessoa física e jurídica.
    /// </summary>
    public class PES_Uf : IEntidade
    {
        #region Propriedades

        public virtual String Uf { get; set; }

        public virtual String Nome { get; set; }

        public virtual String Id_Ibge { get; set; }

        public virtual PES_Pais Pais { get; set; }

        /// <summary>
        /// Non-nullable decimal, so a state with no value set reads 0 rather than null.
        /// </summary>
        public virtual Decimal FundoPobreza { get; set; }

        #endregion
    }
}
