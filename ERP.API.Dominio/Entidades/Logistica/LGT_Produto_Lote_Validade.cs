/*
 * Batch record for a product at a branch with a lot number, optional entry, expiry and manufacture
 * dates, an aggregation code and a quantity, and it can be tied to an entry FIS_Nota_Fiscal.
 */
using System;
using ERP.API.Dominio.Entidades.Fiscal;

namespace ERP.API.Dominio.Entidades.Logistica
{
    public class LGT_Produto_Lote_Validade : IEntidade
    {
        #region Propriedades Other
        public virtual int Id_Produto_Lote_Validade { get; set; }
        public virtual LGT_Produto Produto { get; set; }
        public virtual FIL_Filial Filial { get; set; }
        public virtual FIS_Nota_Fiscal Nota_Fiscal_Entrada { get; set; }
        /// <summary>
        /// Id_Nfe is a nullable int kept alongside the Nota_Fiscal_Entrada reference, so either one
        /// can be set without the other.
        /// </summary>
        public virtual int? Id_Nfe { get; set; }
        public virtual string Numero_Lote { get; set; }
        public virtual DateTime? Data_Entrada { get; set; }
        public virtual DateTime? Data_Validade { get; set; }
        public virtual DateTime? Data_Fabricacao { get; set; }
        public virtual string Codigo_Agregacao { get; set; }
        public virtual decimal Quantidade { get; set; }
        #endregion
        #region Construtores

        public LGT_Produto_Lote_Validade()
        {
        }

        #endregion
    }
}
