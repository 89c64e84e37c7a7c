/*
 * Keeps one cheque's data as loose values: bank, agency, account and client are plain strings
 * rather than entity links, the date and amount are nullable, and the receivable document is held
 * only by its nullable integer id.
 */
using System;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Financeiro
{
    /// <summary>
    /// Entidade: FIN_Cheque
    /// </summary>
    public class FIN_Cheque : IEntidade
    {
        #region Propriedades

        public virtual Int32 Id_Cheque { get; set; }
        public virtual DateTime? Data { get; set; }
        public virtual String Numero { get; set; }
        public virtual String Banco { get; set; }
        public virtual String Agencia { get; set; }
        public virtual String Conta { get; set; }
        public virtual String Cliente { get; set; }
        public virtual Decimal? Valor { get; set; }
        public virtual Int32? Id_Documento_Receber { get; set; }
        #endregion
    }
}
