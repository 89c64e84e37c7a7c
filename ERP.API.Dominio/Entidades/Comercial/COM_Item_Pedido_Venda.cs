/*
 * Represents one line of a sales order, identified by order and item sequence, with its product,
 * unit prices, discount, costs and a list of grade entries that hold the actual quantities.
 * Quantity properties sum those entries, and value properties multiply the sums by the stored unit
 * prices. SaldoItem also walks the order's invoices and point-of-sale operations, so reading it,
 * or ValorSaldoTotalItem, touches those collections and their items.
 */
using ERP.API.Dominio.Entidades.Fiscal;
using ERP.API.Dominio.Entidades.Logistica;
using ERP.API.Dominio.Entidades.PDV;
using NHibernate.Criterion;
using System;
using System.Collections.Generic;
using System.Linq;
using static ERP.API.Dominio.Enumerados;

namespace ERP.API.Dominio.Entidades.Comercial
{
    public class COM_Item_Pedido_Venda : IEntidade
    {
        public COM_Item_Pedido_Venda()
        {
            // Starting empty makes the quantity sums return 0 on a new line instead of failing.
            GradePedidoVenda = new List<COM_Grade_Pedido_Venda>();
        }

        public virtual IList<COM_Grade_Pedido_Venda> GradePedidoVenda { get; set; }

        public virtual COM_Pedido_Venda Pedido_Venda { get; set; }

        public virtual short Sequencia_Item { get; set; }

        public virtual LGT_Produto Produto { get; set; }

        public virtual decimal Valor_Unitario { get; set; }

        public virtual decimal Valor_Unitario_Liquido_Tributavel { get; set; }

        public virtual string Observacao { get; set; }

        public virtual decimal Valor_Unitario_Com_Desconto { get; set; }

        public virtual bool Cancelado { get; set; }

        public virtual string Hash_Md5 { get; set; }

        public virtual string Codigo_Item_Pedido_Cliente { get; set; }

        public virtual FIS_Nop Nop { get; set; }
        
        public virtual string Codigo_Pedido_Cliente { get; set; }

        public virtual decimal Valor_Total_Custos { get; set; }

        public virtual string Numero_Lote_Validade { get; set; }

        public virtual decimal Percentual_Desconto { get; set; }

        public virtual decimal Custo_Total_Venda { get; set; }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // Throws if Pedido_Venda is null; XORs order id and sequence hashes while Equals keeps
            // reference equality.
            return Pedido_Venda.Id_Pedido_Venda.GetHashCode() ^ Sequencia_Item.GetHashCode();
        }

        /// <summary>
        /// Propriedades que estão mantidas apenas por compatibilidade com o código antigo
        /// </summary>
        public virtual decimal QuantidadeItem
        {
            get
            {
                return GradePedidoVenda.Sum(x => x.Quantidade);
            }
        }

        public virtual decimal QuantidadeTributavelItem
        {
            get
            {
                return GradePedidoVenda.Sum(x => x.Quantidade_Tributavel);
            }
        }

        public virtual decimal SaldoItem
        {
            get
            {
                decimal quantidadeEntregue = 0, quantidadeDevolvida = 0, saldoItem;

                // Primary-unit quantity on every linked invoice item whose product id matches
                // counts as delivered; matching is by product only, so two lines of the same
                // product each count the full invoiced quantity, and items without a product are
                // skipped.
                if (Pedido_Venda.NotasFiscaisPedidoVenda.Count() > 0)
                {
                    foreach (COM_Pedido_Venda_Nota_Fiscal pedidoNotaFiscal in Pedido_Venda.NotasFiscaisPedidoVenda)
                    {
                        quantidadeEntregue += pedidoNotaFiscal.Nota_Fiscal.ItensNotaFiscal.Where(x => x.Produto != null && x.Produto.Id_Produto == Produto.Id_Produto).Sum(x => x.Quantidade_Primaria);
                    }
                }

                // Non-cancelled items of linked operations with the same product are counted the
                // same way and subtracted as returned.
                if (Pedido_Venda.OperacoesPdvPedidoVenda.Count() > 0)
                {
                    foreach (COM_Pedido_Venda_Operacao_Pdv pedidoOperacaoPdv in Pedido_Venda.OperacoesPdvPedidoVenda)
                    {
                        quantidadeDevolvida += pedidoOperacaoPdv.Operacao.ItensOperacao.Where(x => !x.Cancelado && x.Produto != null && x.Produto.Id_Produto == Produto.Id_Produto).Sum(x => x.Quantidade_Primaria);
                    }
                }

                // Example: grade quantities 10 and 5 give 15; 4 invoiced and 2 returned leave 9,
                // while 15 invoiced and 2 returned give -2, which the next step clamps to 0.
                saldoItem = QuantidadeItem - quantidadeEntregue - quantidadeDevolvida;

                if (saldoItem < 0)
                    saldoItem = 0;

                return saldoItem;
            }
        }

        public virtual decimal ValorTotalItem
        {
            get
            {
                return QuantidadeItem * Valor_Unitario;
            }
        }

        public virtual decimal ValorTotalComercialItem
        {
            get
            {
                // Uses the summed Quantidade_Tributavel with the same Valor_Unitario as
                // ValorTotalItem.
                return QuantidadeTributavelItem * Valor_Unitario;
            }
        }

        public virtual decimal ValorTotalComDescontoItem
        {
            get
            {
                // Rounded to 2 places with Math.Round's default to-even midpoint rule: 3 units at
                // 9.995 give 29.985, stored as 29.98.
                return Math.Round(QuantidadeItem * Valor_Unitario_Com_Desconto, 2);
            }
        }

        public virtual decimal ValorTotalDescontoItem
        {
            get
            {
                // Per-unit discount is price minus discounted price; 10.00 and 8.50 over 3 units
                // give 4.50.
                decimal desconto = Valor_Unitario - Valor_Unitario_Com_Desconto;

                return Math.Round(QuantidadeItem * desconto, 2);
            }
        }

        public virtual decimal ValorSaldoTotalItem
        {
            get
            {
                // Not rounded, unlike the two values above; it drops to 0 once delivered and
                // returned quantities reach the ordered total.
                return SaldoItem * Valor_Unitario_Com_Desconto;
            }
        }

        public virtual string ReferenciaProduto
        {
            get { return Produto.Referencia_Interna_Produto; }
        }

        public virtual string IdProduto
        {
            get
            {
                return Produto.Id_Produto.ToString();
            }
        }

        public virtual string SiglaUnidadeComercial
        {
            // Takes the unit of the first grade entry; with no entries FirstOrDefault returns null
            // and reading the sigla throws.
            get { return GradePedidoVenda.FirstOrDefault().Sigla_Unidade_Logistica; }
        }
    }
}
