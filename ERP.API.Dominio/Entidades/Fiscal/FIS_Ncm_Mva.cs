/*
 * Per-NCM, per-state MVA setting: links a FIS_Ncm to an IBGE state code and origin and destination
 * state abbreviations, storing full and reduced MVA rates, the internal rate and a product-origin
 * number.
 */
using System;

namespace ERP.API.Dominio.Entidades.Fiscal
{
    public class FIS_Ncm_Mva : IEntidade
    {
        #region Propriedades
        public virtual Int32 Id_Ncm_Mva { get; set; }
        public virtual FIS_Ncm Ncm { get; set; }
        public virtual Int16 Cod_Uf_Ibge { get; set; }
        public virtual string Sigla_Uf_Destino { get; set; }
        public virtual string Sigla_Uf_Origem { get; set; }
        public virtual Decimal Aliquota_Mva { get; set; }
        public virtual Decimal Aliquota_Mva_Reduzida { get; set; }
        public virtual Decimal Aliquota_Interna { get; set; }
        public virtual Int16 Origem_Produto { get; set; }
        #endregion
    }
}
