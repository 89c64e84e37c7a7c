/*
 * Line entity of a LGT_Devolucao_Venda that names a product, an optional variation and a synonym
 * code, quantities in two unit sigla, unit and total values, and a serial number.
 */
namespace ERP.API.Dominio.Entidades.Logistica
{
    public class LGT_Item_Devolucao_Venda : IEntidade
    {
        #region Propriedades Other

        public virtual int Id_Item_Devolucao_Venda { get; set; }
        public virtual LGT_Devolucao_Venda Devolucao_Venda { get; set; }
        public virtual LGT_Produto Produto { get; set; }
        /// <summary>
        /// Id_Variacao is nullable, so a line can exist with no variation chosen.
        /// </summary>
        public virtual short? Id_Variacao { get; set; }
        public virtual string Codigo_Sinonimo { get; set; }
        public virtual string Sigla_Unidade_Logistica_Secundaria { get; set; }
        public virtual decimal Quantidade_Secundaria { get; set; }
        public virtual string Sigla_Unidade_Logistica { get; set; }
        public virtual decimal Quantidade_Primaria { get; set; }
        public virtual decimal Valor_Unitario { get; set; }
        /// <summary>
        /// Valor_Total is stored on its own; nothing here computes it from Valor_Unitario and a
        /// quantity.
        /// </summary>
        public virtual decimal Valor_Total { get; set; }
        public virtual string Numero_Serie { get; set; }

        #endregion

        #region Construtores

        public LGT_Item_Devolucao_Venda() { }

        #endregion

    }
}
