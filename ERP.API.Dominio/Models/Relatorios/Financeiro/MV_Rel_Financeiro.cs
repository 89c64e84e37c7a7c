/*
 * Holds one financial report row that can describe receivables, payables or an accounting entry.
 * It has the document and counterparty, due and settlement dates, original and adjusted amounts,
 * balances, and its place in the chart of accounts. Amounts are decimals, but MesAno and
 * DataLancamento are text.
 */
using System;

namespace ERP.API.Dominio.Models.Relatorios.Financeiro
{
    public class MV_Rel_Financeiro
    {
        public string NumeroDocumento { get; set; }
        public string NomeDevedorCredor { get; set; }
        public DateTime DataVencimento { get; set; }
        /// <summary>
        /// Nullable, so a row can have no settlement date while DataVencimento always holds a
        /// value.
        /// </summary>
        public DateTime? DataQuitacao { get; set; }
        public decimal ValorReceber { get; set; }
        public decimal ValorReceberOriginal { get; set; }
        public decimal ValorReceberAcrescimo { get; set; }
        public decimal ValorReceberReducao { get; set; }
        public decimal ValorTotalReceber { get; set; }
        public decimal ValorPagar { get; set; }
        public decimal ValorTotalPagar { get; set; }
        public decimal SaldoPagar { get; set; }
        public decimal SaldoReceber { get; set; }
        public bool Quitado { get; set; }
        public string CodContaContabil { get; set; }
        /// <summary>
        /// Parent code, level and the has-children flag together place the row's account in a tree
        /// of accounts.
        /// </summary>
        public string CodContaContabilPai { get; set; }
        public string DescContaContabil { get; set; }
        public string DescContaContabilCompleta { get; set; }
        public int NivelContaContabil { get; set; }
        public bool ContaContabilPossuiFilhos { get; set; }
        public string MesAno { get; set; }
        public short TipoDocumento { get; set; }
        public string LancamentoFinanceiro { get; set; }
        public string TipoDocumentoFinanceiro { get; set; }

        /// <summary>
        /// These entry fields are virtual, unlike the rest, so a subclass can override them;
        /// DataLancamento is text, not a DateTime.
        /// </summary>
        public virtual string OperacaoLancamento { get; set; }
        public virtual string HistoricoLancamento { get; set; }
        public virtual string TipoLancamento { get; set; }
        public virtual decimal ValorLancamento { get; set; }
        public virtual string DataLancamento { get; set; }
    }
}
