/*
 * Plain entity for a CFOP record, keyed by the string Id_Cfop, with a name and a description.
 */
using System;

namespace ERP.API.Dominio.Entidades.Fiscal
{
    public class FIS_Cfop : IEntidade
    {
        #region Propriedades

        public virtual String Id_Cfop { get; set; }
        public virtual String Nome { get; set; }
        public virtual String Descricao { get; set; }

        #endregion
    }
}
