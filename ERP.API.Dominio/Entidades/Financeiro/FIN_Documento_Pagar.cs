/*
 * Models a payable document whose current amount is derived from its own financial entries. The
 * stored Valor is the base, and Valor_Atualizado_Documento walks LancamentosDocPagar, keeping only
 * paid entries that are not reversals and whose type changes the document value. It adds the Mais
 * entries and subtracts the Menos ones. Saldo and Situacao are plain stored fields that this class
 * never recalculates, so they change only when set from outside.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ERP.API.Dominio.Entidades.Financeiro
{
    public class FIN_Documento_Pagar : IEntidade
    {    
        /// <summary>
        /// Starts with an empty entry list so a new document can be read through
        /// Valor_Atualizado_Documento before any entry is added, which then returns just Valor.
        /// </summary>
        public FIN_Documento_Pagar()
        {
            this.LancamentosDocPagar = new List<FIN_Lancamento_Documento_Pagar>();
        }

        public virtual IList<FIN_Lancamento_Documento_Pagar> LancamentosDocPagar { get; set; }
        public virtual int Id_Documento_Pagar { get; set; }
        public virtual FIN_Tipo_Documento_Financeiro Tipo_Documento_Financeiro { get; set; }

        public virtual ERP.API.Dominio.Entidades.Pessoas.PES_Pessoa Pessoa { get; set; }
        public virtual FIL_Filial Filial_Geracao { get; set; }
        public virtual SIS_Usuario Usuario_Cadastro { get; set; }
        public virtual DateTime Data_Hora_Cadastro { get; set; }
        public virtual DateTime Data_Emissao { get; set; }
        public virtual DateTime Data_Vencimento { get; set; }
        public virtual DateTime Data_Vencimento_Original { get; set; }
        public virtual SIS_Usuario Usuario_Quitacao { get; set; }
        public virtual DateTime? Data_Quitacao { get; set; }
        public virtual SIS_Usuario Usuario_Estorno { get; set; }
        public virtual DateTime? Data_Hora_Estorno { get; set; }
        public virtual decimal Valor { get; set; }
        public virtual decimal Saldo { get; set; }
        public virtual Enumerados.SituacaoDocFinanceiro Situacao { get; set; }
        public virtual bool Autorizado { get; set; }
        public virtual SIS_Usuario Usuario_Autorizacao { get; set; }
        public virtual DateTime? Data_Hora_Autorizacao { get; set; }
        public virtual bool Compromisso { get; set; }
        public virtual SIS_Usuario Usuario_Compromisso { get; set; }
        public virtual DateTime? Data_Hora_Compromisso { get; set; }
        public virtual SIS_Usuario Usuario_Alteracao { get; set; }
        public virtual DateTime? Data_Hora_Alteracao { get; set; }
        public virtual string Numero_Documento_Pagar { get; set; }
        public virtual FIN_Centro_Custo Centro_Custo { get; set; }
        public virtual FIN_Plano_De_Contas Conta { get; set; }
        public virtual string Id_Importacao { get; set; }
        public virtual string Observacao { get; set; }
        /// <summary>
        /// Returns Valor plus the sum of qualifying Mais entries minus the sum of qualifying Menos
        /// entries; for example Valor 100 with Mais entries of 10 and 5 and a Menos entry of 20
        /// gives 100 + 15 - 20 = 95.
        /// </summary>
        public virtual decimal Valor_Atualizado_Documento
        {
            get
            {
                decimal SomaDebit = 0;
                decimal SomaCredit = 0;
                decimal valor = 0;

                // An entry counts only if it belongs to this document by id, has a payment date on
                // or after 1 January 1990, has no Lancamento_Referencia_Estorno, and has a type
                // with Altera_Valor_Documento set; the next query repeats these filters for Menos,
                // so both must be edited together.
                var ValoresDebito = (this.LancamentosDocPagar.Where(x => x.Documento_Pagar.Id_Documento_Pagar == this.Id_Documento_Pagar).Where(x => x.Data_Hora_Pagamento.HasValue).Where(x => x.Lancamento_Referencia_Estorno == null).Where(x => x.Tipo_Lancamento_Financeiro != null).Where(x => x.Tipo_Lancamento_Financeiro.Altera_Valor_Documento).Where(x => x.Operacao == Enumerados.OperacaoDocFinanceiro.Mais).Where(x => x.Data_Hora_Pagamento >= new DateTime(1990, 1, 1)).ToList());
                var ValoresCredit = (this.LancamentosDocPagar.Where(x => x.Documento_Pagar.Id_Documento_Pagar == this.Id_Documento_Pagar).Where(x => x.Data_Hora_Pagamento.HasValue).Where(x => x.Lancamento_Referencia_Estorno == null).Where(x => x.Tipo_Lancamento_Financeiro != null).Where(x => x.Tipo_Lancamento_Financeiro.Altera_Valor_Documento).Where(x => x.Operacao == Enumerados.OperacaoDocFinanceiro.Menos).Where(x => x.Data_Hora_Pagamento >= new DateTime(1990, 1, 1)).ToList());

                // With no matching entries the sums stay at zero, so the result falls back to
                // Valor.
                if (ValoresDebito.Count() > 0)
                {
                    SomaDebit = ValoresDebito.Sum(x => x.Valor);
                }

                if (ValoresCredit.Count() > 0)
                {
                    SomaCredit = ValoresCredit.Sum(x => x.Valor);

                }

                valor = SomaDebit - SomaCredit;

                return (this.Valor + valor);
            }

        }
    }
}
