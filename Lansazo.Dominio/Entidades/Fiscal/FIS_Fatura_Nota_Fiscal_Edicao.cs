/*
 * Records one installment of an editable invoice, identified by the invoice key string and a short
 * sequence. It holds a due date, amount and discount, an optional document type id, a cost center
 * id, a nullable paid flag, a FIS_Plano_De_Contas account and a link to the editable payment
 * record. Only the hash code is computed; every other member is stored as set.
 */
using System;
using Lansazo.Dominio.Entidades.Financeiro;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Fiscal
{
    public class FIS_Fatura_Nota_Fiscal_Edicao : IEntidade
    {
        public virtual string Chave_Nota_Fiscal { get; set; }

        public virtual short Sequencia_Fatura_Nota_Fiscal { get; set; }

        public virtual DateTime Data_Vencimento { get; set; }

        public virtual decimal Valor { get; set; }

        public virtual short? Id_Tipo_Documento_Financeiro { get; set; }

        public virtual string Id_Centro_Custo { get; set; }

        public virtual bool? Pago { get; set; }

        public virtual FIN_Plano_De_Contas Conta_Contabil { get; set; }
        
        public virtual FIS_Pagamento_Nota_Fiscal_Edicao Pagamento_Nota_Fiscal_Edicao { get; set; }

        public virtual decimal Desconto_Fatura { get; set; }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        /// <summary>
        /// Combines the invoice key hash and the sequence hash with XOR. Chave_Nota_Fiscal must be
        /// non-null before hashing, or a NullReferenceException is thrown.
        /// </summary>
        public override int GetHashCode()
        {
            return Chave_Nota_Fiscal.GetHashCode() ^ Sequencia_Fatura_Nota_Fiscal.GetHashCode();
        }
    }
}
