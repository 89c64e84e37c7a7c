/*
 * Subtracts a quantity from the stored balance of one product lot at one branch, next to a
 * validation hook whose checks run only on inclusion. The static movement method reports its
 * result as a string: an error message when the lot is not found, and an empty string on success.
 */
using ERP.API.Dominio;
using ERP.API.Dominio.Entidades.Logistica;
using static ERP.API.Dominio.Enumerados;
using ERP.API.Dominio.Models;
using System.Collections.Generic;
using System.Linq;
using NHibernate.Linq;
namespace ERP.API.RegraDeNegocio.Regras.Logistica
{
    public class LGT_Produto_Lote_ValidadeRN : EntidadeRN
    {
        public LGT_Produto_Lote_ValidadeRN(IModel model, TipoDeValidacao tipoVal, IList<RegraInvalida> inconformidades)
            : base(model, tipoVal, inconformidades)
        { }

        public override IList<RegraInvalida> Validar()
        {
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

        public static string MovimentarQuantidadeLoteProduto(NHibernate.ISession session, int idProduto, short idFilial, string numeroLote, decimal quantidade)
        {
            // A lot is identified by product id, branch id and lot number together. If several
            // rows match, the first one returned is used.
            LGT_Produto_Lote_Validade entidade = session.Query<LGT_Produto_Lote_Validade>().Where(x => x.Produto.Id_Produto == idProduto && x.Filial.Id_Filial == idFilial && x.Numero_Lote == numeroLote).FirstOrDefault();
            if (entidade == null)
            {
                return "Lote e validade não identificados para os dados informados";
            }

            if (entidade != null)
            {
                // Refresh reloads the lot from the database, so the subtraction starts from the
                // stored quantity rather than from a copy the session may already hold.
                session.Refresh(entidade);
                // A negative quantidade adds to the lot: 10 - (-3) gives 13.
                entidade.Quantidade = entidade.Quantidade - quantidade;
                session.SaveOrUpdate(entidade);
                // Flush writes the change at once instead of waiting for the session to end.
                session.Flush();
            }

            return "";
        }
    }
}
