using System;
using System.Collections.Generic;
using System.Linq;

using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Dominio.Entidades.Sistema;
using Lansazo.Framework.Util;
using static Lansazo.Dominio.Entidades.Enumerados;

namespace Lansazo.Dominio.Entidades.Financeiro
{
    /// <summary>
    /// Classe de entidade de Documento a Pagar
    /// </summary>
    public class FIN_Documento_Pagar : IEntidade
    {
        /// <summary>
        /// Starts with an empty list so the computed value properties below can query
        /// LancamentosDocPagar on a new document. Assigning null later makes them throw.
        /// </summary>
        public FIN_Documento_Pagar()
        {
            this.LancamentosDocPagar = new List<FIN_Lancamento_Documento_Pagar>();
        }

        #region Propriedades
        /// <summary>
        /// Coleçao de lancamentos do documento a pagar
        /// </summary>
        public virtual IList<FIN_Lancamento_Documento_Pagar> LancamentosDocPagar { get; set; }
        /// <summary>
        /// Código do documento a pagar
        /// </summary>
        public virtual int Id_Documento_Pagar { get; set; }
        /// <summary>
        /// Tipo de documento financeiro
        /// </summary>
        public virtual FIN_Tipo_Documento_Financeiro Tipo_Documento_Financeiro { get; set; }
        /// <summary>
        /// Entidade que solicitou a geração deste documento
        /// </summary>
        public virtual PES_Entidade Entidade { get; set; }
        /// <summary>
        /// Filial que gerou o documento
        /// </summary>
        public virtual PES_Filial Filial_Geracao { get; set; }
        /// <summary>
        /// Usuário que cadastrou o documento
        /// </summary>
        public virtual SIS_Usuario Usuario_Cadastro { get; set; }
        /// <summary>
        /// Data e hora em que foi cadastrado
        /// </summary>
        public virtual DateTime Data_Hora_Cadastro { get; set; }
        /// <summary>
        /// Data de emissão do documento
        /// </summary>
        public virtual DateTime Data_Emissao { get; set; }
        /// <summary>
        /// Data de vencimento atual do documento
        /// </summary>
        public virtual DateTime Data_Vencimento { get; set; }
        /// <summary>
        /// Data de vencimento original do documento
        /// </summary>
        public virtual DateTime Data_Vencimento_Original { get; set; }
        /// <summary>
        /// Usuario que fez a quitação financeira do documento
        /// </summary>
        public virtual SIS_Usuario Usuario_Quitacao { get; set; }
        /// <summary>
        /// Data da quitacão do documento
        /// </summary>
        public virtual DateTime? Data_Quitacao { get; set; }
        /// <summary>
        /// Usuario que estornou o documento
        /// </summary>
        public virtual SIS_Usuario Usuario_Estorno { get; set; }
        /// <summary>
        /// Data e hora do estorno do documento
        /// </summary>
        public virtual DateTime? Data_Hora_Estorno { get; set; }
        /// <summary>
        /// Valor do documento a pagar
        /// </summary>
        public virtual decimal Valor { get; set; }
        /// <summary>
        /// Saldo atual do documento a pagar
        /// </summary>
        public virtual decimal Saldo { get; set; }
        /// <summary>
        /// Situação financeira do documento a pagar
        /// </summary>
        public virtual SituacaoDocFinanceiro Situacao { get; set; }
        /// <summary>
        /// Informa se o documento está autorizado, caso o tipo de documento financeiro seja marcado "Necessita de autorização" 
        /// será tratado de acordo com a configuração da filial
        /// </summary>
        public virtual bool Autorizado { get; set; }
        /// <summary>
        /// Usuário que autorizou o documento
        /// </summary>
        public virtual SIS_Usuario Usuario_Autorizacao { get; set; }
        /// <summary>
        /// Data e hora da autorização do documento
        /// </summary>
        public virtual DateTime? Data_Hora_Autorizacao { get; set; }
        /// <summary>
        /// Indica se o documento está em compromisso. Caso o tipo do documento financeiro esteja marcado para usar compromisso
        /// então somente os documentos em compromisso serão baixados durante os pagamentos tratando a decisão de pagamento
        /// parcial ou não.
        /// </summary>
        public virtual bool Compromisso { get; set; }
        /// <summary>
        /// Usuario que marcou o documento em compromisso
        /// </summary>
        public virtual SIS_Usuario Usuario_Compromisso { get; set; }
        /// <summary>
        /// Data e hora que o documento foi marcado em compromisso
        /// </summary>
        public virtual DateTime? Data_Hora_Compromisso { get; set; }
        /// <summary>
        /// Ultimo usuario que alterou o documento
        /// </summary>
        public virtual SIS_Usuario Usuario_Alteracao { get; set; }
        /// <summary>
        /// Data e hora da última alteração
        /// </summary>
        public virtual DateTime? Data_Hora_Alteracao { get; set; }
        /// <summary>
        /// Numero do documento a pagar
        /// </summary>
        public virtual String Numero_Documento_Pagar { get; set; }
        /// <summary>
        /// Centro de custo
        /// </summary>
        public virtual FIN_Centro_Custo Centro_Custo { get; set; }
        /// <summary>
        /// Plano de contas que refere o documento
        /// </summary>
        public virtual FIN_Plano_De_Contas Plano_De_Contas { get; set; }
        /// <summary>
        /// Campo de identificação na importação de um documento a pagar
        /// </summary>
        public virtual string Id_Importacao { get; set; }
        /// <summary>
        /// Campo de observação
        /// </summary>
        public virtual string Observacao { get; set; }
        /// <summary>
        /// Código de importação
        /// </summary>
        public virtual string Codigo_Importacao { get; set; }
        /// <summary>
        /// Tipo de Ocorrência
        /// </summary>
        public virtual Int16? Tipo_Ocorrencia { get; set; }

        /// <summary>
        /// Current value is Valor plus paid Mais lançamentos minus paid Menos lançamentos. Only
        /// types that alter the document value and do not make the quitação count. Example: Valor
        /// 100.00, a Mais of 12.50 and a Menos of 5.00 give 107.50.
        /// </summary>
        public virtual decimal Valor_Atualizado_Documento
        {
            get
            {
                decimal Valor_Mais = 0;
                decimal Valor_Menos = 0;
                decimal Valor_Atualizado = 0;

                // Every lançamento in the list must have Documento_Pagar set, or this query
                // throws. Lançamentos without Data_Hora_Pagamento are left out, as are those
                // carrying a Lancamento_Referencia_Estorno and those paid before 1990-01-01.
                var LancamentosMais = ((from x in this.LancamentosDocPagar where x.Documento_Pagar.Id_Documento_Pagar == this.Id_Documento_Pagar
                                        where x.Data_Hora_Pagamento != null
                                        where x.Lancamento_Referencia_Estorno == null
                                        where x.Tipo_Lancamento_Financeiro != null
                                        where x.Tipo_Lancamento_Financeiro.Altera_Valor_Documento == true
                                        where x.Tipo_Lancamento_Financeiro.Faz_Quitacao == false
                                        where x.Operacao == OperacaoDocFinanceiro.Mais
                                        where x.Data_Hora_Pagamento >= new DateTime(1990, 1, 1)
                                        select x)).ToList();

                // Same filters as the Mais query, with OperacaoDocFinanceiro.Menos. Change a
                // condition in both queries together, or increases and reductions will be counted
                // by different rules.
                var LancamentosMenos = ((from x in this.LancamentosDocPagar
                                         where x.Documento_Pagar.Id_Documento_Pagar == this.Id_Documento_Pagar
                                         where x.Data_Hora_Pagamento != null
                                         where x.Lancamento_Referencia_Estorno == null
                                         where x.Tipo_Lancamento_Financeiro != null
                                         where x.Tipo_Lancamento_Financeiro.Altera_Valor_Documento == true
                                         where x.Tipo_Lancamento_Financeiro.Faz_Quitacao == false
                                         where x.Operacao == OperacaoDocFinanceiro.Menos
                                         where x.Data_Hora_Pagamento >= new DateTime(1990, 1, 1)
                                         select x)).ToList();

                if (LancamentosMais.Count() > 0)
                    Valor_Mais = LancamentosMais.Sum(x => x.Valor);

                if (LancamentosMenos.Count() > 0)
                    Valor_Menos = LancamentosMenos.Sum(x => x.Valor);

                // Negative when reductions exceed increases, so the result can fall below Valor.
                Valor_Atualizado = Valor_Mais - Valor_Menos;

                return (this.Valor + Valor_Atualizado);
            }
        }

        /// <summary>
        /// Sum of paid Mais lançamentos whose type alters the document value, or 0 when none match.
        /// Unlike Valor_Atualizado_Documento, Faz_Quitacao is not filtered here, so quitação types
        /// count. Valor + Valor_Acrescimo_Documento - Valor_Reducao_Documento can therefore differ
        /// from Valor_Atualizado_Documento.
        /// </summary>
        public virtual decimal Valor_Acrescimo_Documento
        {
            get
            {
                decimal Valor_Mais = 0;

                var LancamentosMais = ((from x in this.LancamentosDocPagar
                                        where x.Documento_Pagar.Id_Documento_Pagar == this.Id_Documento_Pagar
                                        where x.Data_Hora_Pagamento != null
                                        where x.Lancamento_Referencia_Estorno == null
                                        where x.Tipo_Lancamento_Financeiro != null
                                        where x.Tipo_Lancamento_Financeiro.Altera_Valor_Documento == true
                                        where x.Operacao == OperacaoDocFinanceiro.Mais
                                        where x.Data_Hora_Pagamento >= new DateTime(1990, 1, 1)
                                        select x)).ToList();

                if (LancamentosMais.Count() > 0)
                    Valor_Mais = LancamentosMais.Sum(x => x.Valor);

                return Valor_Mais;
            }
        }

        /// <summary>
        /// Mirror of Valor_Acrescimo_Documento for Menos lançamentos, also without the Faz_Quitacao
        /// filter. Returns 0 when none match.
        /// </summary>
        public virtual decimal Valor_Reducao_Documento
        {
            get
            {
                decimal Valor_Menos = 0;

                var LancamentosMenos = ((from x in this.LancamentosDocPagar
                                         where x.Documento_Pagar.Id_Documento_Pagar == this.Id_Documento_Pagar
                                         where x.Data_Hora_Pagamento != null
                                         where x.Lancamento_Referencia_Estorno == null
                                         where x.Tipo_Lancamento_Financeiro != null
                                         where x.Tipo_Lancamento_Financeiro.Altera_Valor_Documento == true
                                         where x.Operacao == OperacaoDocFinanceiro.Menos
                                         where x.Data_Hora_Pagamento >= new DateTime(1990, 1, 1)
                                         select x)).ToList();

                if (LancamentosMenos.Count() > 0)
                    Valor_Menos = LancamentosMenos.Sum(x => x.Valor);

                return Valor_Menos;
            }
        }

        /// <summary>
        /// Campo CheckNum. Utilizado na importação de extratos. Indica o número do documento original.
        /// </summary>
        public virtual string CheckNum { get; set; }

        /// <summary>
        /// Campo FitID. Utilizado na importação de extratos. Indica o número de controle do documento original.
        /// </summary>
        public virtual string FitId { get; set; }

        #endregion
    }
}
