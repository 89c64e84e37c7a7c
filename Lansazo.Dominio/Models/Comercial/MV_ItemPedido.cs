/*
 * Order item view model that combines delivery, stock-location and separation data for one item.
 * It holds settable values plus two read-only properties that format optional dates for display.
 */
using static Lansazo.Dominio.Entidades.Enumerados;
using System;

namespace Lansazo.Dominio.Models.Comercial
{
    public class MV_ItemPedido
    {
        public SituacaoEntregaPedido Situacao { get; set; }

        public DateTime? DataEntrega { get; set; }

        /// <summary>
        /// Formats DataEntrega as a two-digit day, a two-digit month and a four-digit year
        /// separated by slashes. The slash is the current culture's date separator. When no date is
        /// set it returns an empty string instead of failing.
        /// </summary>
        public string DataEntregaStr
        {
            get
            {
                if (DataEntrega.HasValue)
                    return DataEntrega.Value.ToString("dd/MM/yyyy");

                return "";
            }
        }

        public int Id_Pedido_Venda { get; set; }

        public int Id_Sequencia_Item { get; set; }

        public int Id_Endereco_Estoque { get; set; }

        public bool Entregue { get; set; }

        public int Nsu_Pedido { get; set; }

        public int Id_Produto { get; set; }

        public short Id_Variacao { get; set; }

        public string Descricao_Item { get; set; }

        public string Unidade_Medida { get; set; }

        public decimal Quantidade { get; set; }

        public decimal Quantidade_Entregue { get; set; }

        public decimal Quantidade_Entregar { get; set; }

        public decimal Valor_Unitario { get; set; }

        /// <summary>
        /// Unlike the other amounts, the total is held as a string and is not computed here from
        /// Quantidade and Valor_Unitario.
        /// </summary>
        public string Valor_Total { get; set; }

        public string Local_Estoque { get; set; }

        public string Endereco_Estoque { get; set; }

        public decimal Quantidade_Separada { get; set; }

        public decimal Quantidade_Separar { get; set; }

        public decimal Quantidade_Diferenca_Separar { get; set; }

        public DateTime? Data_Separacao { get; set; }

        /// <summary>
        /// Applies the same format and empty-string fallback as DataEntregaStr to Data_Separacao.
        /// </summary>
        public string DataSeparacaoStr
        {
            get
            {
                if (Data_Separacao.HasValue)
                    return Data_Separacao.Value.ToString("dd/MM/yyyy");

                return "";
            }
        }
    }
}
