/*
 * Holds one payment line of a sales order as a set of persisted properties with no logic of its
 * own. It records the amount and surcharge, how the line was paid, card and authorization details,
 * the due date and paid flag, and links to the bank, account, ledger account, document type and
 * Pix billing setup. Every member is virtual so NHibernate can substitute lazy-loading proxies for
 * the entity.
 */
using System;
using Lansazo.Dominio.Entidades.PDV;
using Lansazo.Dominio.Entidades.Financeiro;
using FluentNHibernate.Mapping;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Comercial
{
    /// <summary>
    /// Classe de mapeamento da entidade COM_Pagamento_Pedido_Venda com o banco de dados
    /// </summary>
    public class COM_Pagamento_Pedido_Venda : IEntidade
    {
        #region PROPRIEDADES
        public virtual int Id_Pagamento_Pedido_Venda { get; set; }
        public virtual COM_Pedido_Venda Pedido_Venda { get; set; }
        public virtual PDV_Operadora_Cartao Operadora_Cartao { get; set; }
        public virtual Enumerados.IndicadorFormaPagamento Indicador_Forma_Pagamento { get; set; }
        public virtual Enumerados.MeioPagamento Meio_Pagamento { get; set; }
        public virtual decimal Valor_Pagamento { get; set; }
        public virtual decimal Valor_Acrescimo { get; set; }
        /// <summary>
        /// Nullable, so a payment may carry no integration type at all; the bank transfer type and
        /// the due date below are optional in the same way.
        /// </summary>
        public virtual Enumerados.TipoIntegracaoPagamento? Tipo_Integracao { get; set; }
        public virtual string Cnpj_Credenciadora_Cartao { get; set; }
        public virtual string Codigo_Autorizacao { get; set; }
        public virtual bool Gerar_Fatura_Nf { get; set; }
        public virtual DateTime? Data_Vencimento { get; set; }
        public virtual bool Pago { get; set; }
        public virtual FIN_Banco Banco { get; set; }
        public virtual FIN_Conta_Bancaria Conta_Bancaria { get; set; }
        public virtual Enumerados.TipoTransferenciaBancaria? Tipo_Transferencia_Bancaria { get; set; }
        public virtual FIN_Plano_De_Contas Conta_Contabil { get; set; }
        public virtual FIN_Tipo_Documento_Financeiro Tipo_Documento_Financeiro { get; set; }
        public virtual decimal Desconto_Fatura { get; set; }
        public virtual FIN_Configuracao_Cobranca_Pix Configuracao_Cobranca_Pix { get; set; }
        #endregion
    }
}
