/*
 * Runs a stock balance lookup for product variations offered by a virtual store. The store's
 * branch configuration must name a sales stock address, that address must exist, and its stock
 * location must belong to the same branch; otherwise an Exception is thrown before any variation
 * is handled. Each variation is then reloaded and passed to EstoqueRN only when its product is
 * listed in the store. The product must also have Tipo_Variacao 0, or the variation itself must be
 * listed.
 */
using ERP.API.Dominio;
using ERP.API.Dominio.Entidades.Comercial;
using ERP.API.Dominio.Entidades.Geral.Filial;
using ERP.API.Dominio.Entidades.Logistica;
using ERP.API.Framework.Repositorio;
using ERP.API.RegraDeNegocio.Regras.Logistica;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ERP.API.RegraDeNegocio.Regras
{
    public class LojaVirtualRN	
    {

        public static void AtualizarEstoqueProduto(ISession session, COM_Loja_Virtual lojaVirtual, List<LGT_Produto_Variacao> listaVariacoes)
        {
            // The first configuration row for the store's branch is taken, and a missing row or a
            // missing address gives the same message.
            var configFilial = session.Query<FIL_Configuracao_Filial>().Where(x => x.Id_Filial == lojaVirtual.Filial.Id_Filial).FirstOrDefault();

            if (configFilial == null || configFilial.Endereco_Estoque_Vendas == null)
            {
                throw new Exception("Endereço de estoque de vendas não está configurado");
            }

            var endereco_estoque = session.Query<LGT_Endereco_Estoque>().Where(x => x.Id_Endereco_Estoque == configFilial.Endereco_Estoque_Vendas.Id_Endereco_Estoque).FirstOrDefault();

            if (endereco_estoque == null)
            {
                throw new Exception("Endereço de estoque de vendas não está configurado");
            }

            // The location is matched both by Id and by the store's branch, so an address whose
            // location sits in another branch fails here.
            var localEstoque = session.Query<LGT_Local_Estoque>().Where(x => x.Filial == lojaVirtual.Filial && x.Id_Local_Estoque == endereco_estoque.Local_Estoque.Id_Local_Estoque).FirstOrDefault();

            if (localEstoque == null )
            {
                throw new Exception("Local de estoque de vendas não está configurado");
            }


            foreach (var produtoVariacao in listaVariacoes)
            {
                // Refresh reloads the variation from the database and overwrites unsaved changes
                // on that instance, so the product and its Tipo_Variacao are read as stored.
                session.Refresh(produtoVariacao);

                var produtoLojaVirtual = session.Query<LGT_Produto_Loja_Virtual>().Where(x => x.Loja_Virtual == lojaVirtual && x.Produto == produtoVariacao.Produto).FirstOrDefault();

                if (produtoLojaVirtual != null)
                {
                    var variacao_produto_loja_virtual = session.Query<LGT_Produto_Variacao_Loja_Virtual>().Where(x => x.Loja_Virtual == lojaVirtual && x.Produto_Variacao == produtoVariacao).FirstOrDefault();

                    // A product with Tipo_Variacao 0 needs only the product-level listing;
                    // otherwise the variation must have its own listing in this store.
                    if (produtoVariacao.Produto.Tipo_Variacao == 0 || variacao_produto_loja_virtual != null)
                    {
                        RetornarSaldoEstoque(session, produtoVariacao, lojaVirtual.Filial);
                    }

                }
            }


        }

        /// <summary>
        /// Delegates to EstoqueRN with the variation's product, the variation and the branch Id,
        /// passing false and two nulls for the other arguments.
        /// </summary>
        private static decimal RetornarSaldoEstoque(ISession session, LGT_Produto_Variacao variacao, FIL_Filial filial)
        {
            return EstoqueRN.RetornarSaldoEstoqueProdutoVariacao(session, false, variacao.Produto, variacao, null, null, filial.Id_Filial);
        }

    }
}
