/*
 * Models one line of a sales order. Its quantities and money totals are not stored on the item
 * itself: they are summed on demand from the GradePedidoVenda breakdown rows. SaldoItem walks up
 * to the owning Pedido_Venda and through its linked fiscal notes and point-of-sale operations to
 * find how much of the product is still open. ValorSaldoTotalItem builds on that result. Several
 * getters read through Produto for its reference, id, NCM code and name, so Produto must be loaded
 * before they are read.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Lansazo.Dominio.Entidades.Fiscal;
using Lansazo.Dominio.Entidades.PDV;
using Lansazo.Dominio.Entidades.Logistica;
using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Comercial
{
    public class COM_Item_Pedido_Venda : IEntidade
    {
        public COM_Item_Pedido_Venda()
        {
            // The grade list starts empty so that every summing property on a new item returns 0,
            // since Sum over an empty list is 0, instead of failing on a null list.
            this.GradePedidoVenda = new List<COM_Grade_Pedido_Venda>();
        }

        public virtual IList<COM_Grade_Pedido_Venda> GradePedidoVenda { get; set; }
        public virtual COM_Pedido_Venda Pedido_Venda { get; set; }
        public virtual Int16 Sequencia_Item { get; set; }
        public virtual LGT_Produto Produto { get; set; }
        public virtual Decimal Valor_Unitario { get; set; }
        public virtual Decimal Valor_Unitario_Liquido_Tributavel { get; set; }
        public virtual String Observacao { get; set; }
        public virtual Decimal Valor_Unitario_Com_Desconto { get; set; }
        public virtual Boolean Cancelado { get; set; }
        public virtual String Hash_Md5 { get; set; }
        public virtual String Codigo_Item_Pedido_Cliente { get; set; }
        public virtual FIS_Nop Nop { get; set; }
        public virtual String Codigo_Pedido_Cliente { get; set; }
        public virtual Decimal Valor_Total_Custos { get; set; }
        public virtual Decimal Valor_Icms_Desonerado { get; set; }
        public virtual Decimal Percentual_Desconto { get; set; }
        public virtual String Numero_Lote_Validade { get; set; }
        public virtual String Descricao_Item { get; set; }
        public virtual Decimal Custo_Total_Venda { get; set; }
        public virtual COM_Promocao Promocao { get; set; }

        /// <summary>
        /// Equality is left to the base implementation, while GetHashCode below is built from key
        /// values.
        /// </summary>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // XORs the owning order's id with the item sequence, so Pedido_Venda must be set
            // before the item is hashed, for example before it is added to a hash-based set.
            return Pedido_Venda.Id_Pedido_Venda.GetHashCode() ^ Sequencia_Item.GetHashCode();
        }

        /// <summary>
        /// Total quantity is the sum of Quantidade over the grade rows; the tributable quantity
        /// below follows the same pattern with Quantidade_Tributavel.
        /// </summary>
        public virtual Decimal QuantidadeItem
        {
            get
            {
                return this.GradePedidoVenda.Sum(x => x.Quantidade);
            }
        }

        public virtual Decimal QuantidadeTributavelItem
        {
            get
            {
                return this.GradePedidoVenda.Sum(x => x.Quantidade_Tributavel);
            }
        }

        /// <summary>
        /// Remaining quantity of the item: the grade quantity minus the primary quantity of this
        /// product already on the order's fiscal notes and on its point-of-sale operations, floored
        /// at zero.
        /// </summary>
        public virtual Decimal SaldoItem
        {
            get
            {
                Decimal qtdNota = 0;
                Decimal qtdPdv = 0;
                Decimal retorno = 0;
                if (this.Pedido_Venda.NotasFiscaisPedidoVenda.Count() > 0)
                {
                    foreach (var nota in this.Pedido_Venda.NotasFiscaisPedidoVenda)
                    {
                        // Note items are matched by product id only, not by item sequence, so if
                        // the same product appears on two lines of the order, each line subtracts
                        // the whole noted quantity; unlike the point-of-sale sum below, there is
                        // no Cancelado filter here.
                        qtdNota += nota.Nota_Fiscal.ItensNotaFiscal.Where(x => x.Produto.Id_Produto == this.Produto.Id_Produto).Sum(x => x.Quantidade_Primaria);
                    }
                }
                if (this.Pedido_Venda.OperacoesPdvPedidoVenda.Count() > 0)
                {
                    foreach (var pdv in this.Pedido_Venda.OperacoesPdvPedidoVenda)
                    {
                        // Point-of-sale items flagged Cancelado are left out before their primary
                        // quantities are summed.
                        qtdPdv += pdv.Operacao.ItensOperacao.Where(x => x.Cancelado == false && x.Produto.Id_Produto == this.Produto.Id_Produto).Sum(x => x.Quantidade_Primaria);
                    }
                }
                // With 10 ordered, 4 on notes and 3 at the point of sale the balance is 3; with 8
                // on notes and 5 at the point of sale the raw result is -3, which the check below
                // turns into 0.
                retorno = QuantidadeItem -  qtdNota - qtdPdv;
                if (retorno < 0)
                {
                    retorno = 0;
                }
                return retorno;
            }
        }
        
        /// <summary>
        /// Each money total in this block sums one column over the grade rows: gross, surcharge,
        /// tributable, net of discount and discount. An empty grade gives 0 for all of them.
        /// </summary>
        public virtual Decimal ValorTotalItem
        {
            get
            {
                return this.GradePedidoVenda.Sum(x => x.Valor_Total_Bruto);
            }
        }

        public virtual Decimal ValorTotalAcrescimo
        {
            get
            {
                return this.GradePedidoVenda.Sum(x => x.Valor_Acrescimo);
            }
        }

        public virtual Decimal ValorTotalComercialItem
        {
            get
            {
                return this.GradePedidoVenda.Sum(x => x.Valor_Total_Tributavel);
            }
        }

        public virtual Decimal ValorTotalComDescontoItem
        {
            get
            {
                return this.GradePedidoVenda.Sum(x => x.Valor_Total_Liquido);
            }
        }

        public virtual Decimal ValorTotalDescontoItem
        {
            get
            {
                return this.GradePedidoVenda.Sum(x => x.Valor_Total_Descontos);
            }
        }

        /// <summary>
        /// Returns the whole discounted total rather than a share proportional to the open
        /// quantity. With 1 of 10 units open and ValorTotalComDescontoItem at 500, the result is
        /// 500; with nothing open, it is 0.
        /// </summary>
        public virtual Decimal ValorSaldoTotalItem
        {
            get
            {
                if (this.SaldoItem > 0)
                {
                    return this.ValorTotalComDescontoItem;
                }
                return 0;
            }
        }

        /// <summary>
        /// This getter and the two below read through Produto without a null check.
        /// </summary>
        public virtual String ReferenciaProduto
        {
            get
            {
                return this.Produto.Referencia_Interna_Produto;
            }
        }

        public virtual String IdProduto
        {
            get
            {
                return this.Produto.Id_Produto.ToString();
            }
        }

        public virtual String SiglaUnidadeComercial
        {
            get
            {
                // Uses the unit abbreviation of the first grade row. A null or empty grade yields
                // an empty string.
                if (this.GradePedidoVenda != null && this.GradePedidoVenda.Count() > 0)
                {
                    return this.GradePedidoVenda.FirstOrDefault().Sigla_Unidade_Logistica;
                }

                return String.Empty;
            }
        }

        public virtual String DescricaoItemExibicao
        {
            get
            {
                // Prefers the item's own description and falls back to the product name only when
                // that description is null or empty; Produto is read only in the fallback.
                if (!String.IsNullOrEmpty(this.Descricao_Item))
                {
                    return this.Descricao_Item;
                }
                else
                {
                    return this.Produto.Nome;
                }
            }
        }

        public virtual decimal ValorOutros
        {
            // Costs net of relieved ICMS: 15 in Valor_Total_Custos with 5 in Valor_Icms_Desonerado
            // gives 10.
            get { return (Valor_Total_Custos - Valor_Icms_Desonerado); }
        }

        public virtual decimal ValorTotalComOutros
        {
            // A discounted total of 100 and ValorOutros of 10 give 110.
            get { return (ValorTotalComDescontoItem + ValorOutros); }
        }

        public virtual String CodigoNcm
        {
            get
            {
                return this.Produto.Id_Ncm;
            }
        }
    }
}
