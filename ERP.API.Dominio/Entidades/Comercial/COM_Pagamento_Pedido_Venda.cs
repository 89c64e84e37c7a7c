/*
 * Describes one payment of a sales order: form indicator and means, amount, card operator,
 * acquirer CNPJ and authorization code, due date, paid flag, bank and account, and the
 * Gerar_Fatura_Nf flag.
 */
using System;
using static ERP.API.Dominio.Enumerados;

namespace ERP.API.Dominio.Entidades.Comercial
{
    public class COM_Pagamento_Pedido_Venda : IEntidade
    {
        public virtual int Id_Pagamento_Pedido_Venda { get; set; }

        public virtual COM_Pedido_Venda Pedido_Venda { get; set; }

        public virtual ERP.API.Dominio.Entidades.PDV.PDV_Operadora_Cartao Operadora_Cartao { get; set; }

        public virtual IndicadorFormaPagamento Indicador_Forma_Pagamento { get; set; }

        public virtual MeioPagamento Meio_Pagamento { get; set; }

        public virtual decimal Valor_Pagamento { get; set; }

        /// <summary>
        /// Nullable, as is Tipo_Transferencia_Bancaria, so a payment can carry neither an
        /// integration type nor a transfer type.
        /// </summary>
        public virtual TipoIntegracaoPagamento? Tipo_Integracao { get; set; }

        public virtual string Cnpj_Credenciadora_Cartao { get; set; }

        public virtual string Codigo_Autorizacao { get; set; }

        public virtual bool Gerar_Fatura_Nf { get; set; }

        public virtual DateTime? Data_Vencimento { get; set; }

        public virtual bool Pago { get; set; }

        public virtual ERP.API.Dominio.Entidades.Financeiro.FIN_Banco Banco { get; set; }

        public virtual ERP.API.Dominio.Entidades.Financeiro.FIN_Conta_Bancaria Conta_Bancaria { get; set; }

        public virtual TipoTransferenciaBancaria? Tipo_Transferencia_Bancaria { get; set; }
    }
}
