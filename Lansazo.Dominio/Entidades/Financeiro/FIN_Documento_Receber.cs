/*
 * Receivable document entity. It records who registered, changed, settled, reversed or grouped it
 * and when. It holds its amount, balance and due dates, plus links to origin records such as a
 * service order, a tab and its payment form, a package payment form or a commission batch. Its
 * child postings drive three computed values: qualifying additions, qualifying reductions, and
 * Valor adjusted by their difference. A posting qualifies only if it belongs to this document by
 * Id, has a receipt date on or after a fixed cutoff, has no Lancamento_Referencia_Estorno, and its
 * type has Altera_Valor_Documento set.
 */
using System;
using System.Collections.Generic;
using Lansazo.Framework.Util;
using Lansazo.Util;
using Lansazo.Dominio.Entidades.Sistema;
using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Dominio.Entidades.OrdemServico;
using System.Linq;
using Lansazo.Dominio.Entidades.Comercial;

namespace Lansazo.Dominio.Entidades.Financeiro
{
    public class FIN_Documento_Receber : IEntidade
    {
        /// <summary>
        /// The list starts empty so the computed totals can call Where on a new document. They
        /// dereference it directly, so it must not be null when they are read.
        /// </summary>
        public FIN_Documento_Receber()
        {
            LancamentosDocReceber = new List<FIN_Lancamento_Documento_Receber>();
        }

        /// <summary>
        /// The three computed totals filter only what is in this in-memory list; they never query
        /// the database.
        /// </summary>
        public virtual IList<FIN_Lancamento_Documento_Receber> LancamentosDocReceber { get; set; }
        public virtual Int32 Id_Documento_Receber { get; set; }
        public virtual FIN_Tipo_Documento_Financeiro Tipo_Documento_Financeiro { get; set; }
        public virtual PES_Entidade Entidade { get; set; }
        public virtual PES_Filial Filial_Geracao { get; set; }
        public virtual SIS_Usuario Usuario_Cadastro { get; set; }
        public virtual FIN_Centro_Custo Centro_Receita { get; set; }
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
        public virtual SIS_Usuario Usuario_Agrupamento { get; set; }
        public virtual DateTime? Data_Hora_Agrupamento { get; set; }
        public virtual FIN_Documento_Receber Documento_Receber_Agrupado { get; set; }
        public virtual decimal Valor { get; set; }
        public virtual decimal Saldo { get; set; }
        /// <summary>
        /// Plain stored value. Valor_Atualizado_Documento below is recomputed from the postings on
        /// every read, and nothing in this class keeps the two in step.
        /// </summary>
        public virtual decimal Valor_Atualizado { get; set; }

        /// <summary>
        /// Returns Valor plus qualifying additions minus qualifying reductions; Saldo and
        /// Valor_Atualizado play no part. Example: Valor 100, Mais postings of 10 and 5 and a Menos
        /// posting of 3 give 100 + 15 - 3 = 112. With no qualifying postings the result is just
        /// Valor.
        /// </summary>
        public virtual decimal Valor_Atualizado_Documento
        {
            get
            {
                var valorLancamentosAcrescimo = 0m;
                var valorLancamentosReducao = 0m;
                var valorAlteradoDocumento = 0m;

                // Tipo_Lancamento_Financeiro is null-checked before Altera_Valor_Documento is
                // read, and that order prevents a NullReferenceException. Documento_Receber is
                // read without a check, so every posting in the list must have it set. The match
                // is by Id: on an unsaved document with Id 0, only postings whose parent Id is
                // also 0 count.
                var lancamentosAcrescimo = LancamentosDocReceber.Where(x => x.Documento_Receber.Id_Documento_Receber == Id_Documento_Receber &&
                                                                                                 x.Data_Hora_Recebimento != null &&
                                                                                                 x.Lancamento_Referencia_Estorno == null &&
                                                                                                 x.Tipo_Lancamento_Financeiro != null &&
                                                                                                 x.Tipo_Lancamento_Financeiro.Altera_Valor_Documento &&
                                                                                                 x.Operacao == Enumerados.OperacaoDocFinanceiro.Mais &&
                                                                                                 x.Data_Hora_Recebimento >= new DateTime(1990, 01, 01)).ToList();

                // Same filter as the additions except the operation must be Menos. A posting with
                // any other Operacao value falls into neither list.
                var lancamentosReducao = LancamentosDocReceber.Where(x => x.Documento_Receber.Id_Documento_Receber == Id_Documento_Receber &&
                                                                                                 x.Data_Hora_Recebimento != null &&
                                                                                                 x.Lancamento_Referencia_Estorno == null &&
                                                                                                 x.Tipo_Lancamento_Financeiro != null &&
                                                                                                 x.Tipo_Lancamento_Financeiro.Altera_Valor_Documento &&
                                                                                                 x.Operacao == Enumerados.OperacaoDocFinanceiro.Menos &&
                                                                                                 x.Data_Hora_Recebimento >= new DateTime(1990, 01, 01)).ToList();

                if (lancamentosAcrescimo.Count > 0)
                    valorLancamentosAcrescimo = lancamentosAcrescimo.Sum(x => x.Valor);

                if (lancamentosReducao.Count > 0)
                    valorLancamentosReducao = lancamentosReducao.Sum(x => x.Valor);

                // Net change, negative when reductions are larger; e.g. additions of 5 and
                // reductions of 8 give -3.
                valorAlteradoDocumento = valorLancamentosAcrescimo - valorLancamentosReducao;

                return Valor + valorAlteradoDocumento;
            }
        }

        /// <summary>
        /// The additions half of Valor_Atualizado_Documento, using the same filter, and 0 when
        /// nothing qualifies. While the three filters stay identical, Valor_Atualizado_Documento
        /// equals Valor + Valor_Acrescimo_Documento - Valor_Reducao_Documento. Changing one filter
        /// alone breaks that identity.
        /// </summary>
        public virtual decimal Valor_Acrescimo_Documento
        {
            get
            {
                var valorLancamentosAcrescimo = 0m;

                var lancamentosAcrescimo = LancamentosDocReceber.Where(x => x.Documento_Receber.Id_Documento_Receber == Id_Documento_Receber &&
                                                                                                 x.Data_Hora_Recebimento != null &&
                                                                                                 x.Lancamento_Referencia_Estorno == null &&
                                                                                                 x.Tipo_Lancamento_Financeiro != null &&
                                                                                                 x.Tipo_Lancamento_Financeiro.Altera_Valor_Documento &&
                                                                                                 x.Operacao == Enumerados.OperacaoDocFinanceiro.Mais &&
                                                                                                 x.Data_Hora_Recebimento >= new DateTime(1990, 01, 01)).ToList();


                if (lancamentosAcrescimo.Count > 0)
                    valorLancamentosAcrescimo = lancamentosAcrescimo.Sum(x => x.Valor);

                return valorLancamentosAcrescimo;
            }
        }

        /// <summary>
        /// Sums the qualifying Menos postings as a positive amount, e.g. 3 and 2 give 5. Returns 0
        /// when none qualify.
        /// </summary>
        public virtual decimal Valor_Reducao_Documento
        {
            get
            {
                var valorLancamentosReducao = 0m;

                var lancamentosReducao = LancamentosDocReceber.Where(x => x.Documento_Receber.Id_Documento_Receber == Id_Documento_Receber &&
                                                                                                 x.Data_Hora_Recebimento != null &&
                                                                                                 x.Lancamento_Referencia_Estorno == null &&
                                                                                                 x.Tipo_Lancamento_Financeiro != null &&
                                                                                                 x.Tipo_Lancamento_Financeiro.Altera_Valor_Documento &&
                                                                                                 x.Operacao == Enumerados.OperacaoDocFinanceiro.Menos &&
                                                                                                 x.Data_Hora_Recebimento >= new DateTime(1990, 01, 01)).ToList();

                if (lancamentosReducao.Count > 0)
                    valorLancamentosReducao = lancamentosReducao.Sum(x => x.Valor);

                return valorLancamentosReducao;
            }
        }

        public virtual Enumerados.SituacaoDocFinanceiro Situacao { get; set; }
        public virtual string Numero_Documento_Receber { get; set; }
        public virtual FIN_Carne Carne { get; set; }
        public virtual string Codbarra_Carne { get; set; }
        /// <summary>
        /// Nullable, so it has three states: true, false or unset.
        /// </summary>
        public virtual bool? Tem_Boleto { get; set; }
        public virtual Enumerados.SituacaoBoleto Situacao_Boleto { get; set; }
        public virtual FIN_Plano_De_Contas Plano_De_Contas { get; set; }
        public virtual ORS_Ordem_Servico Ordem_Servico { get; set; }
        public virtual string Codigo_Importacao { get; set; }
        public virtual string Observacao { get; set; }
        public virtual string CheckNum { get; set; }
        public virtual string FitId { get; set; }
        public virtual string NossoNumero { get; set; }
        public virtual COM_Comanda Comanda { get; set; }
        public virtual COM_Comanda_Forma_Pgto Comanda_Forma_Pgto { get; set; }
        public virtual COM_Pacote_Entidade_Forma_Pgto Pacote_Entidade_Forma_Pgto { get; set; }
        public virtual COM_Lote_Comissao Lote_Comissao { get; set; }
        public virtual bool Quitacao_Automatica { get; set; }
        public virtual bool Enviado { get; set; }
        public virtual DateTime? Data_Envio_Email_Aviso_Vencimento { get; set; }
        /// <summary>
        /// Nullable here, while FIN_Plano_De_Contas declares its Tipo_Ocorrencia as a non-nullable
        /// short.
        /// </summary>
        public virtual short? Tipo_Ocorrencia { get; set; }
    }
}
