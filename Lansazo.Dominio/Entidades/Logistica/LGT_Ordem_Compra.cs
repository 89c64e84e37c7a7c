/*
 * Represents a purchase order: supplier, carrier, buyer, branch, dates, status, stock location,
 * movement kind, freight, insurance and Valor_Desesas, plus its lines in ItensOrdemCompra. The
 * constructor starts that list empty, and both totals read it on every access, so they follow
 * whatever items are present. AdicionarItemOrdemCompra attaches an item and sets its
 * back-reference to this order. RemoverItemOrdemCompra relies on that back-reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Dominio.Entidades.Sistema;
using Lansazo.Framework.Util;
using EnumHelper = ERP.API.Framework.Util.EnumHelper;

namespace Lansazo.Dominio.Entidades.Logistica
{
    public class LGT_Ordem_Compra : IEntidade
    {
        #region Construtores

         public LGT_Ordem_Compra()
        {
            this.ItensOrdemCompra = new List<LGT_Item_Ordem_Compra>();
        }

        #endregion
        #region Propriedades

        public virtual Int32 Id_Ordem_Compra { get; set; }

        public virtual IList<LGT_Item_Ordem_Compra> ItensOrdemCompra { get; set; }

        public virtual PES_Entidade Entidade_Fornecedor { get; set; }

        public virtual PES_Entidade Entidade_Transportadora { get; set; }

        public virtual SIS_Usuario Usuario_Comprador { get; set; }

        public virtual PES_Filial Filial_Compra { get; set; }

        public virtual DateTime? Data_Hora_Emissao { get; set; }

        public virtual DateTime? Data_Hora_Previsao_Entrega { get; set; }

        public virtual DateTime? Data_Hora_Entrega_Real { get; set; }

        public virtual Enumerados.SituacaoOrdemCompra Situacao { get; set; }

        public virtual Int16 Id_Local_Estoque  { get; set; } 

        public virtual LGT_Cme Cme { get; set; }

        public virtual Int16? Id_Tipo_Frete { get; set; }

        public virtual Decimal Valor_Frete { get; set; }

        public virtual Decimal Valor_Seguro { get; set; }

        public virtual Decimal Valor_Desesas { get; set; }

        public virtual String Observacoes { get; set; }

        public virtual SIS_Usuario Usuario_Cadastro { get; set; }

        public virtual SIS_Usuario Usuario_Conclusao { get; set; }

        public virtual SIS_Usuario Usuario_Cancelamento { get; set; }

        public virtual DateTime? Data_Hora_Conclusao { get; set; }

        public virtual DateTime? Data_Hora_Cancelamento { get; set; }

        #endregion

        #region Propriedades Virtuais

        /// <summary>
        /// Retorna o Valor total da OC
        /// </summary>
        public virtual decimal ValorTotal
        {
            get
            {
                return this.ItensOrdemCompra.Sum(x => x.Valor_Total);
            }
        }

        public virtual decimal ValorTotalComCusto
        {
            get
            {
                // Makes two passes over the items; for example, lines with Valor_Total 100 and 50
                // and Valor_Total_Custos 5 and 0 give 150 + 5 = 155. Header freight, insurance and
                // Valor_Desesas are left out.
                return this.ItensOrdemCompra.Sum(x => x.Valor_Total) + this.ItensOrdemCompra.Sum(x => x.Valor_Total_Custos);
            }
        }

        public virtual String SituacaoDescricao
        {
            get
            {
                return EnumHelper.RetornaDescricaoDoEnumerado(Situacao, typeof(Enumerados.SituacaoOrdemCompra));
            }
        }

        #endregion

        #region Métodos Públicos

        public virtual void AdicionarItemOrdemCompra(LGT_Item_Ordem_Compra item)
        {
            // Skips the item if this same instance is already held, or if it has a non-zero id
            // that matches a held item. Items with id 0 are compared only by reference, so two
            // distinct unsaved objects are both added.
            if ((from x in this.ItensOrdemCompra
                 where x == item || (item.Id_Item_Ordem_Compra != 0 && x.Id_Item_Ordem_Compra == item.Id_Item_Ordem_Compra)
                 select x).FirstOrDefault() != null)
            {
                return;
            }
            else
            {
                // Sets the back-reference before adding, so the item points at the order that
                // holds it.
                item.Ordem_Compra = this;
                this.ItensOrdemCompra.Add(item);
            }
        }

        public virtual void RemoverItemOrdemCompra(LGT_Item_Ordem_Compra item)
        {
            // Removal runs only when some held item's order has the same Id_Ordem_Compra as the
            // given item's order. Both Ordem_Compra references are dereferenced, so each must be
            // set, and the actual removal uses the list's Remove.
            if ((from x in this.ItensOrdemCompra
                 where x.Ordem_Compra.Id_Ordem_Compra == item.Ordem_Compra.Id_Ordem_Compra
                 select x).FirstOrDefault() != null)
            {
                    this.ItensOrdemCompra.Remove(item);
            }
        }

        #endregion
    }
}
