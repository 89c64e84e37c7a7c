/*
 * Stores one payment recorded against a FIS_Nota_Fiscal, under its own integer id. It holds form
 * and means indicators, the amount and surcharge, and card fields: acquirer CNPJ, operator,
 * authorization code, and fee value and percentage. It also holds bank transfer fields (bank,
 * account, transfer type), a nullable due date, and Pix fields (Id_Pix and a Pix charge
 * configuration). The class holds data only.
 */
using System;
using Lansazo.Dominio.Entidades.Financeiro;
using Lansazo.Dominio.Entidades.PDV;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Fiscal
{
    public class FIS_Pagamento_Nota_Fiscal : IEntidade
    {
        public virtual Int32 Id_Pagamento_Nota_Fiscal { get; set; }

        public virtual FIS_Nota_Fiscal Nota_Fiscal { get; set; }

        public virtual Enumerados.IndicadorFormaPagamento Indicador_Forma_Pagamento { get; set; }

        public virtual Enumerados.MeioPagamento Meio_Pagamento { get; set; }

        public virtual Decimal Valor_Pagamento { get; set; }

        public virtual Decimal Valor_Acrescimo { get; set; }

        public virtual Enumerados.TipoIntegracaoPagamento? Tipo_Integracao { get; set; }

        public virtual String Cnpj_Credenciadora_Cartao { get; set; }

        public virtual PDV_Operadora_Cartao Operadora_Cartao { get; set; }

        public virtual String Codigo_Autorizacao { get; set; }

        public virtual FIN_Banco Banco { get; set; }

        public virtual FIN_Conta_Bancaria Conta_Bancaria { get; set; }

        public virtual Enumerados.TipoTransferenciaBancaria? Tipo_Transferencia_Bancaria { get; set; }

        public virtual DateTime? Data_Vencimento { get; set; }

        public virtual String Id_Pix { get; set; }

        /// <summary>
        /// The card fee is kept both as an amount and as a percentage. Each is nullable, so an
        /// absent fee stays distinct from a zero fee.
        /// </summary>
        public virtual Decimal? Valor_Taxa_Cartao { get; set; }

        public virtual Decimal? Percentual_Taxa_Cartao { get; set; }

        public virtual FIN_Configuracao_Cobranca_Pix Configuracao_Cobranca_Pix { get; set; }

    }
}
