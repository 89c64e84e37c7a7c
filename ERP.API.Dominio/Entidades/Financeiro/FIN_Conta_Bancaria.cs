/*
 * Describes a bank account owned by a branch (FIL_Filial). It points to a FIN_Banco, keeps agency
 * and account numbers and their check digits as separate strings, and carries a numeric status and
 * remittance settings.
 */
using System;
using ERP.API.Dominio.Entidades.Geral.Filial;

namespace ERP.API.Dominio.Entidades.Financeiro
{
    /// <summary>
    /// Entidade de vínculo FIN_Conta_Bancaria
    /// </summary>
    public class FIN_Conta_Bancaria : IEntidade
    {
        #region Propriedades

        public virtual short Id_Conta_Bancaria { get; set; }
        public virtual FIN_Banco Banco { get; set; }
        /// <summary>
        /// Agency, account and digit codes are strings, so leading zeros are kept as entered.
        /// </summary>
        public virtual string Codigo_Agencia { get; set; }
        public virtual string Digito_Agencia { get; set; }
        public virtual string Codigo_Conta { get; set; }
        public virtual string Digito_Conta { get; set; }
        public virtual string Nome { get; set; }
        public virtual short Situacao { get; set; }
        public virtual string CNPJ_Agencia { get; set; }
        public virtual string Posto { get; set; }

        public virtual FIL_Filial Filial { get; set; }

        public virtual Boolean Utilizar_Moderbank { get; set; }
        public virtual string Codigo_Moderbank { get; set; }
        /// <summary>
        /// Number of the last remittance file; a new instance starts at 0.
        /// </summary>
        public virtual int Ultimo_Arquivo_Remessa { get; set; }

        #endregion
    }
}
