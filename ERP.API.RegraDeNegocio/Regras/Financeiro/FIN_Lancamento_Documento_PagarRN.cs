/*
 * Holds validation and balance rules for entries on payable documents. Validar dispatches on the
 * validation type given at construction to the include, update or delete handler and returns the
 * shared inconformidades list. RetornarSaldoDocumento is static and independent of validation. It
 * runs two queries over the document's entries, one for Mais entries and one for Menos entries,
 * and adjusts the document's value by their difference.
 */
using ERP.API.Dominio;
using static ERP.API.Dominio.Enumerados;
using ERP.API.Dominio.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ERP.API.RegraDeNegocio.Regras.Financeiro
{
    public class FIN_Lancamento_Documento_PagarRN : EntidadeRN
    {
        /// <summary>
        /// The base constructor receives the model, validation type and list. Validar later reads
        /// _tipoDeValidacao and returns _inconformidades.
        /// </summary>
        public FIN_Lancamento_Documento_PagarRN(IModel model, TipoDeValidacao tipoVal, IList<RegraInvalida> inconformidades) : base(model, tipoVal, inconformidades) { }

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
                // Any other validation type falls through here, and the list comes back as it was
                // passed in.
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
        /// An entry is counted only if it has a payment timestamp on or after a fixed early
        /// threshold, no Lancamento_Referencia_Estorno, and a Tipo_Lancamento_Financeiro with
        /// Altera_Valor_Documento set. Example: a value of 1000 with Mais entries of 50 and Menos
        /// entries of 300 gives 1000 + 50 − 300 = 750.
        /// </summary>
        public static decimal RetornarSaldoDocumento(NHibernate.ISession session, ERP.API.Dominio.Entidades.Financeiro.FIN_Documento_Pagar documento)
        {
            decimal totalCredito = 0;
            decimal totalDebito = 0;
            decimal novoSaldo = 0;

            // listaLancamentosDebito collects the Mais entries, and its sum goes into
            // totalCredito, which raises the balance.
            var listaLancamentosDebito = session.Query<ERP.API.Dominio.Entidades.Financeiro.FIN_Lancamento_Documento_Pagar>()
                .Where(x => x.Documento_Pagar.Id_Documento_Pagar == documento.Id_Documento_Pagar)
                .Where(x => x.Data_Hora_Pagamento.HasValue == true)
                .Where(x => x.Lancamento_Referencia_Estorno == null)
                .Where(x => x.Tipo_Lancamento_Financeiro != null)
                .Where(x => x.Tipo_Lancamento_Financeiro.Altera_Valor_Documento == true)
                .Where(x => x.Operacao == OperacaoDocFinanceiro.Mais)
                .Where(x => x.Data_Hora_Pagamento >= new DateTime(1990, 1, 1))
            .ToList();

            // listaLancamentosCredito collects the Menos entries, and its sum goes into
            // totalDebito, which lowers the balance.
            var listaLancamentosCredito = session.Query<ERP.API.Dominio.Entidades.Financeiro.FIN_Lancamento_Documento_Pagar>()
                .Where(x => x.Documento_Pagar.Id_Documento_Pagar == documento.Id_Documento_Pagar)
                .Where(x => x.Data_Hora_Pagamento.HasValue == true)
                .Where(x => x.Lancamento_Referencia_Estorno == null)
                .Where(x => x.Tipo_Lancamento_Financeiro != null)
                .Where(x => x.Tipo_Lancamento_Financeiro.Altera_Valor_Documento == true)
                .Where(x => x.Operacao == OperacaoDocFinanceiro.Menos)
                .Where(x => x.Data_Hora_Pagamento >= new DateTime(1990, 1, 1))
            .ToList();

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

            // The entries adjust the stored document value rather than replacing it, so a document
            // with no qualifying entries returns its own Valor.
            return (documento.Valor + novoSaldo);
        }


    }
}
