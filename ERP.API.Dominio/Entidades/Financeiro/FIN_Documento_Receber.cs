/*
 * Models a receivable document and derives its adjusted amount from its own receipt entries. Three
 * read-only properties share one filter over LancamentosDocReceber: entries of this document with
 * a receipt date on or after 1 January 1990, no Lancamento_Referencia_Estorno, and a type with
 * Altera_Valor_Documento set. Valor_Acrescimo_Documento sums the Mais entries,
 * Valor_Reducao_Documento sums the Menos entries, and Valor_Atualizado_Documento returns Valor
 * plus the first minus the second. Saldo, Situacao and Situacao_Boleto are stored fields the class
 * never recomputes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ERP.API.Dominio.Entidades.Financeiro
{
    public class FIN_Documento_Receber : IEntidade
    {    
        /// <summary>
        /// The list is created up front so the derived totals work on a new document, returning
        /// zero or Valor until entries are added.
        /// </summary>
        public FIN_Documento_Receber()
        {
            this.LancamentosDocReceber = new List<FIN_Lancamento_Documento_Receber>();
        }

        public virtual IList<FIN_Lancamento_Documento_Receber> LancamentosDocReceber { get; set; }
        public virtual int Id_Documento_Receber { get; set; }
        public virtual FIN_Tipo_Documento_Financeiro Tipo_Documento_Financeiro { get; set; }

        public virtual ERP.API.Dominio.Entidades.Pessoas.PES_Pessoa Pessoa { get; set; }
        public virtual FIL_Filial Filial_Geracao { get; set; }
        public virtual SIS_Usuario Usuario_Cadastro { get; set; }
        public virtual DateTime Data_Hora_Cadastro { get; set; }
        public virtual DateTime Data_Emissao { get; set; }
        public virtual DateTime Data_Vencimento { get; set; }
        public virtual DateTime Data_Vencimento_Original { get; set; }
        public virtual SIS_Usuario Usuario_Alteracao { get; set; }
        public virtual DateTime? Data_Hora_Alteracao { get; set; }
        public virtual SIS_Usuario Usuario_Quitacao { get; set; }
        public virtual DateTime? Data_Quitacao { get; set; }
        public virtual SIS_Usuario Usuario_Estorno { get; set; }
        public virtual DateTime? Data_Hora_Estorno { get; set; }
        public virtual decimal Valor { get; set; }
        public virtual decimal Saldo { get; set; }
        public virtual Enumerados.SituacaoDocFinanceiro Situacao { get; set; }
        public virtual string Numero_Documento_Receber { get; set; }
        public virtual FIN_Carne Carne { get; set; }
        public virtual string Codbarra_Carne { get; set; }
        /// <summary>
        /// Nullable, so a document can hold no answer at all besides true or false.
        /// </summary>
        public virtual bool? Tem_Boleto { get; set; }
        public virtual FIN_Plano_De_Contas Conta { get; set; }
        /// <summary>
        /// Ordem_Servico, Comanda, Comanda_Forma_Pgto, Pacote_Entidade_Forma_Pgto and Lote_Comissao
        /// are plain references, so the class itself does not require any of them to be set.
        /// </summary>
        public virtual ERP.API.Dominio.Entidades.OrdemServico.ORS_Ordem_Servico Ordem_Servico { get; set; }
        public virtual string Codigo_Importacao { get; set; }
        public virtual string Observacao { get; set; }
        public virtual string NossoNumero { get; set; }
        public virtual ERP.API.Dominio.Entidades.Comercial.COM_Comanda Comanda { get; set; }
        public virtual ERP.API.Dominio.Entidades.Comercial.COM_Comanda_Forma_Pgto Comanda_Forma_Pgto { get; set; }
        public virtual ERP.API.Dominio.Entidades.Comercial.COM_Pacote_Entidade_Forma_Pgto Pacote_Entidade_Forma_Pgto { get; set; }
        public virtual ERP.API.Dominio.Entidades.Comercial.COM_Lote_Comissao Lote_Comissao { get; set; }
        public virtual bool Quitacao_Automatica { get; set; }

        /// <summary>
        /// Runs its own two queries instead of calling the acrescimo and reducao properties, so a
        /// change to the filter there must be copied here; for example Valor 200, a Mais entry of
        /// 30 and Menos entries of 50 and 10 give 200 + 30 - 60 = 170.
        /// </summary>
        public virtual decimal Valor_Atualizado_Documento
        {
            get
            {
                decimal SomaDebit = 0;
                decimal SomaCredit = 0;
                decimal valor = 0;

                // Entries without Data_Hora_Recebimento are left out, so an entry with no receipt
                // date does not yet change the adjusted value.
                var ValoresDebito = (this.LancamentosDocReceber.Where(x => x.Documento_Receber.Id_Documento_Receber == this.Id_Documento_Receber).Where(x => x.Data_Hora_Recebimento.HasValue).Where(x => x.Lancamento_Referencia_Estorno == null).Where(x => x.Tipo_Lancamento_Financeiro != null).Where(x => x.Tipo_Lancamento_Financeiro.Altera_Valor_Documento).Where(x => x.Operacao == Enumerados.OperacaoDocFinanceiro.Mais).Where(x => x.Data_Hora_Recebimento >= new DateTime(1990, 1, 1)).ToList());
                var ValoresCredit = (this.LancamentosDocReceber.Where(x => x.Documento_Receber.Id_Documento_Receber == this.Id_Documento_Receber).Where(x => x.Data_Hora_Recebimento.HasValue).Where(x => x.Lancamento_Referencia_Estorno == null).Where(x => x.Tipo_Lancamento_Financeiro != null).Where(x => x.Tipo_Lancamento_Financeiro.Altera_Valor_Documento).Where(x => x.Operacao == Enumerados.OperacaoDocFinanceiro.Menos).Where(x => x.Data_Hora_Recebimento >= new DateTime(1990, 1, 1)).ToList());

                if (ValoresDebito.Count() > 0)
                {
                    SomaDebit = ValoresDebito.Sum(x => x.Valor);
                }

                // When neither list has entries, valor stays zero and the result equals Valor.
                if (ValoresCredit.Count() > 0)
                {
                    SomaCredit = ValoresCredit.Sum(x => x.Valor);

                }

                valor = SomaDebit - SomaCredit;

                return (this.Valor + valor);
            }

        }

        /// <summary>
        /// Total of Mais entries that pass the shared filter; with entries of 30 and 12 it returns
        /// 42, and with none it returns 0.
        /// </summary>
        public virtual decimal Valor_Acrescimo_Documento
        {
            get
            {
                decimal Soma = 0;

                var Valores = (this.LancamentosDocReceber.Where(x => x.Documento_Receber.Id_Documento_Receber == this.Id_Documento_Receber).Where(x => x.Data_Hora_Recebimento.HasValue).Where(x => x.Lancamento_Referencia_Estorno == null).Where(x => x.Tipo_Lancamento_Financeiro != null).Where(x => x.Tipo_Lancamento_Financeiro.Altera_Valor_Documento).Where(x => x.Operacao == Enumerados.OperacaoDocFinanceiro.Mais).Where(x => x.Data_Hora_Recebimento >= new DateTime(1990, 1, 1)).ToList());

                if (Valores.Count() > 0)
                {
                    Soma = Valores.Sum(x => x.Valor);
                }

                return Soma;
            }

        }

        /// <summary>
        /// Total of Menos entries that pass the shared filter, returned as a positive figure;
        /// Valor_Atualizado_Documento subtracts this same amount from Valor.
        /// </summary>
        public virtual decimal Valor_Reducao_Documento
        {
            get
            {
                decimal Soma = 0;

                var ValoresCredit = (this.LancamentosDocReceber.Where(x => x.Documento_Receber.Id_Documento_Receber == this.Id_Documento_Receber).Where(x => x.Data_Hora_Recebimento.HasValue).Where(x => x.Lancamento_Referencia_Estorno == null).Where(x => x.Tipo_Lancamento_Financeiro != null).Where(x => x.Tipo_Lancamento_Financeiro.Altera_Valor_Documento).Where(x => x.Operacao == Enumerados.OperacaoDocFinanceiro.Menos).Where(x => x.Data_Hora_Recebimento >= new DateTime(1990, 1, 1)).ToList());

                if (ValoresCredit.Count() > 0)
                {
                    Soma = ValoresCredit.Sum(x => x.Valor);
                }

                return Soma;
            }

        }

        public virtual Enumerados.SituacaoBoleto Situacao_Boleto { get; set; }


    }
}
