/*
 * Records one payment line of a service order: the card operator, payment indicator and method
 * codes, amount, surcharge, invoice discount, due date and paid flag. It also names the bank,
 * accounts and financial document type involved. Codes such as Indicador_Pagamento, Meio_Pagamento
 * and Tipo_Integracao are stored as raw Int16 values with no mapping in this class.
 */
using System;
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.PDV;
using Lansazo.Dominio.Entidades.Financeiro;

namespace Lansazo.Dominio.Entidades.OrdemServico
{
    public class ORS_Pagamento_Ordem_Servico : IEntidade
    {
        public virtual Int32 Id_Pagamento_Ordem_Servico { get;  set; }
        public virtual ORS_Ordem_Servico Ordem_Servico { get; set; }
        public virtual PDV_Operadora_Cartao Operadora_Cartao { get; set; }
        public virtual Int16 Indicador_Pagamento { get; set; }
        public virtual Int16 Meio_Pagamento { get; set; }
        public virtual Decimal Valor_Pagamento { get; set; }
        public virtual Int16 Tipo_Integracao { get; set; }
        public virtual String Cnpj_Credenciadora_Cartao { get; set; }
        public virtual String Codigo_Autorizacao { get; set; }
        public virtual Boolean Gerar_Fatura_Nf { get; set; }
        public virtual Boolean Pago { get; set; }
        public virtual DateTime? Data_Vencimento { get; set; }
        public virtual Decimal Valor_Acrescimo { get; set; }
        /// <summary>
        /// Nullable, unlike the other Int16 codes, so an absent transfer type is null rather than
        /// 0.
        /// </summary>
        public virtual Int16? Tipo_Transferencia_Bancaria { get; set; }
        public virtual FIN_Banco Banco { get; set; }
        public virtual FIN_Conta_Bancaria Conta_Bancaria { get; set; }
        public virtual FIN_Plano_De_Contas Conta_Contabil { get; set; }
        public virtual FIN_Tipo_Documento_Financeiro Tipo_Documento_Financeiro { get; set; }
        public virtual decimal Desconto_Fatura { get; set; }
        public virtual FIN_Configuracao_Cobranca_Pix Configuracao_Cobranca_Pix { get; set; }
    }
}
