/*
 * Describes one line of a sales return, linked back to its LGT_Devolucao_Venda. It records the
 * product and optional variation, a synonym code, quantities in a primary and a secondary
 * logistics unit, unit value, acquisition and cost prices, and a serial number. The parent's
 * ValorTotalDevolucao adds up the stored Valor_Total, which is not computed here from quantity and
 * price.
 */
using System;

namespace Lansazo.Dominio.Entidades.Logistica
{
    public class LGT_Item_Devolucao_Venda : Lansazo.Framework.Util.IEntidade
    {
        #region Propriedades

        public virtual Int32 Id_Item_Devolucao_Venda { get; set; }

        public virtual LGT_Devolucao_Venda Devolucao_Venda { get; set; }

        public virtual LGT_Produto Produto { get; set; }

        public virtual Int16? Id_Variacao { get; set; }

        public virtual String Codigo_Sinonimo { get; set; }

        public virtual String Sigla_Unidade_Logistica_Secundaria { get; set; }

        public virtual Decimal Quantidade_Secundaria { get; set; }

        public virtual String Sigla_Unidade_Logistica { get; set; }

        public virtual Decimal Quantidade_Primaria { get; set; }

        public virtual Decimal Valor_Unitario { get; set; }

        public virtual Decimal Preco_Aquisicao { get; set; }

        public virtual Decimal Preco_Custo { get; set; }

        public virtual Decimal Valor_Total { get; set; }

        public virtual String Numero_Serie { get; set; }

        #endregion
    }
}
