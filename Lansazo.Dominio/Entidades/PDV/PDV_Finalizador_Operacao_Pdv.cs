/*
 * Entity for one payment (finalizer) entry of a POS operation. It links back to its
 * PDV_Operacao_Pdv and, as object references, to the card operator, bank, bank account and PIX
 * charge configuration, while other associations are plain nullable ids. Beyond the TEF, cheque,
 * PIX and card-fee data it stores, its only logic is the read-only NomeFinalizador, which maps the
 * numeric Id_Finalizador to a display description through Enumerados.Finalizador and
 * EnumHelper.RetornaDescricaoEnum.
 */
namespace Lansazo.Dominio.Entidades.PDV
{
    using System;
    using Framework.Util;
    using EnumHelper = ERP.API.Framework.Util.EnumHelper;
    /// <summary>
    /// Several links here are navigation objects (Operacao, Operadora_Cartao, Banco,
    /// Conta_Bancaria, Configuracao_Cobranca_Pix), where PDV_Dravator_Finalizador_Operacao_Pdv
    /// keeps numeric ids. Each of these can be null when no related record is set.
    /// </summary>
    public class PDV_Finalizador_Operacao_Pdv : IEntidade
    {
        public virtual Int32 Id_Finalizador_Operacao_Pdv { get; set; }

        /// <summary>
        /// Owning operation held as a full object, whereas the Dravator counterpart stores only
        /// Id_Operacao.
        /// </summary>
        public virtual PDV_Operacao_Pdv Operacao { get; set; }

        public virtual Int16 Id_Finalizador { get; set; }

        public virtual Int16 Parcela { get; set; }

        public virtual Decimal Valor { get; set; }

        public virtual String Documento { get; set; }

        public virtual DateTime Data_Vencimento { get; set; }

        /// <summary>
        /// Nullable, so null means no receivable document is linked to this payment.
        /// </summary>
        public virtual Nullable<Int32> Id_Documento_Receber { get; set; }

        public virtual PDV_Operadora_Cartao Operadora_Cartao { get; set; }

        public virtual String Tef_Nsu { get; set; }

        public virtual String Tef_Nome_Rede { get; set; }

        public virtual Nullable<Int16> Tef_Tipo_Transacao { get; set; }

        public virtual String Tef_Autorizacao { get; set; }

        public virtual Nullable<Int16> Tef_Tipo_Financiamento { get; set; }

        public virtual Nullable<Int32> Id_Devolucao_Venda { get; set; }

        public virtual String AgenciaCheque { get; set; }

        public virtual String ContaCheque { get; set; }

        public virtual Nullable<Int32> IdEntidade { get; set; }

        /// <summary>
        /// Nullable id of a voucher credit, with null when the payment used none.
        /// </summary>
        public virtual Nullable<Int32> IdValeCredito { get; set; }

        public virtual Lansazo.Dominio.Entidades.Financeiro.FIN_Banco Banco { get; set; }

        public virtual Lansazo.Dominio.Entidades.Financeiro.FIN_Conta_Bancaria Conta_Bancaria { get; set; }

        public virtual Nullable<Int16> Tipo_Transferencia_Bancaria { get; set; }

        public virtual Nullable<Int32> IdPagamentoPedido { get; set; }

        /// <summary>
        /// Código de autorização da transação de debito/credito
        /// </summary>
        public virtual String Codigo_Autorizacao { get; set; }

        /// <summary>
        /// Non-nullable decimal, so it reads zero when never set.
        /// </summary>
        public virtual Decimal Desconto_Fatura { get; set; }

        public virtual String Id_Pix { get; set; }

        /// <summary>
        /// Valor da taxa que já descontada do TEF
        /// </summary>
        public virtual Nullable<Decimal> Valor_Taxa_Cartao { get; set; }

        /// <summary>
        /// Percentual da taxa que já descontada do TEF
        /// </summary>
        public virtual Nullable<Decimal> Percentual_Taxa_Cartao { get; set; }

        public virtual Nullable<Int16> Tef_Numero_Parcelas { get; set; }

        public virtual Lansazo.Dominio.Entidades.Financeiro.FIN_Configuracao_Cobranca_Pix Configuracao_Cobranca_Pix { get; set; }

        /// <summary>Identificador único gerado pelo sistema emissor de QrCode Dinâmico, e identifica individualmente</summary>      
        public virtual String Identificador_Pix_Cobranca { get; set; }

        /// <summary>
        /// Raw QR code bytes, stored alongside Texto_Qrcode_Pix_Cobranca, which holds the text
        /// form.
        /// </summary>
        public virtual Byte[] Qrcode_Pix_Cobranca { get; set; }

        public virtual String Texto_Qrcode_Pix_Cobranca { get; set; }

        /// <summary>Chave da cobrança gerado pelo PIX na criação</summary>      
        public virtual String TxId_Pix_Cobranca { get; set; }

        /// <summary>
        /// Alimenta o campo para apenas exibição
        /// </summary>
        public virtual String NomeFinalizador
        {
            // Maps by literal codes: each of 0 to 11 and 96 to 99 selects one
            // Enumerados.Finalizador member, and EnumHelper.RetornaDescricaoEnum supplies that
            // member's description. For example, Id_Finalizador 4 yields the CartaoCredito
            // description. A new finalizer code needs its own case here, or it shows as blank.
            get
            {
                // Default result: any code without a case, such as 12 through 95 or a negative
                // value, leaves this empty string.
                String retorno = String.Empty;

                // Id_Finalizador is Int16 and the int case labels are matched against it, so a
                // stored 7 selects the TEF case.
                switch (Id_Finalizador)
                {
                    case 0:
                        retorno = EnumHelper.RetornaDescricaoEnum(Enumerados.Finalizador.Indefinido);
                        break;
                    case 1:
                        retorno = EnumHelper.RetornaDescricaoEnum(Enumerados.Finalizador.Dinheiro);
                        break;
                    case 2:
                        retorno = EnumHelper.RetornaDescricaoEnum(Enumerados.Finalizador.Cheque);
                        break;
                    case 3:
                        retorno = EnumHelper.RetornaDescricaoEnum(Enumerados.Finalizador.Devolucao);
                        break;
                    case 4:
                        retorno = EnumHelper.RetornaDescricaoEnum(Enumerados.Finalizador.CartaoCredito);
                        break;
                    case 5:
                        retorno = EnumHelper.RetornaDescricaoEnum(Enumerados.Finalizador.CartaoDebito);
                        break;
                    case 6:
                        retorno = EnumHelper.RetornaDescricaoEnum(Enumerados.Finalizador.Pendencia);
                        break;
                    case 7:
                        retorno = EnumHelper.RetornaDescricaoEnum(Enumerados.Finalizador.TEF);
                        break;
                    case 8:
                        retorno = EnumHelper.RetornaDescricaoEnum(Enumerados.Finalizador.ValeCredito);
                        break;
                    case 9:
                        retorno = EnumHelper.RetornaDescricaoEnum(Enumerados.Finalizador.Ticket);
                        break;
                    case 10:
                        retorno = EnumHelper.RetornaDescricaoEnum(Enumerados.Finalizador.Pacote);
                        break;
                    case 11:
                        retorno = EnumHelper.RetornaDescricaoEnum(Enumerados.Finalizador.TransferenciaBancaria);
                        break;
                    // Codes 96 to 99 form a separate block (ConsultaCheque, SobraCaixa,
                    // FaltaCaixa, Ajuste), leaving 12 to 95 unmapped.
                    case 96:
                        retorno = EnumHelper.RetornaDescricaoEnum(Enumerados.Finalizador.ConsultaCheque);
                        break;
                    case 97:
                        retorno = EnumHelper.RetornaDescricaoEnum(Enumerados.Finalizador.SobraCaixa);
                        break;
                    case 98:
                        retorno = EnumHelper.RetornaDescricaoEnum(Enumerados.Finalizador.FaltaCaixa);
                        break;
                    case 99:
                        retorno = EnumHelper.RetornaDescricaoEnum(Enumerados.Finalizador.Ajuste);
                        break;
                }

                // Not stored and with no setter: the value is recomputed on every read from the
                // current Id_Finalizador.
                return retorno;
            }
        }
    }
}
