/*
 * Checks how LGT_ProdutoRN prices a product for the test filial: the base price, promotions on the
 * product or its hierarchy, and price tables. Preco packs the three out values into one array
 * (sale price, promotional price, promotion id), so each case is a single comparison, with id 0
 * when no promotion applies. The cases build on each other, so what each assertion sees depends on
 * the rows saved before it. A second test updates a wholesale price and reloads the product and
 * its price history.
 */
using System;
using System.Linq;
using ERP.API.Dominio.Entidades.Comercial;
using ERP.API.Dominio.Entidades.Logistica;
using ERP.API.RegraDeNegocio.Regras.Logistica;
using Xunit;
using static ERP.API.Dominio.Enumerados;

namespace Testes.RegraDeNegocio
{
    public class PrecoTestes
    {
        static double[] Preco(int idProduto, bool atacado = false, short? tabela = null)
        {
            // The short promotion id is widened to double so it fits in the same array as the two
            // prices.
            LGT_ProdutoRN.RetornarPrecoProduto(idProduto, Mundo.Filial.Id_Filial, atacado, tabela, TipoPromocao.Geral, false, out double venda, out double promocional, out short idPromocao);
            return new[] { venda, promocional, idPromocao };
        }

        static COM_Promocao Promocao()
        {
            // The promotion is active from yesterday to tomorrow and linked to the test filial, so
            // today falls inside it.
            var promocao = Mundo.Salva(new COM_Promocao { Nome = "Semana", Data_Inicial = DateTime.Today.AddDays(-1), Data_Final = DateTime.Today.AddDays(1), Ativo = true, Tipo_Promocao = 1, Usuario_Cadastro = Mundo.Usuario, Data_Hora_Cadastro = DateTime.Now });
            Mundo.Salva(new COM_Promocao_Filial { Promocao = promocao, Filial = Mundo.Filial });
            return promocao;
        }

        [Fact]
        public void Preco_com_promocao_do_produto_ou_da_hierarquia_e_com_tabela_de_preco()
        {
            Mundo.Preparar();
            var cafe = Mundo.Produto(3001, 10);
            var promocao = Promocao();
            Mundo.Salva(new COM_Promocao_Produto { Promocao = promocao, Produto = cafe, Tipo_Desconto = 2, Percentual_Promocional_Varejo = 10, Percentual_Promocional_Atacado = 10 });
            // Retail is 10, and 10% off gives 9. The wholesale case expects a base of 9, and 9
            // less 10% is 8.1.
            Assert.Equal(new double[] { 10, 9, promocao.Id_Promocao }, Preco(3001));
            Assert.Equal(new double[] { 9, 8.1, promocao.Id_Promocao }, Preco(3001, atacado: true));

            var bebidas = Mundo.Salva(new LGT_Hierarquia_Produto { Id_Hierarquia_Produto = "02", Nome = "Bebidas", Sequencia = 2 });
            Mundo.Produto(3002, 20, bebidas);
            var promocaoBebidas = Promocao();
            Mundo.Salva(new COM_Promocao_Hierarquia { Promocao = promocaoBebidas, Hierarquia_Produto = bebidas, Percentual_Promocional_Varejo = 25 });
            // The 25% on Bebidas turns 20 into 15; the product at 8 in child hierarchy 0201
            // becomes 6.
            Assert.Equal(new double[] { 20, 15, promocaoBebidas.Id_Promocao }, Preco(3002));
            // a promoção só da hierarquia pai vale para o produto da filha
            var refrigerantes = Mundo.Salva(new LGT_Hierarquia_Produto { Id_Hierarquia_Produto = "0201", Nome = "Refrigerantes", Sequencia = 3, Id_Hierarquia_Produto_Pai = "02" });
            Mundo.Produto(3004, 8, refrigerantes);
            Assert.Equal(new double[] { 8, 6, promocaoBebidas.Id_Promocao }, Preco(3004));

            var cha = Mundo.Produto(3003, 10, bebidas);
            // Removing the hierarchy promotion leaves cha with none, so from here the id is 0 and
            // the promotional price equals the table price.
            Mundo.Rep.Exclui(Mundo.Rep.Consulta<COM_Promocao_Hierarquia>().Single(x => x.Promocao == promocaoBebidas));
            var desconto = Mundo.Salva(new COM_Tabela_Preco { Nome = "Atacarejo", Percentual_Desconto = 5, Ativo = true, Tipo_Tabela_Preco = 1, Data_Hora_Cadastro = DateTime.Now });
            // Table type 1 lowers the price by its percentage (10 less 5% is 9.5); type 2 raises
            // it (10 plus 10% is 11).
            Assert.Equal(new double[] { 9.5, 9.5, 0 }, Preco(3003, tabela: desconto.Id_Tabela_Preco));
            var acrescimo = Mundo.Salva(new COM_Tabela_Preco { Nome = "Delivery", Percentual_Desconto = 10, Ativo = true, Tipo_Tabela_Preco = 2, Data_Hora_Cadastro = DateTime.Now });
            Assert.Equal(new double[] { 11, 11, 0 }, Preco(3003, tabela: acrescimo.Id_Tabela_Preco));
            Mundo.Salva(new COM_Tabela_Preco_Produto { Tabela_Preco = desconto, Produto = cha, Tipo_Desconto_Tabela = 1, Preco_Varejo = 7.77m });
            // A product price on the table takes the place of the table's percentage: 7.77 instead
            // of 9.5.
            Assert.Equal(new double[] { 7.77, 7.77, 0 }, Preco(3003, tabela: desconto.Id_Tabela_Preco));
            var custoMais = Mundo.Salva(new COM_Tabela_Preco { Nome = "Custo + 20%", Percentual_Desconto = 20, Ativo = true, Tipo_Tabela_Preco = 3, Data_Hora_Cadastro = DateTime.Now });
            // With type 3 the expected 6 is a base of 5 raised by 20%.
            Assert.Equal(new double[] { 6, 6, 0 }, Preco(3003, tabela: custoMais.Id_Tabela_Preco));
            // o desconto da tabela só na hierarquia pai vale para o produto da filha
            var bebidasMenos20 = Mundo.Salva(new COM_Tabela_Preco { Nome = "Bebidas -20%", Ativo = true, Tipo_Tabela_Preco = 1, Data_Hora_Cadastro = DateTime.Now });
            Mundo.Salva(new COM_Tabela_Preco_Hierarquia { Tabela_Preco = bebidasMenos20, Hierarquia_Produto = bebidas, Percentual_Desconto = 20 });
            // This table has no percentage of its own; the 20% on the parent hierarchy row applies
            // to the child's product, so 8 less 20% is 6.4.
            Assert.Equal(new double[] { 6.4, 6.4, 0 }, Preco(3004, tabela: bebidasMenos20.Id_Tabela_Preco));
        }

        [Fact]
        public void Atualizar_preco_grava_o_produto_e_o_historico()
        {
            Mundo.Preparar();
            var produto = Mundo.Produto(3101, 10);
            var sessao = Mundo.Rep.RepositorioSession;
            LGT_ProdutoRN.AtualizarPrecoProduto(sessao, produto, TipoPrecoProduto.PrecoVendaAtacado, Mundo.Usuario, 8.5m);
            // Clearing the session makes Get and Query read from the database, so the asserts
            // check what was written and not cached objects.
            sessao.Clear();
            Assert.Equal(8.5m, sessao.Get<LGT_Produto>(3101).Preco_Venda_Atacado);
            var historico = sessao.Query<LGT_Historico_Preco_Produto>().Single(x => x.Produto.Id_Produto == 3101);
            // The history flags show which price changed: wholesale true, retail false.
            Assert.Equal(new object[] { 8.5m, true, false }, new object[] { historico.Preco_Venda_Atacado, historico.Preco_Venda_Atacado_Atualizado, historico.Preco_Venda_Atualizado });
        }
    }
}
