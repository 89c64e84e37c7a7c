/*
 * Describes one line of a purchase order: product, optional variation, quantity, unit value before
 * and after discount, line total, extra costs, barcode, unit abbreviation, note, sequence and
 * receipt data. LGT_Ordem_Compra sums the stored Valor_Total into ValorTotal, and Valor_Total plus
 * Valor_Total_Custos into ValorTotalComCusto.
 */
using System;
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Logistica
{
    public class LGT_Item_Ordem_Compra : IEntidade
    {
        #region Propriedades

        public virtual Int32 Id_Item_Ordem_Compra { get; set; }

        public virtual LGT_Ordem_Compra Ordem_Compra { get; set; }

        public virtual LGT_Produto Produto { get; set; }

        public virtual Int16? Id_Variacao { get; set; }

        public virtual LGT_Produto_Variacao Variacao { get; protected set; }

        public virtual Decimal Valor_Unitario { get; set; }

        public virtual Decimal Quantidade { get; set; }

        public virtual Decimal Valor_Unitario_Com_Desconto { get; set; }

        public virtual Decimal Valor_Total { get; set; }

        public virtual String Codigo_Barras { get; set; }

        public virtual Boolean Recebido { get; set; }

        public virtual String Sigla_Unidade_Logistica { get; set; }
        public virtual Decimal Valor_Total_Custos { get; set; }
        public virtual String Observacao { get; set; }
        public virtual Int16 Sequencia_Item { get; set; }
        public virtual Decimal Quantidade_Recebida { get; set; }
        #endregion
    }
}
