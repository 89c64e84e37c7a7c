/*
 * Product row that carries one poverty-fund value per state in ListaFundoPobreza. The constructor
 * creates that list empty, so callers can add entries without a null check.
 */
using System.Collections.Generic;

namespace Lansazo.Dominio.Models.Fiscal
{
    public class MV_ProdutoFundoPobreza
    {
        public MV_ProdutoFundoPobreza()
        {
            ListaFundoPobreza = new List<ProdutoUfFundoPobreza>();
        }

        public int IdProduto { get; set; }

        public string NomeProduto { get; set; }

        public List<ProdutoUfFundoPobreza> ListaFundoPobreza { get; set; }
    }

    public class ProdutoUfFundoPobreza
    {
        public int IdProdutoFundoPobreza { get; set; }

        public string NomeUf { get; set; }

        public string SiglaUf { get; set; }

        public decimal FundoPobreza { get; set; }
    }
}
