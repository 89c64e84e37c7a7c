/*
 * Describes a bank account of a branch: bank, agency and account numbers with their check digits,
 * status, Pix key and fees, and a set of Moderbank fields. Two read-only properties turn stored
 * values into display text on each read: one maps the Moderbank status code to a Portuguese label,
 * the other builds a combined account and agency line that FIN_Cobranca_Pix also shows.
 */
using System;
using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Dominio.Entidades.Sistema;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Financeiro
{
    /// <summary>
    /// Entidade: FIN_Conta_Bancaria
    /// </summary>
    public class FIN_Conta_Bancaria : IEntidade
    {        
        #region Propriedades

        public virtual Int16 Id_Conta_Bancaria { get; set; }
        public virtual FIN_Banco Banco { get; set; }
        public virtual String Codigo_Agencia { get; set; }
        public virtual String Digito_Agencia { get; set; }
        public virtual String Codigo_Conta { get; set; }
        public virtual String Digito_Conta { get; set; }
        public virtual String Nome { get; set; }
        public virtual Int16 Situacao { get; set; }        
        public virtual String CNPJ_Agencia { get; set; }
        public virtual String Posto { get; set; }
        public virtual PES_Filial Filial { get; set; }

        public virtual Boolean Utilizar_Moderbank { get; set; }
        public virtual String Codigo_Moderbank { get; set; }
        public virtual Int32 Ultimo_Arquivo_Remessa { get; set; }
        public virtual Decimal Taxa_Pix_Precentual { get; set; }
        public virtual Decimal Taxa_Pix_Valor { get; set; }
        public virtual String Codigo_Interno_Moderbank { get; set; }
        public virtual String Chave_Pix { get; set; }
        public virtual String Situacao_Moderbank { get; set; }

        public virtual String SituacaoModerBankDescricao
        {
            get
            {
                String retorno = String.Empty;
                // Matching is exact and case-sensitive; null, empty or any unlisted code falls to
                // the default label, so "regular" in lower case yields "Em Criação" rather than
                // "Aprovada".
                switch(this.Situacao_Moderbank)
                {
                    case "REGULAR":
                        retorno = "Aprovada";
                        break;
                    case "LOCKED":
                        retorno = "Bloqueada";
                        break;
                    case "CLOSED":
                        retorno = "Fechada";
                        break;
                    case "RESERVED":
                        retorno = "Reservada";
                        break;
                    case "CREATING":
                        retorno = "Em criação";
                        break;
                    case "ERROR":
                        retorno = "Em erro";
                        break;
                    default:
                        retorno = "Em Criação";
                        break;
                }
                return retorno;
            }
        }        
	    public virtual String Agencia_Conta_Nome 
	    { 
		    get
		    {
                String retorno = String.Empty;
                String agencia = String.Empty;
                String conta = String.Empty;

                // Each part appears only if its code or digit is non-empty, and a null digit still
                // leaves the dash, as in "Agência: 56-".
                if (!String.IsNullOrEmpty(this.Codigo_Agencia) || !String.IsNullOrEmpty(this.Digito_Agencia))
                {
                    agencia = String.Format("Agência: {0}-{1}", this.Codigo_Agencia, this.Digito_Agencia);
                }

                if (!String.IsNullOrEmpty(this.Codigo_Conta) || !String.IsNullOrEmpty(this.Digito_Conta))
                {
                    conta = String.Format("Conta: {0}-{1}", this.Codigo_Conta, this.Digito_Conta);
                }

                // Account comes before agency and the space is always inserted: with only an
                // agency the text starts with a space, with neither it is a single space, and with
                // both it reads "Conta: 123-4 Agência: 56-7".
                retorno = conta + " " + agencia;

                return retorno;

            }
	    }
        #endregion
    }
}
