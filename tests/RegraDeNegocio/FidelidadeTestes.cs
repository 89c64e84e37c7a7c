/*
 * Checks loyalty points for one client under a single active rule tied to the main branch: earning
 * on purchases, spending points, reversals, and ignoring a branch outside the rule. The expected
 * figures follow from the rule's 100 points for 5 and one point for each 2 spent in the 0 to 1000
 * range. Each call updates the same tracked person, so the asserts read the running totals.
 */
using System;
using System.Linq;
using ERP.API.Dominio.Entidades.PDV;
using ERP.API.Dominio.Entidades.Pessoas;
using ERP.API.RegraDeNegocio.Regras;
using Xunit;
using static ERP.API.Dominio.Enumerados;

namespace Testes.RegraDeNegocio
{
    public class FidelidadeTestes
    {
        [Fact]
        public void Pontos_da_compra_resgate_e_estorno_so_nas_filiais_da_regra()
        {
            Mundo.Preparar();
            var s = Mundo.Rep.RepositorioSession;
            var cliente = Mundo.Pessoa("Cliente fiel", Mundo.Campinas);
            var regra = Mundo.Salva(new PES_Fidelidade_Regra { Descricao = "100 pontos = R$ 5", Ativa = true, Quantidade_Pontos_Conversao = 100, Valor_Pontos_Convertidos = 5 });
            Mundo.Salva(new PES_Fidelidade_Pontuacao { Regra_Fidelidade = regra, Valor_Inicial = 0, Valor_Final = 1000, Valor_Por_Ponto = 2 });
            Mundo.Salva(new PES_Fidelidade_Regra_Filial { Regra_Fidelidade = regra, Filial = Mundo.Filial });
            Mundo.Salva(new PES_Fidelidade_Regra_Cliente { Regra_Fidelidade = regra, Pessoa = cliente });
            // Three PDV operations give the history rows distinct operation ids, and clearing the
            // session makes the rule load everything from storage.
            var ops = Enumerable.Range(0, 3).Select(i => Mundo.Salva(new PDV_Operacao_Pdv { Usuario = Mundo.Usuario, Filial = Mundo.Filial, Data_Movimento = DateTime.Today, Data_Hora_Inicio = DateTime.Now, Data_Hora_Software_Ecf = DateTime.Now }).Id_Operacao).ToArray();
            s.Clear();

            // The purchase of 100 earns 50. The use of 10 points worth 0.5 earns 5 on that sale,
            // and the purchase of 20 earns 10. That gives 55 points, worth 55 × 5 / 100 = 2.75,
            // with 130 counted toward the tier.
            FidelidadeRN.AtualizarHistoricoPontuacaoCliente(s, cliente.Id_Entidade, Mundo.Filial.Id_Filial, TipoUsoFidelidade.CompraCliente, ops[0], -1, 100, 0);
            FidelidadeRN.AtualizarHistoricoPontuacaoCliente(s, cliente.Id_Entidade, Mundo.Filial.Id_Filial, TipoUsoFidelidade.UsoPontosCliente, ops[1], -1, 10, 0.5m);
            FidelidadeRN.AtualizarHistoricoPontuacaoCliente(s, cliente.Id_Entidade, Mundo.Filial.Id_Filial, TipoUsoFidelidade.CompraCliente, ops[2], -1, 20, 0);
            // Branch 999 is not linked to the rule, so this purchase of 500 changes nothing.
            FidelidadeRN.AtualizarHistoricoPontuacaoCliente(s, cliente.Id_Entidade, 999, TipoUsoFidelidade.CompraCliente, ops[2], -1, 500, 0);
            var pessoa = s.Get<PES_Pessoa>(cliente.Id_Entidade);
            Assert.Equal(new[] { 55m, 2.75m, 130m }, new[] { pessoa.Quantidade_Pontos, pessoa.Valor_Pontuacao, pessoa.Valor_Faixa_Pontuacao });

            // Reversing the purchase of 20 removes its 10 points, 0.50 of value and 20 of tier,
            // leaving 45, 2.25 and 110.
            FidelidadeRN.AtualizarHistoricoPontuacaoCliente(s, cliente.Id_Entidade, Mundo.Filial.Id_Filial, TipoUsoFidelidade.Estorno, ops[2], -1, 20, 0);
            Assert.Equal(new[] { 45m, 2.25m, 110m }, new[] { pessoa.Quantidade_Pontos, pessoa.Valor_Pontuacao, pessoa.Valor_Faixa_Pontuacao });
            // In id order the history holds 50, 5, 10, 10 and -10, so only the reversal row is
            // stored as negative.
            Assert.Equal(new[] { 50m, 5m, 10m, 10m, -10m }, s.Query<PES_Pessoa_Historico_Pontuacao>().Where(x => x.Pessoa == pessoa).OrderBy(x => x.Id_Entidade_Historico_Pontuacao).Select(x => x.Pontos_Operacao).ToArray());
            // Ten points are worth 10 × 5 / 100 = 0.5 under this rule.
            Assert.Equal(0.5m, FidelidadeRN.RetornarValorComBaseEmQuantidadePontos(s, cliente.Id_Entidade, 10));

            // a venda em que o cliente também usou pontos é estornada: os 5 pontos ganhos nela saem
            FidelidadeRN.AtualizarHistoricoPontuacaoCliente(s, cliente.Id_Entidade, Mundo.Filial.Id_Filial, TipoUsoFidelidade.Estorno, ops[1], -1, 10, 0);
            // The total goes from 45 to 40, so the 10 points spent in that sale are not given
            // back.
            Assert.Equal(40m, pessoa.Quantidade_Pontos);
        }
    }
}
