/*
 * Represents one product line on a service order, tying the order to a product, a fiscal operation
 * record and an optional promotion, and storing its quantity, prices, discounts, surcharges and
 * warranty data. All amounts are stored as set, and nothing in the class derives the totals from
 * quantity and unit price. The only computed member is IdProduto, which gives the product's id
 * without the caller having to check for a missing product.
 */
using System;
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.Logistica;
using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Dominio.Entidades.Fiscal;
using Lansazo.Dominio.Entidades.Comercial;

namespace Lansazo.Dominio.Entidades.OrdemServico
{
    public class ORS_Item_Ordem_Servico : IEntidade
    {
        public virtual Int32 Id_Item_Ordem_Servico { get; set; }
        public virtual ORS_Ordem_Servico Ordem_Servico { get; set; }
        public virtual FIS_Nop Nop { get; set; }
        public virtual LGT_Produto Produto { get; set; }
        public virtual Int16 Id_Produto_Variacao { get; set; }
        public virtual String Codigo_Barras { get; set; }
        public virtual Decimal Quantidade { get; set; }
        public virtual Decimal Valor_Unitario { get; set; }
        public virtual Decimal Valor_Total { get; set; }
        public virtual Decimal Valor_Desconto_Total { get; set; }
        public virtual Decimal Valor_Acrescimo_Total { get; set; }
        public virtual Int16? Id_Endereco_Estoque { get; set; }
        public virtual String ObservacaoItem { get; set; }
        public virtual Decimal Valor_Unitario_Liquido { get; set; }
        public virtual Decimal Valor_Total_Bruto { get; set; }
        public virtual Decimal Valor_Unitario_Tributavel { get; set; }
        public virtual Decimal Percentual_Desconto { get; set; }
        public virtual Decimal Valor_Total_Tributavel { get; set; }
        public virtual Decimal Percentual_Acrescimo { get; set; }
        public virtual DateTime? Data_Garantia { get; set; }
        public virtual String Numero_Serie { get; set; }
        public virtual Int16 Situacao_Garantia { get; set; }
        public virtual COM_Promocao Promocao { get; set; }
        /// <summary>
        /// Read-only: returns 0 when Produto is null and Produto.Id_Produto otherwise, so callers
        /// always get a number, even for an item with no product attached.
        /// </summary>
        public virtual Int32 IdProduto
        {
            get
            {
                Int32 x = 0;
                if (Produto != null)
                {
                    x = Produto.Id_Produto;
                }

                return x;
            }
        }

    }
}
