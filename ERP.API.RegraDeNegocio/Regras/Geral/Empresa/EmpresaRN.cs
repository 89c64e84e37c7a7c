/*
 * Validates a company model and its configuration on include and update, collecting one message
 * per problem into _inconformidades. Validar sends both cases to ValidarInformacoes and ignores
 * every other validation type. That method checks the name first. It then requires
 * ConfiguracaoEmpresa and a default potential entity, and stops early if either is missing. After
 * that it checks each remaining configured id or percentage on its own against -1, the value that
 * stands for nothing selected. A single pass can therefore add many messages, each prefixed with a
 * dash.
 */
using System.Collections.Generic;
using ERP.API.Dominio;
using static ERP.API.Dominio.Enumerados;
using ERP.API.Dominio.Models;
using ERP.API.Dominio.Models.Geral.Empresa;
using ERP.API.Framework.Repositorio;

namespace ERP.API.RegraDeNegocio.Regras.Geral.Empresa
{
    public class EmpresaRN : EntidadeRN
    {

        public EmpresaRN(IModel model, TipoDeValidacao tipoVal, IList<RegraInvalida> inconformidades) : base(model, tipoVal, inconformidades)
        {
        }

        public override IList<RegraInvalida> Validar()
        {
            // Exclusion and any other type add nothing, so the list is returned as it arrived.
            switch (_tipoDeValidacao)
            {
                case TipoDeValidacao.AoIncluir:
                    ValidarAoIncluir();
                    break;
                case TipoDeValidacao.AoAtualizar:
                    ValidarAoAtualizar();
                    break;
            }

            return _inconformidades;
        }

        private void ValidarAoIncluir()
        {
            ValidarInformacoes();
        }

        private void ValidarAoAtualizar()
        {
            ValidarInformacoes();
        }

        /// <summary>
        /// Requires _model to be an EmpresaModel, since the as cast gives null for any other type.
        /// </summary>
        private void ValidarInformacoes()
        {
            var rep = RepositorioFactory<IEntidade>.CriarRepositorio();

            var model = _model as EmpresaModel;

            // A null or empty name adds a message but does not stop the remaining checks.
            if (string.IsNullOrEmpty(model.NomeEmpresa))
            {
                _inconformidades.Add(new RegraInvalida("- O nome é obrigatório"));
            }

            // Without a configuration none of the later checks can read their fields, so
            // validation ends here after this one message.
            if (model.ConfiguracaoEmpresa == null)
            {
                _inconformidades.Add(new RegraInvalida("- As configurações da empresa não foram informadas"));
                return;
            }

            // A missing default potential entity also ends validation, which skips every CME, Nop
            // and financial-document check below. For example, a model with an empty name and
            // IdPotencialEntidadePadrao -1 gets exactly two messages.
            if (model.ConfiguracaoEmpresa.IdPotencialEntidadePadrao == -1)
            {
                _inconformidades.Add(new RegraInvalida("- Selecione um potencial entidade padrão"));
                return;
            }

            // From here on every check is independent: each field equal to -1 adds its own message
            // and validation continues. For example, a configuration with only IdCmeVenda and
            // IdNopVendaEcf at -1 gets two messages.
            if (model.ConfiguracaoEmpresa.IdCmeVenda == -1)
            {
                _inconformidades.Add(new RegraInvalida("- Selecione um CME de venda"));
            }

            if (model.ConfiguracaoEmpresa.IdCmeDevolucao == -1)
            {
                _inconformidades.Add(new RegraInvalida("- Selecione um CME de devolução"));
            }

            if (model.ConfiguracaoEmpresa.IdCmeEntradaReservaEstoque == -1)
            {
                _inconformidades.Add(new RegraInvalida("- Selecione um CME de entrada para reserva de estoque"));
            }

            if (model.ConfiguracaoEmpresa.IdCmeSaidaParaReservaEstoque == -1)
            {
                _inconformidades.Add(new RegraInvalida("- Selecione um CME de saida para reserva de estoque"));
            }

            // The Nop block keeps separate entries for consignment in and out, purchase and sale
            // returns, ICMS normal versus ICMS ST, PDV billing, and service orders inside versus
            // outside the UF. Each of these must be chosen on its own.
            if (model.ConfiguracaoEmpresa.IdNopConsignacaoEntrada == -1)
            {
                _inconformidades.Add(new RegraInvalida("- Selecione uma Nop de consignação de entrada"));
            }

            if (model.ConfiguracaoEmpresa.IdNopConsignacaoSaida == -1)
            {
                _inconformidades.Add(new RegraInvalida("- Selecione uma Nop de consignação de saida"));
            }

            if (model.ConfiguracaoEmpresa.IdNopDevolucaoCompra == -1)
            {
                _inconformidades.Add(new RegraInvalida("- Selecione uma Nop de devolução de compra"));
            }

            if (model.ConfiguracaoEmpresa.IdNopDevolucaoVenda == -1)
            {
                _inconformidades.Add(new RegraInvalida("- Selecione uma Nop de devolução de venda"));
            }

            if (model.ConfiguracaoEmpresa.IdNopFaturamentoIcmsNormal == -1)
            {
                _inconformidades.Add(new RegraInvalida("- Selecione uma Nop de Faturamento ICMS normal"));
            }

            if (model.ConfiguracaoEmpresa.IdNopFaturamentoIcmsSt == -1)
            {
                _inconformidades.Add(new RegraInvalida("- Selecione uma Nop de Faturamento ICMS ST"));
            }

            if (model.ConfiguracaoEmpresa.IdNopFaturamentoPdvIcmsNormal == -1)
            {
                _inconformidades.Add(new RegraInvalida("- Selecione uma Nop de Faturamento para o PDV com ICMS normal"));
            }

            if (model.ConfiguracaoEmpresa.IdNopFaturamentoPdvIcmsSt == -1)
            {
                _inconformidades.Add(new RegraInvalida("- Selecione uma Nop de Faturamento para o PDV com ICMS ST"));
            }

            if (model.ConfiguracaoEmpresa.IdNopOrdemServicoDentroUf == -1)
            {
                _inconformidades.Add(new RegraInvalida("- Selecione uma Nop de ordem de serviço para dentro da UF"));
            }

            if (model.ConfiguracaoEmpresa.IdNopOrdemServicoForaUf == -1)
            {
                _inconformidades.Add(new RegraInvalida("- Selecione uma Nop de ordem de serviço para fora da UF"));
            }

            if (model.ConfiguracaoEmpresa.IdNopVendaEcf == -1)
            {
                _inconformidades.Add(new RegraInvalida("- Selecione uma Nop venda por ECF"));
            }

            // Financial document types are required separately for sales-order billing, cheques,
            // pending items, credit cards and commissions.
            if (model.ConfiguracaoEmpresa.IdTipoDocumentoFinanceiroFaturamentoPedidoVenda == -1)
            {
                _inconformidades.Add(new RegraInvalida("- Selecione um documento financeiro, para faturamento de pedido de venda"));
            }

            if (model.ConfiguracaoEmpresa.IdTipoDocumentoFinanceiroCheque == -1)
            {
                _inconformidades.Add(new RegraInvalida("- Selecione um documento financeiro para cheques"));
            }

            if (model.ConfiguracaoEmpresa.IdTipoDocumentoFinanceiroPendencia == -1)
            {
                _inconformidades.Add(new RegraInvalida("- Selecione um documento financeiro para pendencias"));
            }

            if (model.ConfiguracaoEmpresa.idTipoDocumentoFinanceiroCartaoCredito == -1)
            {
                _inconformidades.Add(new RegraInvalida("- Selecione um documento financeiro para cartão de crédito"));
            }

            if (model.ConfiguracaoEmpresa.IdTipoDocumentoFinanceiroComissao == -1)
            {
                _inconformidades.Add(new RegraInvalida("- Selecione um documento financeiro para comissão"));
            }

            // The percentages also use -1 for "not informed", so only -1 is rejected. For example,
            // PercentualJurosReceber 0 adds no message and counts as a valid zero rate.
            if (model.ConfiguracaoEmpresa.PercentualJurosReceber == -1)
            {
                _inconformidades.Add(new RegraInvalida("- Informe um percentual de juros por atraso "));
            }

            if (model.ConfiguracaoEmpresa.PercentualMultaReceber == -1)
            {
                _inconformidades.Add(new RegraInvalida("- Informe um percentual de multa por atraso "));
            }

            // The last two checks require the entry types used to post late-payment interest and
            // fines.
            if (model.ConfiguracaoEmpresa.IdTipoLancamentoJuro == -1)
            {
                _inconformidades.Add(new RegraInvalida("- Informe um lançamento percentual mensal de juros por atraso"));
            }

            if (model.ConfiguracaoEmpresa.IdTipoLancamentoMulta == -1)
            {
                _inconformidades.Add(new RegraInvalida("- Informe um lançamento percentual de multa por atraso"));
            }
        }
    }
}
