/*
 * Exercises stock balance rules on one coffee variation spread over three addresses of a branch.
 * The rules cover balances with and without reserves, addresses per local, daily balance updates
 * from a stock document, reversal of that document and the online store's stock update. Endereco
 * creates a local with one address under it. SaldoDoDia clears the session and reads today's daily
 * balance row, so each check sees what was flushed. The branch configuration maps order
 * reservations to local 12 and the online store to local 13, and the expected balances depend on
 * that mapping.
 */
using System;
using System.Linq;
using ERP.API.Dominio.Entidades.Comercial;
using ERP.API.Dominio.Entidades.Geral.Filial;
using ERP.API.Dominio.Entidades.Logistica;
using ERP.API.RegraDeNegocio.Regras.Logistica;
using ERP.API.RegraDeNegocio.Regras;
using NHibernate;
using Xunit;
using static ERP.API.Dominio.Enumerados;

namespace Testes.RegraDeNegocio
{
    public class EstoqueTestes
    {
        /// <summary>
        /// idLocal is both the local's id and the suffix of its names; controlaEnderecos decides
        /// whether RetornarListaEnderecoEstoqueProduto lists the address for that local.
        /// </summary>
        static LGT_Endereco_Estoque Endereco(short idLocal, bool controlaEnderecos)
        {
            var local = Mundo.Salva(new LGT_Local_Estoque { Filial = Mundo.Filial, Id_Local_Estoque = idLocal, Nome = "Local " + idLocal, Cfg_Controlar_Enderecos = controlaEnderecos });
            return Mundo.Salva(new LGT_Endereco_Estoque { Local_Estoque = local, Id_Filial = Mundo.Filial.Id_Filial, Descricao = "End. " + idLocal });
        }

        static decimal SaldoDoDia(ISession s, LGT_Produto_Variacao v, LGT_Endereco_Estoque e)
        {
            // Clearing drops cached entities so the query reads what the rule flushed; Single
            // throws if the product and address have no row for today, or more than one.
            s.Clear();
            return s.Query<LGT_Saldo_Estoque_Diario>().Single(x => x.Produto == v.Produto && x.Endereco_Estoque == e && x.Data == DateTime.Today).Saldo_Data;
        }

        [Fact]
        public void Saldo_menos_reservas_enderecos_saldo_diario_estorno_de_documento_e_loja_virtual()
        {
            Mundo.Preparar();
            var s = Mundo.Rep.RepositorioSession;
            var cafe = Mundo.Variacao(7001, 10);
            var loja = Endereco(11, true);
            var pedidos = Endereco(12, false);
            var lojaVirtual = Endereco(13, false);
            var config = s.Get<FIL_Configuracao_Filial>(Mundo.Filial.Id_Filial);
            // These two ids are what make the 3 and 2 units in the order and online locals count
            // as reserved below.
            config.Id_Local_Estoque_Pedido_Venda = 12;
            config.Id_Local_Estoque_Loja_Virtual = 13;
            s.Flush();
            foreach (var saldo in new[] { Tuple.Create(loja, 10m), Tuple.Create(pedidos, 3m), Tuple.Create(lojaVirtual, 2m) })
                Mundo.Salva(new LGT_Saldo_Estoque { ProdutoVariacao = cafe, Endereco_Estoque = saldo.Item1, Quantidade = saldo.Item2 });

            // The store address holds 10, less the 3 in the order local and the 2 in the online
            // local, giving 5; passing true skips that deduction and returns 10.
            Assert.Equal(5m, EstoqueRN.RetornarSaldoEstoqueProdutoVariacao(s, false, cafe.Produto, cafe, null, loja, Mundo.Filial.Id_Filial));
            Assert.Equal(10m, EstoqueRN.RetornarSaldoEstoqueProdutoVariacao(s, true, cafe.Produto, cafe, null, loja, Mundo.Filial.Id_Filial));
            // With no address the expected result is also 10, which fits the 15 across all three
            // addresses less the same 5 held in reserve locals.
            Assert.Equal(10m, EstoqueRN.RetornarSaldoEstoqueProdutoVariacao(s, false, cafe.Produto, cafe, null, null, Mundo.Filial.Id_Filial));
            // One row for each address holding the product, so three here.
            Assert.Equal(3, EstoqueRN.RetornarListaSaldoEstoque(s, Mundo.Filial.Id_Filial, 7001, 1, 0).Count);
            Assert.Equal(new[] { loja.Id_Endereco_Estoque }, LGT_Endereco_EstoqueRN.RetornarListaEnderecoEstoqueProduto(s, cafe, loja.Local_Estoque).Select(x => x.Id_Endereco_Estoque));
            // Local 11 controls addresses and lists its address; local 12 does not and lists
            // nothing.
            Assert.Empty(LGT_Endereco_EstoqueRN.RetornarListaEnderecoEstoqueProduto(s, cafe, pedidos.Local_Estoque));

            var cme = Mundo.Salva(new LGT_Cme { Id_Cme = 101, Nome = "Compra", Operacao = OperacaoCme.Entrada, Tipo_Valoracao = TipoValoracaoCme.Custo });
            var entrada = Mundo.Salva(new LGT_Documento_Estoque { Cme = cme, Local_Estoque = loja.Local_Estoque, Usuario_Geracao = Mundo.Usuario, Data_Hora_Geracao = DateTime.Now, Operacao = OperacaoDocumentoEstoque.Entrada });
            entrada.AdicionarItemDocumentoEstoque(Mundo.Salva(new LGT_Item_Documento_Estoque { Documento_Estoque = entrada, Sequencia_Item = 1, Produto = cafe.Produto, Id_Variacao = 1, Quantidade_Primaria = 4, Id_Endereco_Estoque = loja.Id_Endereco_Estoque, Numero_Lote_Validade = "L1" }));
            // The lot starts at 14, and the reversal below takes the document's 4 units back off
            // it.
            var lote = Mundo.Salva(new LGT_Produto_Lote_Validade { Produto = cafe.Produto, Filial = Mundo.Filial, Numero_Lote = "L1", Quantidade = 14 });
            // Applying the entry document adds 4, so 10 becomes 14; applying the same document
            // with Saida takes it back to 10, so the operation argument sets the sign, not the
            // document's own Operacao.
            EstoqueRN.AtualizarSaldoEstoque(s, entrada, OperacaoDocumentoEstoque.Entrada);
            s.Flush();
            Assert.Equal(14m, SaldoDoDia(s, cafe, loja));
            EstoqueRN.AtualizarSaldoEstoque(s, s.Get<LGT_Documento_Estoque>(entrada.Id_Documento_Estoque), OperacaoDocumentoEstoque.Saida);
            s.Flush();
            Assert.Equal(10m, SaldoDoDia(s, cafe, loja));

            // The reversal still takes 4 off, so 10 becomes 6 and the lot goes from 14 to 10. It
            // creates an exit document with the same quantity, reports -1 as contrapartida and
            // marks the entry as reversed, and a second reversal throws.
            LGT_Documento_EstoqueRN.EstornarDocumento(s, s.Get<LGT_Documento_Estoque>(entrada.Id_Documento_Estoque), "lançado em dobro", Mundo.Usuario, out int idEstorno, out int idContrapartida);
            Assert.Equal(6m, SaldoDoDia(s, cafe, loja));
            Assert.Equal(10m, s.Get<LGT_Produto_Lote_Validade>(lote.Id_Produto_Lote_Validade).Quantidade); // o estorno da entrada tira do lote
            var estorno = s.Get<LGT_Documento_Estoque>(idEstorno);
            Assert.Equal(new object[] { OperacaoDocumentoEstoque.Saida, 4m, -1 }, new object[] { estorno.Operacao, estorno.ItensDocumentoEstoque.Single().Quantidade_Primaria, idContrapartida });
            Assert.True(s.Get<LGT_Documento_Estoque>(entrada.Id_Documento_Estoque).Estornado);
            Assert.Throws<Exception>(() => LGT_Documento_EstoqueRN.EstornarDocumento(s, s.Get<LGT_Documento_Estoque>(entrada.Id_Documento_Estoque), "", Mundo.Usuario, out idEstorno, out idContrapartida));

            var virtualLoja = Mundo.Salva(new COM_Loja_Virtual { Filial = Mundo.Filial, Descricao = "Loja on-line" });
            config = s.Get<FIL_Configuracao_Filial>(Mundo.Filial.Id_Filial);
            config.Endereco_Estoque_Vendas = null;
            // With no sales address configured, the online store's stock update throws.
            Assert.Throws<Exception>(() => LojaVirtualRN.AtualizarEstoqueProduto(s, virtualLoja, new[] { cafe }.ToList()));
            // Puts the sales address back on the config object after the expected failure.
            config.Endereco_Estoque_Vendas = loja;
        }
    }
}
