/*
 * Pairs a FitId string with a payable document and a receivable document; both references are
 * plain properties, so nothing here enforces that only one of them is set.
 */
using System;
using Lansazo.Dominio.Entidades.PDV;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Financeiro
{
    /// <summary>
    /// Entidade: FIN_Conciliacao_Documento
    /// </summary>
    public class FIN_Conciliacao_Documento : IEntidade
    {
        #region Propriedades
        public virtual Int32 Id_Conciliacao_Documento { get; set; }
        public virtual String FitId { get; set; }
        public virtual FIN_Documento_Pagar Documento_Pagar { get; set; }
        public virtual FIN_Documento_Receber Documento_Receber { get; set; }
        #endregion
    }
}
