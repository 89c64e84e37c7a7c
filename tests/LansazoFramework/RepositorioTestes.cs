/*
 * Runs a purchase order with items through the Lansazo NHibernate repository: save, reload, query,
 * page, remove an item and delete, checking counts and totals at each step. A Guid in Observacoes
 * keeps this run's order apart from rows left by other runs.
 */
using System;
using System.Linq;
using Lansazo.Dominio.Entidades;
using Lansazo.Dominio.Entidades.Logistica;
using Lansazo.Framework.Repositorio;
using Xunit;

namespace Testes.LansazoFramework
{
    public class RepositorioTestes
    {
        [Fact]
        public void Ordem_de_compra_com_itens_salva_carrega_consulta_e_exclui_com_os_totais_certos()
        {
            BancoLansazo.Preparar();
            var repositorio = RepositorioFactory<LGT_Ordem_Compra>.CriarRepositorio();
            string marca = Guid.NewGuid().ToString();

            var nova = new LGT_Ordem_Compra(); // itens novos, sem ordem atribuída, entram todos
            nova.AdicionarItemOrdemCompra(new LGT_Item_Ordem_Compra { Sequencia_Item = 1 });
            nova.AdicionarItemOrdemCompra(new LGT_Item_Ordem_Compra { Sequencia_Item = 2 });
            Assert.Equal(2, nova.ItensOrdemCompra.Count);

            var ordem = new LGT_Ordem_Compra { Situacao = Enumerados.SituacaoOrdemCompra.Recebimento_Parcial, Observacoes = marca };
            var primeiro = new LGT_Item_Ordem_Compra { Sequencia_Item = 1, Quantidade = 2, Valor_Unitario = 5, Valor_Total = 10, Valor_Total_Custos = 1.5m };
            ordem.AdicionarItemOrdemCompra(primeiro);
            repositorio.Salva(ordem);
            // Adding the same item again after saving must not duplicate it: the reloaded order
            // has exactly two items.
            ordem.AdicionarItemOrdemCompra(primeiro);
            ordem.AdicionarItemOrdemCompra(new LGT_Item_Ordem_Compra { Ordem_Compra = ordem, Sequencia_Item = 2, Valor_Total = 32.25m });
            repositorio.Salva(ordem);
            repositorio.LimparCache();

            var lida = repositorio.Consulta(x => x.Observacoes == marca).Single();
            Assert.Equal(2, lida.ItensOrdemCompra.Count);
            // 42.25 is 10 + 32.25 from the items' Valor_Total, and 43.75 adds the first item's 1.5
            // in costs.
            Assert.Equal(42.25m, lida.ValorTotal);
            Assert.Equal(43.75m, lida.ValorTotalComCusto);
            Assert.Equal("Recebimento parcial", lida.SituacaoDescricao);
            int pagina = 3; // depois da última: volta à última página
            var paginada = RepositorioFactory<LGT_Ordem_Compra>.CriarRepositorioNHibernate();
            // One row per page and a single matching row means page 3 does not exist, so the ref
            // argument comes back as 1.
            Assert.Single(paginada.Consulta(paginada.RepositorioSession.QueryOver<LGT_Ordem_Compra>().Where(x => x.Observacoes == marca), 1, ref pagina));
            Assert.Equal(1, pagina);

            lida.RemoverItemOrdemCompra(lida.ItensOrdemCompra.Single(x => x.Sequencia_Item == 1));
            repositorio.Salva(lida);
            repositorio.LimparCache();
            int id = lida.Id_Ordem_Compra;
            // After item 1 is removed and the order saved, only item 2's 32.25 remains in the
            // total.
            Assert.Equal(32.25m, repositorio.Retorna(id).ValorTotal);

            repositorio.Exclui(repositorio.Retorna(id));
            repositorio.LimparCache();
            Assert.Null(repositorio.Retorna(id));
            // Deleting the order must also delete its items, so no item row may still point at the
            // old id.
            Assert.Empty(RepositorioFactory<LGT_Item_Ordem_Compra>.CriarRepositorio().Consulta(x => x.Ordem_Compra.Id_Ordem_Compra == id));
        }
    }
}
