/*
 * Payable-side posting entity. It records a typed posting against a payable document: the user and
 * time it was made, its plus or minus operation, amount, history text and optional payment time.
 * It can point to another posting through Lancamento_Referencia_Estorno and carries two import
 * identifiers. It also holds integer ids tied to the receivable side.
 */
using System;
using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Dominio.Entidades.Sistema;
using Lansazo.Framework.Util;
using Lansazo.Util;

namespace Lansazo.Dominio.Entidades.Financeiro
{
    public class FIN_Lancamento_Documento_Pagar : IEntidade
    {
        public virtual Int32 Id_Lancamento_Documento_Pagar { get; set; }

        public virtual FIN_Tipo_Lancamento_Financeiro Tipo_Lancamento_Financeiro { get; set; }

        public virtual FIN_Documento_Pagar Documento_Pagar { get; set; }

        public virtual SIS_Usuario Usuario_Lancamento { get; set; }

        public virtual DateTime Data_Hora_Lancamento { get; set; }

        public virtual Enumerados.OperacaoDocFinanceiro Operacao { get; set; }

        public virtual decimal Valor { get; set; }

        public virtual string Historico { get; set; }

        public virtual FIN_Lancamento_Documento_Pagar Lancamento_Referencia_Estorno { get; set; }

        public virtual string Id_Importacao { get; set; }

        /// <summary>
        /// Nullable, unlike Data_Hora_Lancamento, which always has a value.
        /// </summary>
        public virtual DateTime? Data_Hora_Pagamento { get; set; }


        /// <summary>
        /// Campo usado para importar movimentação bancária, para relacionar lançamentos posteriormente
        /// </summary>
        public virtual string Codigo_Importacao { get; set; }

        /// <summary>
        /// Plain Int32 ids rather than entity references. They read 0 when unset, and no navigation
        /// to the receivable side is available from here.
        /// </summary>
        public virtual Int32 Id_Documento_Receber_Pagamento { get; set; }

        public virtual Int32 Id_Lancamento_Documento_Receber_Quitacao { get; set; }
    }
}
