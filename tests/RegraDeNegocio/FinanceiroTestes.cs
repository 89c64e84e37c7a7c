/*
 * Covers receivable and payable rules for a client with a credit limit of 200 whose potential
 * checks limits. The rules are listings by situation and date field, document number validation,
 * interest and fine, the balance from entries, the credit limit and the branches a user may use.
 * Receber saves a duplicate issued 20 days ago and due diasVencimento days from today, with its
 * balance equal to its value and a settlement date only when settled. Lancamento saves an entry
 * dated dias days from today. Later asserts rely on the documents D1, D2 and D3 saved at the
 * start.
 */
using System;
using System.Linq;
using ERP.API.Dominio;
using ERP.API.Dominio.Entidades.Financeiro;
using ERP.API.Dominio.Entidades.Pessoas;
using ERP.API.Dominio.Entidades.Sistema;
using ERP.API.RegraDeNegocio.Regras.Financeiro;
using ERP.API.RegraDeNegocio.Regras.Pessoa;
using Xunit;
using static ERP.API.Dominio.Enumerados;

namespace Testes.RegraDeNegocio
{
    public class FinanceiroTestes
    {
        static FIN_Documento_Receber Receber(PES_Pessoa pessoa, string numero, int diasVencimento, decimal valor, SituacaoDocFinanceiro situacao) => Mundo.Salva(new FIN_Documento_Receber
        {
            Numero_Documento_Receber = numero, Pessoa = pessoa, Tipo_Documento_Financeiro = Mundo.Duplicata, Filial_Geracao = Mundo.Filial, Usuario_Cadastro = Mundo.Usuario, Data_Hora_Cadastro = DateTime.Now,
            Data_Emissao = DateTime.Today.AddDays(-20), Data_Vencimento = DateTime.Today.AddDays(diasVencimento), Data_Vencimento_Original = DateTime.Today.AddDays(diasVencimento), Valor = valor, Saldo = valor, Situacao = situacao,
            Data_Quitacao = situacao == SituacaoDocFinanceiro.Quitado ? DateTime.Today : (DateTime?)null
        });

        static FIN_Lancamento_Documento_Receber Lancamento(FIN_Documento_Receber doc, FIN_Tipo_Lancamento_Financeiro tipo, OperacaoDocFinanceiro operacao, decimal valor, int dias) => Mundo.Salva(new FIN_Lancamento_Documento_Receber
        {
            Documento_Receber = doc, Tipo_Lancamento_Financeiro = tipo, Operacao = operacao, Valor = valor, Usuario_Lancamento = Mundo.Usuario, Data_Hora_Lancamento = DateTime.Today.AddDays(dias), Data_Hora_Recebimento = DateTime.Now
        });

        [Fact]
        public void Listas_juros_e_multa_saldos_limite_de_credito_e_filiais_autorizadas()
        {
            Mundo.Preparar();
            var s = Mundo.Rep.RepositorioSession;
            var potencial = Mundo.Salva(new PES_Potencial_Pessoa { Nome = "Crediário", Verifica_Limite_Credito = true });
            var cliente = Mundo.Pessoa("Cliente crediário", Mundo.Campinas);
            cliente.Limite_Credito = 200;
            cliente.Id_Potencial = potencial.Id_Potencial;
            Mundo.Salva(cliente);
            var atrasado = Receber(cliente, "D1", -10, 100, SituacaoDocFinanceiro.Aberto);
            Receber(cliente, "D2", 5, 50, SituacaoDocFinanceiro.Aberto);
            Receber(cliente, "D3", -3, 30, SituacaoDocFinanceiro.Quitado);

            // The window runs from 15 days ago to 10 days ahead for the main branch. D1 (due 10
            // days ago) and D2 (due in 5) are open, and D3 is settled today. All three were issued
            // 20 days ago, outside the window, so the listing by emission date is empty.
            Func<SituacaoDocumento, string[]> lista = situacao => FIN_Documento_ReceberRN.RetornarDocumentosReceber(s, cliente.Id_Entidade, DateTime.Today.AddDays(-15), DateTime.Today.AddDays(10), Mundo.Filial.Id_Filial, situacao).Select(x => x.Numero_Documento_Receber).OrderBy(x => x).ToArray();
            Assert.Equal(new[] { "D1", "D2" }, lista(SituacaoDocumento.AbertosDataVencimento));
            Assert.Equal(new[] { "D3" }, lista(SituacaoDocumento.QuitadosDataQuitacao));
            Assert.Equal(new[] { "D1", "D2", "D3" }, lista(SituacaoDocumento.AbertosQuitadosDataVencimento));
            Assert.Empty(lista(SituacaoDocumento.AbertosDataEmissao));
            Mundo.Salva(new FIN_Documento_Pagar { Numero_Documento_Pagar = "P1", Pessoa = Mundo.Fornecedor, Tipo_Documento_Financeiro = Mundo.Duplicata, Filial_Geracao = Mundo.Filial, Usuario_Cadastro = Mundo.Usuario, Data_Hora_Cadastro = DateTime.Now, Data_Emissao = DateTime.Today, Data_Vencimento = DateTime.Today, Data_Vencimento_Original = DateTime.Today, Valor = 70, Saldo = 70, Situacao = SituacaoDocFinanceiro.Aberto, Centro_Custo = Mundo.Salva(new FIN_Centro_Custo { Id_Centro_Custo = "01", Nome = "Loja" }) });
            // The payable P1 is listed by emission date for today alone and returns its 70.
            Assert.Equal(70m, FIN_Documento_PagarRN.RetornarDocumentosPagar(s, Mundo.Fornecedor.Id_Entidade, DateTime.Today, DateTime.Today, 0, SituacaoDocumento.AbertosDataEmissao).Single().Valor);

            // A number already in use fails and suggests it with -1 appended; a free number
            // passes.
            Assert.False(FIN_Documento_ReceberRN.ValidarNumeroDocumentoReceber(s, cliente, Mundo.Duplicata, "D1", null, out string sugerido));
            Assert.Equal("D1-1", sugerido);
            Assert.True(FIN_Documento_ReceberRN.ValidarNumeroDocumentoReceber(s, cliente, Mundo.Duplicata, "D9", null, out sugerido));

            var config = s.Get<EMP_Configuracao_Empresa>(Mundo.Empresa.Id_Empresa);
            config.Percentual_Juros_Receber = 3;
            config.Percentual_Multa_Receber = 2;
            s.Flush();
            // With 3% interest and 2% fine, D1's 100 gives a fine of 2 and interest of 1, 103 in
            // all. This fits 3% a month by day: 10 days late is 100 × 3% × 10 / 30 = 1.
            FIN_Documento_ReceberRN.RetornarValorJuroMultaDocumento(s, atrasado, Mundo.Usuario.Id_Usuario, out decimal original, out decimal multa, out decimal juros, out decimal total);
            Assert.Equal(new[] { 100m, 2m, 1m, 103m }, new[] { original, multa, juros, total });
            var renegociacao = Mundo.Salva(new FIN_Tipo_Lancamento_Financeiro { Nome = "Renegociação", Calcula_Juro = true });
            Lancamento(atrasado, renegociacao, OperacaoDocFinanceiro.Mais, 0, -4);
            FIN_Documento_ReceberRN.RetornarValorJuroMultaDocumento(s, atrasado, Mundo.Usuario.Id_Usuario, out original, out multa, out juros, out total);
            // After a Calcula_Juro entry dated 4 days ago, interest fits only those 4 days: 100 ×
            // 3% × 4 / 30 = 0.4.
            Assert.Equal(0.4m, juros);

            Lancamento(atrasado, Mundo.Acrescimo, OperacaoDocFinanceiro.Mais, 5, 0);
            Lancamento(atrasado, Mundo.Desconto, OperacaoDocFinanceiro.Menos, 2, 0);
            Lancamento(atrasado, Mundo.Quitacao, OperacaoDocFinanceiro.Menos, 50, 0);
            Assert.Equal(103m, FIN_Lancamento_Documento_ReceberRN.RetornarSaldoDocumento(s, atrasado));

            // The limit of 200, less the 150 open in D1 and D2, leaves 50: asking for 50 passes,
            // 51 fails, and RetornaSaldoCliente reports the same 50.
            Assert.True(PES_PessoaRN.ValidarLimiteCredito(cliente, 50, out decimal disponivel));
            Assert.Equal(50m, disponivel);
            Assert.False(PES_PessoaRN.ValidarLimiteCredito(cliente, 51, out disponivel));
            Assert.Equal(50m, PES_PessoaRN.RetornaSaldoCliente(cliente));

            // The inactive branch is linked to the user too, yet only the main branch is listed as
            // authorised.
            var inativa = Mundo.Salva(new FIL_Filial { Codigo_Filial = 3, Razao_Social = "Filial fechada", Apelido = "Fechada", Cnpj = "33000167000101", Cidade = Mundo.Campinas, Empresa = Mundo.Empresa, Inativa = true });
            foreach (var filial in new[] { Mundo.Filial, inativa })
                Mundo.Salva(new SIS_Usuario_Filial { Id_Usuario = Mundo.Usuario.Id_Usuario, Id_Filial = filial.Id_Filial });
            Assert.Equal(new[] { Mundo.Filial.Id_Filial }, PES_PessoaRN.ListarFiliaisAutorizadas(Mundo.Usuario.Id_Usuario).Select(x => x.Id_Filial));
        }
    }
}
