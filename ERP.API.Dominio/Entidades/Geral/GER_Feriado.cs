/*
 * Plain data entity with a short id, a date, a name and a Filial reference, and no behaviour
 * beyond its auto-properties.
 */
using System;

namespace ERP.API.Dominio.Entidades.Geral
{
    public class GER_Feriado : IEntidade
    {
        #region Propriedades Other

        public virtual short Id_Feriado { get; set; }
        public virtual DateTime Data { get; set; }
        public virtual string Nome { get; set; }
        public virtual FIL_Filial Filial { get; set; }

        #endregion

        #region Construtores

        public GER_Feriado() { }

        #endregion

    }
}
