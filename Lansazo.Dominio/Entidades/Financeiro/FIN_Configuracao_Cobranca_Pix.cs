/*
 * Stores default Pix charge settings for a branch and bank account: interest and fine modes and
 * percentages, an observation, and how many days payment is accepted after the due date. Two
 * read-only properties format the linked account's account and agency numbers as code-digit pairs,
 * computed on each read.
 */
using System;
using Lansazo.Dominio.Entidades.Pessoas;

namespace Lansazo.Dominio.Entidades.Financeiro
{
    /// <summary>
    /// Entidade: FIN_Configuracao_Cobranca_Pix
    /// </summary>
    public class FIN_Configuracao_Cobranca_Pix : Lansazo.Framework.Util.IEntidade
    {
        #region Propriedades

        public virtual Int32 Id_Configuracao_Cobranca_Pix { get; set; }
        public virtual String Descricao { get; set; }
        public virtual Boolean Ativa { get; set; }
        public virtual PES_Filial Filial { get; set; }
        public virtual FIN_Conta_Bancaria Conta_Bancaria { get; set; }
        public virtual Int16 Modalidade_Juros { get; set; }
        public virtual Decimal Percentual_Juros { get; set; }
        public virtual Int16 Modalidade_Multa { get; set; }
        public virtual Decimal Percentual_Multa { get; set; }
        public virtual String Observacao { get; set; }
        public virtual Int16 Dias_Pagamento_Apos_Vencimento { get; set; }
        public virtual String ContaCompleta
        {
            get 
            {
                String retorno = String.Empty;
                if (Conta_Bancaria != null)
                {
                    // The pair is formatted when either part is non-empty, so a missing digit
                    // still leaves the dash: Codigo_Conta "1234" with a null Digito_Conta gives
                    // "1234-", while no account or both parts empty gives an empty string.
                    if (!String.IsNullOrEmpty(Conta_Bancaria.Codigo_Conta) || !String.IsNullOrEmpty(Conta_Bancaria.Digito_Conta))
                    {
                        retorno = String.Format("{0}-{1}", Conta_Bancaria.Codigo_Conta, Conta_Bancaria.Digito_Conta);
                    }
                }                
                return retorno;
            }
        }
        public virtual String AgenciaCompleta
        {
            get
            {
                String retorno = String.Empty;
                if (Conta_Bancaria != null)
                {
                    // Same rule as ContaCompleta, applied to the agency code and digit.
                    if (!String.IsNullOrEmpty(Conta_Bancaria.Codigo_Agencia) || !String.IsNullOrEmpty(Conta_Bancaria.Digito_Agencia))
                    {
                        retorno = String.Format("{0}-{1}", Conta_Bancaria.Codigo_Agencia, Conta_Bancaria.Digito_Agencia);
                    }
                }
                return retorno;
            }
        }
        #endregion
    }
}
