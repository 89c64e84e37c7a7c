/*
 * Stores per-state rate rows for a FIS_Ncm: origin and destination state codes, a numeric state
 * code, three decimal rates and a product origin value. It has no behaviour of its own.
 */
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Fiscal
{
    public class FIS_Ncm_Mva:IEntidade
    {
        public virtual int Id_Ncm_Mva { get; set; }

        public virtual FIS_Ncm Ncm { get; set; }

        public virtual short Cod_Uf_Ibge { get; set; }

        public virtual string Sigla_Uf_Destino { get; set; }

        public virtual string Sigla_Uf_Origem { get; set; }

        public virtual decimal Aliquota_Mva { get; set; }

        public virtual decimal Aliquota_Mva_Reduzida { get; set; }

        public virtual decimal Aliquota_Interna { get; set; }

        public virtual short Origem_Produto { get; set; }
    }
}
