/*
 * Saves sale items through OPR_OperacaoItemRN and checks the stored quantities, totals, discount,
 * NOP and taxes, and how a kit splits its price and discount over its components. Each test
 * creates its own operation and products and reads the items back ordered by Sequencia.
 */
using System;
using System.Linq;
using ERP.API.Dominio.Entidades.Fiscal;
using ERP.API.Dominio.Entidades.Logistica;
using ERP.API.Dominio.Entidades.Operacao;
using ERP.API.RegraDeNegocio.Regras.Logistica;
using ERP.API.RegraDeNegocio.Regras.Operacao;
using NHibernate;
using Xunit;
using static ERP.API.Dominio.Enumerados;

namespace Testes.RegraDeNegocio
{
    public class OperacaoItemTestes
    {
        static OPR_Operacao Operacao() => Mundo.Salva(new OPR_Operacao { Tipo = TipoOperacao.Venda, Filial = Mundo.Filial, Data_Hora_Cadastro = DateTime.Now, Usuario_Cadastro = Mundo.Usuario });

        /// <summary>
        /// Ten values per item in a fixed order, so the expected array has one block of ten per
        /// item.
        /// </summary>
        static object[] Valores(ISession s, OPR_Operacao operacao) => s.Query<OPR_Operacao_Item>().Where(x => x.Operacao == operacao).OrderBy(x => x.Sequencia).ToList()
            .SelectMany(x => new object[] { x.Sequencia, x.Quantidade_Tributavel, x.Valor_Total_Bruto_Tributavel, x.Valor_Total_Liquido_Tributavel, x.Valor_Total_Desconto, x.Nop.Codigo_Nop, x.Valor_Icms, x.Valor_Icms_St, x.Valor_Pis, x.Valor_Cofins }).ToArray();

        [Fact]
        public void Item_da_venda_com_desconto_impostos_e_substituicao_tributaria()
        {
            Mundo.Preparar();
            var s = Mundo.Rep.RepositorioSession;
            var operacao = Operacao();
            var cafe = Mundo.Variacao(5001, 10);
            // 3 units at 10, net 9: gross 30, net 27, discount 3; ICMS 27 × 18% = 4.86, PIS 0.4455
            // rounds to 0.45, COFINS 2.052 rounds to 2.05.
            OPR_OperacaoItemRN.SalvarOperacaoItem(s, operacao, cafe.Produto, 1, null, null, 3, 10, 9, 10, 9, 0);
            cafe.Produto.Quantidade_Preco_Atacado = 5;
            // The two results fit adding the new quantity to the 3 already sold: 4 stays under the
            // threshold of 5, while 5 reaches it.
            Assert.False(LGT_ProdutoRN.ForcarPrecoAtacadoQuantidade(s, operacao, cafe.Produto, 1, 1));
            Assert.True(LGT_ProdutoRN.ForcarPrecoAtacadoQuantidade(s, operacao, cafe.Produto, 1, 2));

            Mundo.Salva(new FIS_Ncm_Mva { Ncm = s.Get<FIS_Ncm>("09012100"), Sigla_Uf_Origem = "SP", Sigla_Uf_Destino = "SP", Aliquota_Mva = 50, Aliquota_Interna = 18 });
            var cerveja = Mundo.Variacao(5002, 20, Mundo.Nop("5403", OperacaoNop.SaidaInterna, Mundo.RegraSt));
            // A Campinas customer makes RegraSt use its SP row: CST 10 at 18%, with the 50% MVA
            // saved above.
            operacao.Pessoa = Mundo.Pessoa("Bar SP", Mundo.Campinas);
            var caixa = Mundo.Salva(new LGT_Cadastro_Logistico_Produto { Id_Produto = 5002, Sigla_Unidade_Logistica = "CX", Multiplicador = 2, Unidade_Medida = cerveja.Produto.Unidade_Medida });
            // 1 box × 2 = 2 units worth 20; ICMS is 3.6, the ST base is 30 and 30 × 18% = 5.4 −
            // 3.6 = 1.8, PIS is 0.33 and COFINS 1.52.
            OPR_OperacaoItemRN.SalvarOperacaoItem(s, operacao, cerveja.Produto, 1, null, caixa, 1, 20, 20, 10, 10, 0);

            Assert.Equal(new object[] { (short)1, 3m, 30m, 27m, 3m, "5405", 4.86m, 0m, 0.45m, 2.05m, (short)2, 2m, 20m, 20m, 0m, "5403", 3.6m, 1.8m, 0.33m, 1.52m }, Valores(s, operacao));
        }

        [Fact]
        public void Kit_reparte_o_preco_entre_os_componentes_e_acerta_o_arredondamento_no_ultimo()
        {
            Mundo.Preparar();
            var s = Mundo.Rep.RepositorioSession;
            var kit = Mundo.Produto(5100, 20);
            foreach (var id in new[] { 5101, 5102, 5103 })
                Mundo.Salva(new LGT_Produto_Kit { ProdutoPai = kit, Produto_Variacao_Item_Kit = Mundo.Variacao(id, 10), Quantidade = 1 });
            var operacao = Operacao();
            // Kit price 20 over three components, quantity 2, no discount: 20 / 3 rounds to 6.67
            // twice and the last gets 20 − 13.34 = 6.66.
            OPR_OperacaoItemRN.SalvarOperacaoItemKit(s, Mundo.Filial, operacao, 5100, TipoPrecoVenda.PrecoVendaVarejo, null, 2, 0);
            var itens = s.Query<OPR_Operacao_Item>().Where(x => x.Operacao == operacao).OrderBy(x => x.Sequencia).ToList();
            Assert.Equal(new[] { 6.67m, 6.67m, 6.66m }, itens.Select(x => x.Valor_Unitario_Bruto_Comercial));
            Assert.Equal(new[] { 2m, 2m, 2m }, itens.Select(x => x.Quantidade_Comercial));
            Assert.Equal(40m, itens.Sum(x => x.Valor_Total_Bruto_Comercial));

            // o desconto do kit é repartido entre os componentes, com a sobra dos centavos no último
            var comDesconto = Operacao();
            OPR_OperacaoItemRN.SalvarOperacaoItemKit(s, Mundo.Filial, comDesconto, 5100, TipoPrecoVenda.PrecoVendaVarejo, null, 2, 1);
            // A discount of 1 gives 0.33 twice, and the last gets 1 − 0.66 = 0.34.
            Assert.Equal(new[] { 0.33m, 0.33m, 0.34m }, s.Query<OPR_Operacao_Item>().Where(x => x.Operacao == comDesconto).OrderBy(x => x.Sequencia).Select(x => x.Valor_Total_Desconto).ToList());
        }
    }
}
