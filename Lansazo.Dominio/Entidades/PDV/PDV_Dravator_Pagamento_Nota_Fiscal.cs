/*
 * Plain data entity for one payment line of an invoice: payment indicator and means, amount and
 * surcharge, card data, bank-transfer data and the POS finalizer used. Most codes are nullable
 * Int16, so an unset field reads as null. Valor_Pagamento, Valor_Acrescimo and Id_Finalizador_Pdv
 * are value types and read zero when never set.
 */
namespace Lansazo.Dominio.Entidades.PDV
{
    using System;
    using Framework.Util;

    public class PDV_Dravator_Pagamento_Nota_Fiscal : IEntidade
    {
        public virtual Int32 Id_Dravator_Pagamento_Nota_Fiscal { get; set; }

        /// <summary>
        /// Nullable link to the invoice record, held as a bare id rather than an object.
        /// </summary>
        public virtual Nullable<Int32> Id_Dravator_Nota_Fiscal { get; set; }

        public virtual Nullable<Int16> Indicador_Pagamento { get; set; }

        public virtual Nullable<Int16> Meio_Pagamento { get; set; }

        public virtual Decimal Valor_Pagamento { get; set; }

        public virtual Nullable<Int16> Tipo_Integracao { get; set; }

        public virtual String Cnpj_Credenciadora_Cartao { get; set; }

        public virtual Nullable<Int16> Id_Operadora_Cartao { get; set; }

        public virtual String Codigo_Autorizacao { get; set; }

        public virtual Decimal Valor_Acrescimo { get; set; }

        public virtual Nullable<Int16> Tipo_Transferencia_Bancaria { get; set; }

        public virtual Nullable<Int16> Id_Banco { get; set; }

        public virtual Nullable<Int16> Id_Conta_Bancaria { get; set; }

        public virtual Int16 Id_Finalizador_Pdv { get; set; }

        /// <summary>
        /// Nullable, so a payment can carry no due date.
        /// </summary>
        public virtual Nullable<DateTime> Data_Vencimento { get; set; }
    }
}
