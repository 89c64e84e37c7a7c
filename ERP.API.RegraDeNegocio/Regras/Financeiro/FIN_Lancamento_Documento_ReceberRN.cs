/*
 * Holds validation and balance rules for entries on receivable documents. It mirrors the payable
 * version, with receipt timestamps in place of payment timestamps. Validar dispatches on the
 * validation type given at construction and returns the shared inconformidades list. The static
 * RetornarSaldoDocumento adds the sum of the document's Mais entries to its value and subtracts
 * the sum of its Menos entries.
 */
using ERP.API.Dominio;
using static ERP.API.Dominio.Enumerados;
using ERP.API.Dominio.Models;
using NHibernate.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ERP.API.RegraDeNegocio.Regras.Financeiro
{
    public class FIN_Lancamento_Documento_ReceberRN : EntidadeRN
    {
        /// <summary>
        /// The base constructor receives the model, validation type and list. Validar later reads
        /// _tipoDeValidacao and returns _inconformidades.
        /// </summary>
        public FIN_Lancamento_Documento_ReceberRN(IModel model, TipoDeValidacao tipoVal, IList<RegraInvalida> inconformidades) : base(model, tipoVal, inconformidades) { }

        public override IList<RegraInvalida> Validar()
        {
            switch (_tipoDeValidacao)
            {
                case TipoDeValidacao.AoIncluir:
                    ValidarAoIncluir();
                    break;
                case TipoDeValidacao.AoAtualizar:
                    ValidarAoAtualizar();
                    break;
                case TipoDeValidacao.AoExcluir:
                    ValidarAoExcluir();
                    break;
                // Any other validation type falls through here, and the list comes back unchanged.
                default:
                    break;
            }
            return _inconformidades;
        }

        public void ValidarAoIncluir()
        {
            ValidarCamposObrigatorios();
        }

        public void ValidarAoAtualizar()
        {            
            ValidarCamposObrigatorios();
        }

        public void ValidarAoExcluir()
        {         
        }

        private void ValidarCamposObrigatorios()
        {

        }

        /// <summary>
        /// An entry counts only if it has a receipt timestamp on or after a fixed early threshold,
        /// no Lancamento_Referencia_Estorno, and a type with Altera_Valor_Documento set. Example: a
        /// value of 500 with Mais entries of 20 and Menos entries of 120 gives 500 + 20 − 120 =
        /// 400.
        /// </summary>
        public static decimal RetornarSaldoDocumento(NHibernate.ISession session, ERP.API.Dominio.Entidades.Financeiro.FIN_Documento_Receber documento)
        {
            decimal totalCredito = 0;
            decimal totalDebito = 0;
            decimal novoSaldo = 0;

            // Each query uses one combined predicate with the same filters, differing only in
            // Operacao. The Mais list feeds totalCredito.
            var listaLancamentosDebito = session.Query<ERP.API.Dominio.Entidades.Financeiro.FIN_Lancamento_Documento_Receber>().Where(x => x.Documento_Receber.Id_Documento_Receber == documento.Id_Documento_Receber && x.Data_Hora_Recebimento.HasValue == true && x.Lancamento_Referencia_Estorno == null && x.Tipo_Lancamento_Financeiro != null && x.Tipo_Lancamento_Financeiro.Altera_Valor_Documento == true && x.Operacao == OperacaoDocFinanceiro.Mais && x.Data_Hora_Recebimento >= new DateTime(1990, 1, 1)).ToList();
            var listaLancamentosCredito = session.Query<ERP.API.Dominio.Entidades.Financeiro.FIN_Lancamento_Documento_Receber>().Where(x => x.Documento_Receber.Id_Documento_Receber == documento.Id_Documento_Receber && x.Data_Hora_Recebimento.HasValue == true && x.Lancamento_Referencia_Estorno == null && x.Tipo_Lancamento_Financeiro != null && x.Tipo_Lancamento_Financeiro.Altera_Valor_Documento == true && x.Operacao == OperacaoDocFinanceiro.Menos && x.Data_Hora_Recebimento >= new DateTime(1990, 1, 1)).ToList();

            // With no matching entries, the total stays at 0.
            if (listaLancamentosDebito.Count() > 0)
            {
                totalCredito = listaLancamentosDebito.Sum(x => x.Valor);
            }

            if (listaLancamentosCredito.Count() > 0)
            {
                totalDebito = listaLancamentosCredito.Sum(x => x.Valor);
            }

            novoSaldo = (totalCredito - totalDebito);

            // The entries adjust the stored Valor rather than replacing it.
            return (documento.Valor + novoSaldo);
        }
    }
}
