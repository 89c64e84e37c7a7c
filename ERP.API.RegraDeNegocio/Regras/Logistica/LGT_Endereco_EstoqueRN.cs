/*
 * Lists the stock addresses where a product variation has an active balance inside one stock
 * location, and holds the validation hook for stock addresses. Validar picks its checks from the
 * validation type and returns the findings list that was handed to the constructor. The lookup is
 * a static helper that needs only an open NHibernate session.
 */
using System.Collections.Generic;
using System.Linq;
using ERP.API.Dominio;
using ERP.API.Dominio.Entidades.Logistica;
using static ERP.API.Dominio.Enumerados;
using ERP.API.Dominio.Models;
using NHibernate.Linq;
using NHibernate;
using ERP.API.Framework.Repositorio;
using ERP.API.RegraDeNegocio.Regras.Financeiro;
using ERP.API.Dominio.Entidades;

namespace ERP.API.RegraDeNegocio.Regras.Logistica
{
    public class LGT_Endereco_EstoqueRN : EntidadeRN
    {
        public LGT_Endereco_EstoqueRN(IModel model, TipoDeValidacao tipoVal, IList<RegraInvalida> inconformidades)
            : base(model, tipoVal, inconformidades)
        { }

        public override IList<RegraInvalida> Validar()
        {
            // Only inclusion runs the checks; update and delete return the list without adding
            // findings.
            switch (_tipoDeValidacao)
            {
                case TipoDeValidacao.AoIncluir:
                    ValidarAoIncluir();
                    break;
                case TipoDeValidacao.AoAtualizar:
                    break;
                case TipoDeValidacao.AoExcluir:
                    break;
            }

            return _inconformidades;
        }

        private void ValidarAoIncluir()
        {
            ValidarInformacoes();
        }

        private void ValidarAoAtualizar()
        {
            ValidarInformacoes();
        }

        private void ValidarInformacoes()
        {

        }




        public static List<LGT_Endereco_Estoque> RetornarListaEnderecoEstoqueProduto(ISession session, LGT_Produto_Variacao variacao, LGT_Local_Estoque local)
        {
            // The query is lazy, so the database is only read when the loop below enumerates it.
            var quer = session.Query<LGT_Saldo_Estoque>().Where(x => x.ProdutoVariacao == variacao && x.Inativo == false);
            List<LGT_Endereco_Estoque> enderecoEstoqueProduto = new List<LGT_Endereco_Estoque>();
            // With no location, or with a location that does not control addresses, the result is
            // an empty list.
            if (local != null && local.Cfg_Controlar_Enderecos == true)
            {
                foreach (var saldo in quer)
                {
                    // Location filtering runs in memory on each balance's address. An address that
                    // backs several active balances is added once for each of them.
                    if (saldo.Endereco_Estoque.Local_Estoque == local)
                    {
                        enderecoEstoqueProduto.Add(saldo.Endereco_Estoque);
                    }
                }
            }
            return enderecoEstoqueProduto;
        }
    }
}
