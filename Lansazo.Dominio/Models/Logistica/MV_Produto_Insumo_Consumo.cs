/*
 * Records the quantity of an input product and variation consumed for a product, with the date and
 * time of consumption.
 */
using System;

namespace Lansazo.Dominio.Models.Logistica
{ 
    public class MV_Produto_Insumo_Consumo
    {
        public int IdProduto { get; set; }
        public int IdProdutoInsumo { get; set; }
        public int IdVariacaoInsumo { get; set; }
        public decimal Quantidade { get; set; }
        public DateTime DataConsumo { get; set; }
    }
}
