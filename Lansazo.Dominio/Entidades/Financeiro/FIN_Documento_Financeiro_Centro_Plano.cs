/*
 * Splits a payable or receivable document across a FIN_Plano_De_Contas entry and a cost centre,
 * keeping both a percentage and a value; the class neither derives one from the other nor checks
 * that splits add up, so callers keep them consistent.
 */
using System;
using Lansazo.Dominio.Entidades.Sistema;
using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.PDV;

namespace Lansazo.Dominio.Entidades.Financeiro
{
    /// <summary>
    /// Entidade: FIN_Documento_Financeiro_Centro_Plano
    /// </summary>
    public class FIN_Documento_Financeiro_Centro_Plano : IEntidade
    {
        #region Propriedades

        public virtual Int32 Id_Documento_Financeiro_Centro_Plano { get; set; }
        public virtual FIN_Documento_Receber Documento_Receber { get; set; }
        public virtual FIN_Documento_Pagar Documento_Pagar { get; set; }
        public virtual FIN_Plano_De_Contas Plano_De_Contas { get; set; }
        public virtual FIN_Centro_Custo Centro_Custo { get; set; }
        public virtual Decimal Percentual { get; set; }
        public virtual Decimal Valor { get; set; }

	    #endregion
    }
}
