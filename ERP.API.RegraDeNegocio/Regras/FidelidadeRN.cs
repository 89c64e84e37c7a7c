/*
 * Keeps a customer's loyalty points in step with sales, point redemptions and purchase
 * cancellations. AtualizarHistoricoPontuacaoCliente is the entry point: it loads the branch and
 * the person, finds the loyalty rule linked to that person, and acts only when that rule lists the
 * branch. It then uses the two Calcular methods to turn money into points and passes the result to
 * one of three private writers. Those writers add PES_Pessoa_Historico_Pontuacao records and
 * adjust the running totals stored on PES_Pessoa: points, point value, band total and leftover
 * amount. These totals are shared state, because each purchase updates the band total and leftover
 * that the next calculation reads.
 */
using ERP.API.Dominio;
using ERP.API.Dominio.Entidades.Comercial;
using ERP.API.Dominio.Entidades.Fiscal;
using ERP.API.Dominio.Entidades.Logistica;
using ERP.API.Dominio.Entidades.Pessoas;
using static ERP.API.Dominio.Enumerados;
using ERP.API.Dominio.Models;
using ERP.API.Dominio.Models.Fiscal;
using ERP.API.Framework.Repositorio;
using ERP.API.RegraDeNegocio.Regras.Fiscal;
using ERP.API.RegraDeNegocio.Regras.Logistica;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Linq;
using ERP.API.Dominio.Entidades.PDV;
using System;
using System.Data;
using System.Linq;

namespace ERP.API.RegraDeNegocio.Regras
{
    public class FidelidadeRN
    {
        /// <summary>
        /// Converts a sale amount into whole points under the tier that fits the person's band
        /// total. Example: a Valor_Faixa_Pontuacao of 900 plus a sale of 200 gives 1100, so the
        /// tier whose range holds 1100 is used. With a stored leftover of 3 and Valor_Por_Ponto 10,
        /// 203 / 10 floors to 20 points and the new leftover is 3. The session parameter is not
        /// read.
        /// </summary>
        public static decimal CalcularPontuacaoOperacao(ISession session, PES_Fidelidade_Regra regra, PES_Pessoa entidade, decimal valorVenda, out decimal novoValorSobraAcumulado)
        {
            // The out value stays 0 when there is no tier or the sale is not positive, and callers
            // write it back to the person as the new leftover.
            novoValorSobraAcumulado = 0;

            decimal quantidadePontosGerada = 0;
            decimal valorCalculoPontosGerado = 0;
            decimal valorAcumulado = entidade.Valor_Faixa_Pontuacao + valorVenda;

            // Ranges are inclusive at both ends; if tiers overlap, the first matching one in the
            // collection wins.
            PES_Fidelidade_Pontuacao pontuacao = regra.PontuacaoRegra.Where(x => x.Valor_Inicial <= valorAcumulado && x.Valor_Final >= valorAcumulado).FirstOrDefault();

            // When the band total lies outside every range, the tier with the highest Valor_Final
            // is used, so totals above the top tier still earn points. With no tiers at all,
            // pontuacao stays null and no points are produced.
            if (pontuacao == null && regra.PontuacaoRegra.Any())
            {
                var maxValorFinalRegra = regra.PontuacaoRegra.Max(x => x.Valor_Final);
                pontuacao = regra.PontuacaoRegra.Where(x => x.Valor_Final == maxValorFinalRegra).FirstOrDefault();
            }

            if (pontuacao != null && valorVenda > 0)
            {
                // The leftover from earlier sales is added only here, not to the band total that
                // chose the tier.
                valorCalculoPontosGerado = valorVenda + entidade.Valor_Sobra_Acumulado;
                if (valorCalculoPontosGerado >= pontuacao.Valor_Por_Ponto)
                {
                    // Math.Floor drops the fractional point, and the part below one point is
                    // carried as leftover. A Valor_Por_Ponto of zero passes the comparison above
                    // and makes the decimal division throw.
                    quantidadePontosGerada = Math.Floor(valorCalculoPontosGerado / pontuacao.Valor_Por_Ponto);

                    decimal p_sobra = valorCalculoPontosGerado % pontuacao.Valor_Por_Ponto;

                    novoValorSobraAcumulado = p_sobra;

                }
                else
                {
                    // Below the price of one point nothing is earned, and the whole amount is
                    // carried forward; for example, 7 with Valor_Por_Ponto 10 carries 7.
                    novoValorSobraAcumulado = valorCalculoPontosGerado;
                }

            }

            return quantidadePontosGerada;
        }

        /// <summary>
        /// Converts a redeemed money amount into points using the rule's conversion pair,
        /// multiplying before dividing. Example: 25 redeemed with Quantidade_Pontos_Conversao 100
        /// and Valor_Pontos_Convertidos 10 gives floor(25 * 100 / 10) = 250 points. The out
        /// leftover is always 0, and the person is not read.
        /// </summary>
        public static decimal CalcularPontuacaoUtilizada(ISession session, PES_Fidelidade_Regra regra, PES_Pessoa entidade, decimal valorUtilizado, out decimal valorSobraAcumulado)
        {
            decimal quantidadePontosGerada = 0;

            valorSobraAcumulado = 0;

            if (regra != null && valorUtilizado > 0)
            {

                // Fractions of a point are floored away, so 0.05 redeemed at 100 points per 10
                // gives 0.5, which becomes 0 points.
                quantidadePontosGerada = Math.Floor(valorUtilizado * regra.Quantidade_Pontos_Conversao / regra.Valor_Pontos_Convertidos);

            }

            return quantidadePontosGerada;
        }

        /// <summary>
        /// Does the inverse of the redemption conversion, giving the money value of a point count
        /// under the rule attached to the person, rounded to two decimals. Example: 250 points at
        /// 10 per 100 points gives 25.00. It returns 0 when the person or their rule link is
        /// missing.
        /// </summary>
        public static decimal RetornarValorComBaseEmQuantidadePontos(ISession session, int idEntidade, decimal pontos)
        {
            decimal retorno = 0;

            PES_Pessoa entidade = session.Get<PES_Pessoa>(idEntidade);
            if (entidade != null)
            {
                PES_Fidelidade_Regra_Cliente regraCliente = session.Query<PES_Fidelidade_Regra_Cliente>().Where(x => x.Pessoa == entidade).FirstOrDefault();
                if (regraCliente != null)
                {
                    // Math.Round on a decimal uses banker's rounding by default, so a value such
                    // as 0.125 becomes 0.12.
                    retorno = Math.Round((pontos * regraCliente.Regra_Fidelidade.Valor_Pontos_Convertidos) / regraCliente.Regra_Fidelidade.Quantidade_Pontos_Conversao, 2);
                }

            }

            return retorno;
        }
        /// <summary>
        /// Records one loyalty event for a client at a branch. Nothing is written when the person,
        /// the branch or the client rule is missing, or when the rule does not include the branch.
        /// valorFidelidadeUsado is read only for UsoPontosCliente.
        /// </summary>
        public static void AtualizarHistoricoPontuacaoCliente(ISession session, int idCliente, short idFilial, TipoUsoFidelidade tipoUso, int idOperacaoPdv, int idNotaFiscal, decimal valorOperacao, decimal valorFidelidadeUsado)
        {
            decimal pontosOperacao = 0;
            decimal pontosUtilizados = 0;

            decimal novoValorAcumuladoSobra = 0;
            decimal valorSobraAcumulado = 0;

            FIL_Filial filial = session.Get<FIL_Filial>(idFilial);
            PES_Pessoa pessoa = session.Get<PES_Pessoa>(idCliente);

            if (pessoa != null && filial != null)
            {
                // Only the first rule link for the person is used, and
                // RetornarValorComBaseEmQuantidadePontos repeats the same lookup.
                PES_Fidelidade_Regra_Cliente regraCliente = session.Query<PES_Fidelidade_Regra_Cliente>().Where(x => x.Pessoa == pessoa).FirstOrDefault();
                if (regraCliente != null)
                {
                    bool possuiFilialPromocao = false;
                    // The loop keeps scanning after a match; the flag only records whether any of
                    // the rule's branches is this one.
                    foreach (var filialPromocao in regraCliente.Regra_Fidelidade.FiliaisRegra)
                    {
                        if (filialPromocao.Filial == filial)
                        {
                            possuiFilialPromocao = true;
                        }
                    }

                    if (possuiFilialPromocao)
                    {
                        // Every case first computes the points earned on valorOperacao. For
                        // Estorno, the writer replaces those points with the negated values of the
                        // original purchase when it finds one. Any other tipoUso writes nothing
                        // but still reaches the flush.
                        switch (tipoUso)
                        {
                            case TipoUsoFidelidade.CompraCliente:
                                pontosOperacao = CalcularPontuacaoOperacao(session, regraCliente.Regra_Fidelidade, pessoa, valorOperacao, out valorSobraAcumulado);

                                HistoricoComrpaCliente(session, pessoa, idOperacaoPdv, idNotaFiscal, pontosOperacao, valorOperacao, valorSobraAcumulado, TipoUsoFidelidade.CompraCliente);

                                break;
                            case TipoUsoFidelidade.UsoPontosCliente:
                                pontosOperacao = CalcularPontuacaoOperacao(session, regraCliente.Regra_Fidelidade, pessoa, valorOperacao, out valorSobraAcumulado);
                                // The redeemed points come from valorFidelidadeUsado, separately
                                // from the points earned on the same sale.
                                pontosUtilizados = CalcularPontuacaoUtilizada(session, regraCliente.Regra_Fidelidade, pessoa, valorFidelidadeUsado, out novoValorAcumuladoSobra);

                                HistoricoUsoFidelidadeCliente(session, pessoa, idOperacaoPdv, idNotaFiscal, valorFidelidadeUsado, pontosOperacao, pontosUtilizados, valorOperacao, valorSobraAcumulado, novoValorAcumuladoSobra, TipoUsoFidelidade.UsoPontosCliente);

                                break;
                            case TipoUsoFidelidade.Estorno:
                                pontosOperacao = CalcularPontuacaoOperacao(session, regraCliente.Regra_Fidelidade, pessoa, valorOperacao, out valorSobraAcumulado);

                                HistoricoEstornoCompraCliente(session, pessoa, idOperacaoPdv, idNotaFiscal, pontosOperacao, valorOperacao, valorSobraAcumulado, TipoUsoFidelidade.Estorno);

                                break;
                            default:
                                break;
                        }
                        // Each writer has already flushed its own changes before this point.
                        session.Flush();
                    }
                }
            }

        }

        /// <summary>
        /// Writes a purchase record and adds its effect to the person's totals. Valor_Pontuacao is
        /// the money value of the earned points, taken from RetornarValorComBaseEmQuantidadePontos.
        /// The person is saved before the record, and both are flushed together.
        /// </summary>
        private static void HistoricoComrpaCliente(ISession session, PES_Pessoa entidade, int idOperacaoPdv, int idNotaFiscal, decimal pontosOperacao, decimal valorOperacao, decimal valorSobraAcumulado, TipoUsoFidelidade tipoUso)
        {
            decimal ValorPonto = 0;

            PES_Pessoa_Historico_Pontuacao novoHistorico = new PES_Pessoa_Historico_Pontuacao();
            novoHistorico.Pessoa = entidade;

            novoHistorico.Pontos_Operacao = pontosOperacao;
            novoHistorico.Valor_Operacao = valorOperacao;
            novoHistorico.Tipo_Uso = (short)tipoUso;
            novoHistorico.Data_Hora_Emissao = DateTime.Now;
            novoHistorico.Operacao_Pdv = session.Get<PDV_Operacao_Pdv>(idOperacaoPdv);
            novoHistorico.Nota_Fiscal = session.Get<FIS_Nota_Fiscal>(idNotaFiscal);
            novoHistorico.Observacao = "Compra realizada pelo cliente";
            novoHistorico.Valor_Sobra_Acumulado += valorSobraAcumulado;

            ValorPonto = FidelidadeRN.RetornarValorComBaseEmQuantidadePontos(session, entidade.Id_Entidade, pontosOperacao);

            novoHistorico.Valor_Pontuacao = ValorPonto;

            entidade.Quantidade_Pontos += pontosOperacao;
            entidade.Valor_Pontuacao += ValorPonto;
            // The band total grows by the full sale amount and is what CalcularPontuacaoOperacao
            // reads to choose the next tier. The leftover is replaced rather than added to,
            // because the calculation already folded the old leftover in.
            entidade.Valor_Faixa_Pontuacao += valorOperacao;
            entidade.Valor_Sobra_Acumulado = valorSobraAcumulado;

            session.SaveOrUpdate(entidade);

            session.SaveOrUpdate(novoHistorico);

            session.Flush();

        }
        /// <summary>
        /// Records the cancellation of a purchase by reversing the original purchase record. The
        /// caller's pontosOperacao is stored only if no original is found. In that case the
        /// person's totals are left unchanged but are still saved.
        /// </summary>
        private static void HistoricoEstornoCompraCliente(ISession session, PES_Pessoa entidade, int idOperacaoPdv, int idNotaFiscal, decimal pontosOperacao, decimal valorOperacao, decimal valorSobraAcumulado, TipoUsoFidelidade tipoUso)
        {
            PDV_Operacao_Pdv operacaoPdv = session.Get<PDV_Operacao_Pdv>(idOperacaoPdv);
            FIS_Nota_Fiscal notaFiscal = session.Get<FIS_Nota_Fiscal>(idNotaFiscal);
            PES_Pessoa_Historico_Pontuacao novoHistorico = new PES_Pessoa_Historico_Pontuacao();
            novoHistorico.Pessoa = entidade;

            novoHistorico.Pontos_Operacao = pontosOperacao;
            novoHistorico.Valor_Operacao = valorOperacao;
            novoHistorico.Tipo_Uso = (short)tipoUso;
            novoHistorico.Data_Hora_Emissao = DateTime.Now;
            novoHistorico.Operacao_Pdv = operacaoPdv;
            novoHistorico.Nota_Fiscal = notaFiscal;
            novoHistorico.Observacao = "Cancelamento de compra do cliente";

            PES_Pessoa_Historico_Pontuacao compraHistorico = null;
            // The PDV operation takes precedence, and the nota fiscal is searched only when the
            // operation Id does not load. When neither loads, the reversal is skipped.
            if (novoHistorico.Operacao_Pdv != null)
            {
                compraHistorico = session.Query<PES_Pessoa_Historico_Pontuacao>().Where(x => x.Operacao_Pdv == operacaoPdv && x.Tipo_Uso == (short)TipoUsoFidelidade.CompraCliente).FirstOrDefault();
            }
            else if (novoHistorico.Nota_Fiscal != null)
            {
                compraHistorico = session.Query<PES_Pessoa_Historico_Pontuacao>().Where(x => x.Nota_Fiscal == notaFiscal && x.Tipo_Uso == (short)TipoUsoFidelidade.CompraCliente).FirstOrDefault();
            }


            if (compraHistorico != null)
            {

                // The reversal record carries the negated points, amount and point value of the
                // original, so 20 points becomes -20, while the leftover is copied unchanged.
                novoHistorico.Pontos_Operacao = -compraHistorico.Pontos_Operacao;
                novoHistorico.Valor_Operacao = -compraHistorico.Valor_Operacao;
                novoHistorico.Valor_Sobra_Acumulado = compraHistorico.Valor_Sobra_Acumulado;
                novoHistorico.Valor_Pontuacao = -compraHistorico.Valor_Pontuacao;

                // Each total is clamped at zero, so reversing more than remains leaves 0 rather
                // than a negative balance. The band total is reduced by the valorOperacao passed
                // in, not by the original record's amount. The person's leftover is not touched.
                entidade.Quantidade_Pontos -= compraHistorico.Pontos_Operacao;
                if (entidade.Quantidade_Pontos < 0)
                {
                    entidade.Quantidade_Pontos = 0;
                }

                entidade.Valor_Pontuacao -= compraHistorico.Valor_Pontuacao;
                if (entidade.Valor_Pontuacao < 0)
                {
                    entidade.Valor_Pontuacao = 0;
                }

                entidade.Valor_Faixa_Pontuacao -= valorOperacao;
                if (entidade.Valor_Faixa_Pontuacao < 0)
                {
                    entidade.Valor_Faixa_Pontuacao = 0;
                }
            }

            session.SaveOrUpdate(entidade);

            session.SaveOrUpdate(novoHistorico);

            session.Flush();

        }

        /// <summary>
        /// Handles a sale in which points are redeemed by writing two records in order. The first
        /// is a purchase record built like the one in HistoricoComrpaCliente, and it is flushed;
        /// the second is a redemption record. Example: paying 25 in points at 100 points per 10
        /// records 250 points used and 25 in value.
        /// </summary>
        private static void HistoricoUsoFidelidadeCliente(ISession session, PES_Pessoa entidade, int idOperacaoPdv, int idNotaFiscal, decimal valorUsoFidelidade, decimal pontosOperacao, decimal pontosUtilizados, decimal valorOperacao, decimal valorSobraAcumulado, decimal valorSobraOperacaoUtilizacao, TipoUsoFidelidade tipoUso)
        {
            decimal ValorPonto = 0;

            PES_Pessoa_Historico_Pontuacao novoHistoricoCompra = new PES_Pessoa_Historico_Pontuacao();
            novoHistoricoCompra.Pessoa = entidade;

            novoHistoricoCompra.Pontos_Operacao = pontosOperacao;
            novoHistoricoCompra.Valor_Operacao = valorOperacao;
            novoHistoricoCompra.Tipo_Uso = (short)TipoUsoFidelidade.CompraCliente;
            novoHistoricoCompra.Data_Hora_Emissao = DateTime.Now;
            novoHistoricoCompra.Operacao_Pdv = session.Get<PDV_Operacao_Pdv>(idOperacaoPdv);
            novoHistoricoCompra.Nota_Fiscal = session.Get<FIS_Nota_Fiscal>(idNotaFiscal);
            novoHistoricoCompra.Observacao = "Compra realizada pelo cliente";
            novoHistoricoCompra.Valor_Sobra_Acumulado += valorSobraAcumulado;

            ValorPonto = FidelidadeRN.RetornarValorComBaseEmQuantidadePontos(session, entidade.Id_Entidade, pontosOperacao);

            novoHistoricoCompra.Valor_Pontuacao = ValorPonto;

            entidade.Quantidade_Pontos += pontosOperacao;
            entidade.Valor_Pontuacao += ValorPonto;
            entidade.Valor_Faixa_Pontuacao += valorOperacao;
            entidade.Valor_Sobra_Acumulado = valorSobraAcumulado;

            session.SaveOrUpdate(entidade);

            session.SaveOrUpdate(novoHistoricoCompra);

            session.Flush();

            // The redemption record stores the money used both as Valor_Operacao and as
            // Valor_Pontuacao, with the converted point count in Pontos_Operacao.
            PES_Pessoa_Historico_Pontuacao novoHistoricoUsoFidelidade = new PES_Pessoa_Historico_Pontuacao();
            novoHistoricoUsoFidelidade.Pessoa = entidade;
            novoHistoricoUsoFidelidade.Tipo_Uso = (short)tipoUso;
            novoHistoricoUsoFidelidade.Data_Hora_Emissao = DateTime.Now;
            novoHistoricoUsoFidelidade.Operacao_Pdv = session.Get<PDV_Operacao_Pdv>(idOperacaoPdv);
            novoHistoricoUsoFidelidade.Nota_Fiscal = session.Get<FIS_Nota_Fiscal>(idNotaFiscal);
            novoHistoricoUsoFidelidade.Observacao = "Utilização de pontos pelo cliente";

            novoHistoricoUsoFidelidade.Valor_Operacao = valorUsoFidelidade;
            novoHistoricoUsoFidelidade.Valor_Sobra_Acumulado = valorSobraOperacaoUtilizacao;

            novoHistoricoUsoFidelidade.Pontos_Operacao = pontosUtilizados;
            novoHistoricoUsoFidelidade.Valor_Pontuacao = valorUsoFidelidade;


            // Unlike the reversal path, these subtractions are not clamped at zero. The redemption
            // leftover is added to the leftover just set from the purchase, and
            // CalcularPontuacaoUtilizada always supplies 0 for it.
            entidade.Quantidade_Pontos -= pontosUtilizados;
            entidade.Valor_Pontuacao -= valorUsoFidelidade;
            entidade.Valor_Sobra_Acumulado += valorSobraOperacaoUtilizacao;

            session.SaveOrUpdate(entidade);

            session.SaveOrUpdate(novoHistoricoUsoFidelidade);

            session.Flush();


        }

    }
}
