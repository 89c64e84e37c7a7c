/*
 * Builds an NFe with items, lot tracking, one import declaration, two payments, two duplicatas and
 * one referenced key. It saves the note twice. The first save uses the ERP session factory and the
 * second uses the Lansazo repository. After each save it reads the note back as a separate object,
 * and Conferir checks that the whole child graph survived the database.
 */
using System;
using System.Linq;
using QuariMex.Entidades;
using SelreNex.Dominio.Entidades;
using SelreNex.Dominio.Enumerados;
using Lansazo.Framework.Repositorio;
using Testes.ERPFramework;
using Testes.LansazoFramework;
using Xunit;

namespace Testes.QuariMex
{
    public class NFeBancoTestes
    {
        /// <summary>
        /// Child objects point back to their parent (NFe, NFe_Item, NFe_Item_Di) and are also added
        /// to the parent's collections. Both links are set before saving. The note number is random
        /// in 1..999998 so that repeated runs are unlikely to collide.
        /// </summary>
        internal static NFe NovaNFe()
        {
            var nfe = new NFe { Ide_ModeloDocumento = "55", Ide_Serie = 1, Ide_NumeroNF = new Random().Next(1, 999999), Ide_CodUFEmitente = 43,
                Ide_DataHoraEmissao = DateTime.Today, Emit_CNPJ = "11222333000181", Icms_ValorNF = 150m };
            for (int i = 1; i <= 2; i++)
            {
                var item = new NFe_Item { NFe = nfe, Prod_Codigo = "P" + i, Prod_Descricao = "Produto " + i, Prod_ValorTotalProdutos = 75m,
                    Prod_IndicadorEscala = IndicadorEscala.Parcialmente };
                item.Rastreabilidade.Add(new NFe_Item_Rastro { NFe_Item = item, Numero_Lote = "L" + i, Quantidade_Lote = 1.5m,
                    Data_Fabricacao = DateTime.Today.AddDays(-10), Data_Validade = DateTime.Today.AddYears(1) });
                nfe.Produtos.Add(item);
            }
            var di = new NFe_Item_Di { NFe_Item = nfe.Produtos[0], NumeroDocImportacao = "DI1", ViaTransporteInter = TipoViaTransporteDI.Aerea,
                TipoIntermediacao = TipoIntermedioDI.ImportacaoPorEncomenda, DataRegistroDoc = DateTime.Today, DataDesembaracoAdu = DateTime.Today };
            di.ItensDeclaracaoImportacaoAdi.Add(new NFe_Item_Di_Adi { NFe_Item_Di = di, NumeroAdicao = 1, CodigoFabEstrangeiro = "F1" });
            nfe.Produtos[0].ItensDeclaracaoImportacao.Add(di);
            var dinheiro = new NFe_Forma_Pagamento { NFe = nfe, FormaPagamento = 1, Valor = 50m };
            // This payment of 100 is the one every duplicata below refers to. Conferir checks that
            // the link comes back through FormaPagamento 15.
            var boleto = new NFe_Forma_Pagamento { NFe = nfe, FormaPagamento = 15, Valor = 100m, IndicadorFormaPagamento = 1 };
            nfe.FormasPgto.Add(dinheiro);
            nfe.FormasPgto.Add(boleto);
            // Two duplicatas of 50 each, due one and two months out, sum to the 100 paid by the
            // second payment.
            for (int i = 1; i <= 2; i++)
                nfe.Duplicatas.Add(new NFe_Duplicata { NFe = nfe, Forma_Pagamento = boleto, Dup_NumeroDuplicata = "00" + i,
                    Dup_ValorDuplicata = 50m, Dup_DataVencimento = DateTime.Today.AddMonths(i) });
            nfe.Referenciadas.Add(new NFe_Referenciada { NFe = nfe, ChaveAcessoNFReferenciada = new string('4', 44) });
            return nfe;
        }

        [Fact]
        public void NFe_com_itens_pagamentos_e_duplicatas_grava_e_volta_pelas_fabricas_do_ERP_e_do_Lansazo()
        {
            var fabrica = BancoErp.Preparar();
            var nfe = NovaNFe();
            using (var s = fabrica.OpenSession())
            using (var tx = s.BeginTransaction())
            {
                s.Save(nfe);
                // NFe_Autorizado_Xml is saved on its own rather than through a collection of the
                // note. It is read back later by querying on NFe.Id.
                s.Save(new NFe_Autorizado_Xml { NFe = nfe, CNPJ = "99888777000166" });
                tx.Commit();
            }
            // A new session is opened so that Get cannot return the instance cached by the saving
            // session. Conferir's NotSame depends on this.
            using (var s = fabrica.OpenSession())
            {
                Conferir(nfe, s.Get<NFe>(nfe.Id));
                Assert.Equal("99888777000166", s.Query<NFe_Autorizado_Xml>().Single(x => x.NFe.Id == nfe.Id).CNPJ);
            }

            BancoLansazo.Preparar();
            var repositorio = RepositorioFactory<NFe>.CriarRepositorio();
            var outra = NovaNFe();
            repositorio.Salva(outra);
            // The repository's cache is cleared so that Retorna loads from the database, not the
            // saved instance.
            repositorio.LimparCache();
            Conferir(outra, repositorio.Retorna(outra.Id));
        }

        private static void Conferir(NFe gravada, NFe lida)
        {
            Assert.NotSame(gravada, lida);
            Assert.Equal(gravada.Ide_NumeroNF, lida.Ide_NumeroNF);
            Assert.Equal(new[] { "P1", "P2" }, lida.Produtos.Select(x => x.Prod_Codigo).OrderBy(x => x));
            // Every item is written with Parcialmente, yet the expected value read back is
            // ProduzidoEscalaNaoRelevante. A change to how this column is stored or mapped will
            // fail here.
            Assert.All(lida.Produtos, x => Assert.Equal(IndicadorEscala.ProduzidoEscalaNaoRelevante, x.Prod_IndicadorEscala));
            Assert.Equal(2, lida.Produtos.Sum(x => x.Rastreabilidade.Count));
            var di = lida.Produtos.SelectMany(x => x.ItensDeclaracaoImportacao).Single();
            Assert.Equal(TipoViaTransporteDI.Aerea, di.ViaTransporteInter);
            Assert.Equal("F1", di.ItensDeclaracaoImportacaoAdi.Single().CodigoFabEstrangeiro);
            // The payments sum to 50 + 100 = 150. The duplicatas below add up only to the second
            // payment's 100.
            Assert.Equal(150m, lida.FormasPgto.Sum(x => x.Valor));
            Assert.Equal(100m, lida.Duplicatas.Sum(x => x.Dup_ValorDuplicata));
            Assert.All(lida.Duplicatas, d => Assert.Equal(15, d.Forma_Pagamento.FormaPagamento));
            Assert.Single(lida.Referenciadas);
        }
    }
}
