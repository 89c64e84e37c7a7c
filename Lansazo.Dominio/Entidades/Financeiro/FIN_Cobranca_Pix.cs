/*
 * Represents a Pix charge tied to a receivable document and a bank account, with amount, due date,
 * interest and fine settings, and the QR code both as bytes and as text. Read-only properties
 * flatten the linked objects for display: each checks its top-level link for null and then returns
 * a fallback, -1 or an empty string. They are computed on every read, so they reflect whatever the
 * links hold at that moment.
 */
using System;
using Lansazo.Framework.Util;
using EnumHelper = ERP.API.Framework.Util.EnumHelper;

namespace Lansazo.Dominio.Entidades.Financeiro
{
    /// <summary>
    /// Entidade: FIN_Cobranca_Pix
    /// </summary>
    public class FIN_Cobranca_Pix : IEntidade
    {
        #region Propriedades
        public virtual Int32 Id_Cobranca_Pix { get; set; }
        public virtual FIN_Documento_Receber Documento_Receber { get; set; }
        public virtual FIN_Conta_Bancaria Conta_Bancaria { get; set; }
        public virtual Decimal Valor { get; set; }
        public virtual DateTime Data_Vencimento { get; set; }
        public virtual Int16 Modalidade_Juros { get; set; }
        public virtual Decimal Valor_Perc_Juros { get; set; }
        public virtual Int16 Modalidade_Multa { get; set; }
        public virtual Decimal Valor_Perc_Multa { get; set; }
        public virtual Int16 Dias_Pagamento_Apos_Vencimento { get; set; }
        public virtual String Observacao { get; set; }
        public virtual String Identificador { get; set; }
        public virtual Byte[] Qrcode { get; set; }
        public virtual String Texto_Qrcode { get; set; }
        public virtual String TxID { get; set; }        
        public virtual Int32 IdDocumentoReceber
        {
            get
            {
                // -1 is returned when Documento_Receber is null, so callers must read a negative
                // value as no document rather than as an id.
                Int32 retorno = -1;

                if (this.Documento_Receber != null)
                {
                    retorno = this.Documento_Receber.Id_Documento_Receber;
                }

                return retorno;
            }
        }
        public virtual String NumeroDocumentoReceber 
        {
            get 
            {
                String retorno = String.Empty;
                if (this.Documento_Receber != null)
                {
                    retorno = this.Documento_Receber.Numero_Documento_Receber;
                }
                return retorno;
            }
        }
        public virtual String SituacaoDocumentoReceber 
        {
            get {

                String retorno = String.Empty;
                if (this.Documento_Receber != null)
                {
                    // Turns the document's Situacao enum into its description text through
                    // EnumHelper, the same helper FIN_Categoria_Dre uses.
                    retorno = EnumHelper.RetornaDescricaoEnum(this.Documento_Receber.Situacao);
                }
                return retorno;
            }
        }
        public virtual String NomeCliente
        {
            get 
            {
                String retorno = String.Empty;
                if (this.Documento_Receber != null)
                {
                    // Only the document itself is checked for null, so its Entidade must be set
                    // whenever Documento_Receber is present.
                    retorno = this.Documento_Receber.Entidade.Nome;
                }

                return retorno;
            }
        }
        public virtual String DescricaoContaBancaria
        {
            get
            {
                String retorno = String.Empty;
                if (this.Conta_Bancaria != null)
                {
                    // Delegates the text to FIN_Conta_Bancaria.Agencia_Conta_Nome, giving for
                    // example "Conta: 123-4 Agência: 56-7".
                    retorno = this.Conta_Bancaria.Agencia_Conta_Nome;
                }
                return retorno;
            }
        }

        #endregion
    }
}
