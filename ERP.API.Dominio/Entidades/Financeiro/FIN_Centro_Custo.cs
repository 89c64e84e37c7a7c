/*
 * Cost center keyed by a string, where Centro_Custo_Pai points to another cost center so records
 * chain into a parent hierarchy.
 */
using System;

namespace ERP.API.Dominio.Entidades.Financeiro
{
    public class FIN_Centro_Custo : IEntidade
    {
        #region Propriedades

        public virtual String Id_Centro_Custo { get; set; }
        public virtual String Nome { get; set; }
        public virtual FIN_Centro_Custo Centro_Custo_Pai { get; set; }
        public virtual Int16 Sequencia { get; set; }

        #endregion
    }
}
