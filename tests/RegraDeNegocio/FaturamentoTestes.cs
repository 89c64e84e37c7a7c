/*
 * Runs PDV operations through FaturamentoRN.Processar_Operacao_Pdv and checks what they leave in
 * finance and sales. The cases are a receipt that settles a receivable with cash and a cheque,
 * cash shortage and surplus entries, and an online sales order. Operacao saves an operation for
 * the shared branch and user. Pagamento attaches a single-instalment payment paid up front and due
 * in 30 days. ContaCaixa makes sure bank account 1 exists, since the cash entries are expected
 * there. After processing, each test reads again from the session so it checks stored rows,
 * clearing it first where it needs fresh reads.
 */
using System;
using System.Linq;
using ERP.API.Dominio;
using ERP.API.Dominio.Entidades.Comercial;
using ERP.API.Dominio.Entidades.Financeiro;
using ERP.API.Dominio.Entidades.Operacao;
using ERP.API.Dominio.Entidades.PDV;
using ERP.API.Dominio.Entidades.Pessoas;
using ERP.API.RegraDeNegocio.Regras;
using Xunit;
using static ERP.API.Dominio.Enumerados;

namespace Testes.RegraDeNegocio
{
    public class FaturamentoTestes
    {
        static OPR_Operacao Operacao(TipoOperacao tipo, PES_Pessoa pessoa) => Mundo.Salva(new OPR_Operacao { Tipo = tipo, Filial = Mundo.Filial, Pessoa = pessoa, Data_Hora_Cadastro = DateTime.Now, Usuario_Cadastro = Mundo.Usuario, Usuario_Vendedor = Mundo.Usuario });

        /// <summary>
        /// codigo fills Codigo_Autorizacao; for the cheque payment it becomes the number of the
        /// receivable that processing opens.
        /// </summary>
        static void Pagamento(OPR_Operacao operacao, short meio, decimal valor, string codigo = "") =>
            Mundo.Salva(new OPR_Operacao_Pagamento { Operacao = operacao, Meio_Pagamento = meio, Valor = valor, Codigo_Autorizacao = codigo, Parcela = 1, Data_Vencimento = DateTime.Today.AddDays(30), Indicador_Pagamento = IndicadorFormaPagamento.PagamentoAvista });

        static void ContaCaixa()
        {
            // Looks for id 1 before inserting, so calling it again on the same database adds no
            // second account; the shortage test expects its entry on id 1.
            if (Mundo.Rep.Retorna<FIN_Conta_Bancaria>((short)1) == null)
                Mundo.Salva(new FIN_Conta_Bancaria { Nome = "Caixa", Banco = Mundo.Salva(new FIN_Banco { Codigo_Banco = "000", Nome = "Caixa interno" }) });
        }

        [Fact]
        public void Recebimento_quita_o_documento_lanca_o_dinheiro_no_caixa_e_abre_o_cheque_a_receber()
        {
            Mundo.Preparar();
            ContaCaixa();
            FIN_Tipo_Documento_Financeiro cheque = null;
            foreach (var nome in new[] { "Boleto", "Cheque" }) // o cheque não fica com o id 2, o código do meio de pagamento
                cheque = Mundo.Salva(new FIN_Tipo_Documento_Financeiro { Nome = nome, Tipo_Lancamento_Financeiro_Abertura = Mundo.Abertura, Tipo_Lancamento_Financeiro_Quitacao = Mundo.Quitacao, Tipo_Lancamento_Financeiro_Acrescimo = Mundo.Acrescimo, Tipo_Lancamento_Financeiro_Desconto = Mundo.Desconto });
            var s = Mundo.Rep.RepositorioSession;
            var config = s.Get<EMP_Configuracao_Empresa>(Mundo.Empresa.Id_Empresa);
            // The company config points cheques at the saved Cheque type and pendencies at
            // Duplicata; the new cheque receivable is expected to carry the Cheque type.
            config.Id_Tipo_Documento_Financeiro_Cheque = cheque.Id_Tipo_Documento_Financeiro;
            config.Id_Tipo_Documento_Financeiro_Pendencia = Mundo.Duplicata.Id_Tipo_Documento_Financeiro;
            s.Flush();
            var cliente = Mundo.Pessoa("Cliente do carnê", Mundo.Campinas);
            var doc = Mundo.Salva(new FIN_Documento_Receber { Numero_Documento_Receber = "CAR-1", Pessoa = cliente, Tipo_Documento_Financeiro = Mundo.Duplicata, Filial_Geracao = Mundo.Filial, Usuario_Cadastro = Mundo.Usuario, Data_Hora_Cadastro = DateTime.Now, Data_Emissao = DateTime.Today, Data_Vencimento = DateTime.Today, Data_Vencimento_Original = DateTime.Today, Valor = 100, Saldo = 100, Situacao = SituacaoDocFinanceiro.Aberto });
            var operacao = Operacao(TipoOperacao.Recebimento, cliente);
            // Interest 2 plus fine 1 make the acréscimo of 3, offset by the discount of 3, so
            // settling 100 brings the balance to 0.
            Mundo.Salva(new OPR_Operacao_Recebimento { Operacao = operacao, Documento_Receber = doc, Valor_Juros = 2, Valor_Multa = 1, Valor_Desconto = 3, Valor_Total = 100 });
            // The 100 is paid as 60 by method 1 and 40 by method 2 with cheque number 000123; only
            // the 60 becomes a bank entry, and the 40 becomes a new open receivable with one
            // entry.
            Pagamento(operacao, 1, 60);
            Pagamento(operacao, 2, 40, "000123");

            FaturamentoRN.Processar_Operacao_Pdv(operacao);

            s = Mundo.Rep.RepositorioSession;
            s.Clear();
            doc = s.Get<FIN_Documento_Receber>(doc.Id_Documento_Receber);
            Assert.Equal(new object[] { SituacaoDocFinanceiro.Quitado, 0m }, new object[] { doc.Situacao, doc.Saldo });
            // Entries are ordered by id, so the expected order is acréscimo, discount, then
            // settlement; values are formatted in pt-BR, giving 3,00 and 100,00.
            Assert.Equal(new[] { "Acréscimo 3,00", "Desconto 3,00", "Quitação 100,00" }, doc.LancamentosDocReceber.OrderBy(x => x.Id_Lancamento_Documento_Receber).Select(x => x.Historico + " " + x.Valor.ToString("N2", new System.Globalization.CultureInfo("pt-BR"))));
            Assert.Equal(60m, s.Query<FIN_Lancamento_Bancario>().Single(x => x.Operacao_Pagamento.Operacao.Id_Operacao == operacao.Id_Operacao).Valor);
            var docCheque = s.Query<FIN_Documento_Receber>().Single(x => x.Numero_Documento_Receber == "000123");
            Assert.Equal(new object[] { "Cheque", 40m, 1 }, new object[] { docCheque.Tipo_Documento_Financeiro.Nome, docCheque.Saldo, docCheque.LancamentosDocReceber.Count });
            // The newest PDV operation row must record the operation type as a short.
            Assert.Equal((short)TipoOperacao.Recebimento, s.Query<PDV_Operacao_Pdv>().OrderByDescending(x => x.Id_Operacao).First().Operacao);

            // receber de novo o documento já quitado: a recusa chega a quem chamou
            var repetida = Operacao(TipoOperacao.Recebimento, cliente);
            Mundo.Salva(new OPR_Operacao_Recebimento { Operacao = repetida, Documento_Receber = doc, Valor_Total = 100 });
            Pagamento(repetida, 1, 100);
            // Any exception type is accepted, but its message must name the document CAR-1.
            Assert.Equal("O documento CAR-1 já está quitado.", Assert.ThrowsAny<Exception>(() => FaturamentoRN.Processar_Operacao_Pdv(repetida)).Message);
        }

        [Fact]
        public void Falta_e_sobra_de_caixa_viram_lancamentos_na_conta_caixa()
        {
            Mundo.Preparar();
            ContaCaixa();
            // Shortage is a payment-type operation and surplus a receipt-type one, both with no
            // person; their bank entries must come out as a debit of 5 and a credit of 7.
            var falta = Operacao(TipoOperacao.LancamentoPagamento, null);
            Pagamento(falta, 98, 5);
            var sobra = Operacao(TipoOperacao.LancamentoRecebimento, null);
            Pagamento(sobra, 97, 7);
            FaturamentoRN.Processar_Operacao_Pdv(falta);
            FaturamentoRN.Processar_Operacao_Pdv(sobra);
            var s = Mundo.Rep.RepositorioSession;
            // Filtering on these two operations keeps entries from other tests out, and ordering
            // by id keeps the shortage first.
            var lancamentos = s.Query<FIN_Lancamento_Bancario>().Where(x => x.Operacao_Pagamento.Operacao.Id_Operacao == falta.Id_Operacao || x.Operacao_Pagamento.Operacao.Id_Operacao == sobra.Id_Operacao).OrderBy(x => x.Id_Lancamento_Bancario).ToList();
            Assert.Equal(new object[] { OperacaoLancamentoBancario.Debito, 5m, OperacaoLancamentoBancario.Credito, 7m }, lancamentos.SelectMany(x => new object[] { x.Operacao, x.Valor }));
            Assert.Equal((short)1, lancamentos[0].Conta_Bancaria.Id_Conta_Bancaria);
        }

        [Fact]
        public void Pedido_de_venda_online_com_itens_grade_da_variacao_vendida_e_pagamentos()
        {
            Mundo.Preparar();
            var s = Mundo.Rep.RepositorioSession;
            var config = s.Get<ERP.API.Dominio.Entidades.Geral.Filial.FIL_Configuracao_Filial>(Mundo.Filial.Id_Filial);
            // Creates a sales address on local 21 only when the branch has none, so the test also
            // runs when the setting is already present.
            if (config.Endereco_Estoque_Vendas == null)
            {
                var local = Mundo.Salva(new ERP.API.Dominio.Entidades.Logistica.LGT_Local_Estoque { Filial = Mundo.Filial, Id_Local_Estoque = 21, Nome = "Vendas" });
                config.Endereco_Estoque_Vendas = Mundo.Salva(new ERP.API.Dominio.Entidades.Logistica.LGT_Endereco_Estoque { Local_Estoque = local, Id_Filial = Mundo.Filial.Id_Filial });
                s.Flush();
            }
            var camiseta = Mundo.Variacao(9001, 40);
            var azul = Mundo.Salva(new ERP.API.Dominio.Entidades.Logistica.LGT_Produto_Variacao { Produto = camiseta.Produto, Id_Variacao = 2, Nome = "Azul" });
            var cliente = Mundo.Pessoa("Cliente on-line", Mundo.Campinas);
            var operacao = Operacao(TipoOperacao.EmissaoPedidoVenda, cliente);
            // Two units at 40 gross and 36 net come out below as a 10% discount and a net total of
            // 72 that the payment matches; the grade must carry variation 2, Azul, saved just
            // above.
            ERP.API.RegraDeNegocio.Regras.Operacao.OPR_OperacaoItemRN.SalvarOperacaoItem(Mundo.Rep.RepositorioSession, operacao, camiseta.Produto, 2, null, null, 2, 40, 36, 40, 36, 0);
            Pagamento(operacao, 3, 72);

            FaturamentoRN.Processar_Operacao_Pdv(operacao);

            s = Mundo.Rep.RepositorioSession;
            s.Clear();
            var pedido = s.Get<OPR_Operacao>(operacao.Id_Operacao).Pedido_Venda;
            // The generated order must belong to the client, with origin ForcaVendas and situation
            // 1.
            Assert.Equal(new object[] { cliente.Id_Entidade, OrigemPedidoVenda.ForcaVendas, (short)1 }, new object[] { pedido.Entidade_Cliente.Id_Entidade, pedido.Origem_Pedido_Venda, pedido.Situacao });
            var grade = s.Query<COM_Grade_Pedido_Venda>().Single(x => x.Pedido_Venda == pedido);
            Assert.Equal(new object[] { (short)2, 2m, 72m }, new object[] { grade.ProdutoVariacao.Id_Variacao, grade.Quantidade, grade.Valor_Total_Liquido });
            Assert.Equal(10m, s.Query<COM_Item_Pedido_Venda>().Single(x => x.Pedido_Venda == pedido).Percentual_Desconto);
            Assert.Equal(72m, s.Query<COM_Pagamento_Pedido_Venda>().Single(x => x.Pedido_Venda == pedido).Valor_Pagamento);
        }
    }
}
