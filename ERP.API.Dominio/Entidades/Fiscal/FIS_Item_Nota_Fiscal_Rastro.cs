/*
 * Stores one batch-tracking entry for a fiscal note item, linked through Item_Nota_Fiscal: lot
 * number and quantity, manufacture and expiry dates, and an aggregation code.
 */
using System;

namespace ERP.API.Dominio.Entidades.Fiscal
{
    public class FIS_Item_Nota_Fiscal_Rastro : IEntidade
    {
        #region Propriedades

        public virtual int Id_Item_Nota_Fiscal_Rastro { get; set; }
        public virtual FIS_Item_Nota_Fiscal Item_Nota_Fiscal { get; set; }
        public virtual string Numero_Lote { get; set; }
        public virtual decimal Quantidade_Lote { get; set; }
        public virtual DateTime Data_Fabricacao { get; set; }
        public virtual DateTime Data_Validade { get; set; }
        public virtual string Codigo_Agregacao { get; set; }

        #endregion Propriedades
    }
}
