/*
 * Per-branch setting that pairs a FIL_Filial with an IBGE state code (Cod_Uf_IBGE) and the Ie_St
 * string to use for that state.
 */
using ERP.API.Dominio.Entidades.Geral.Filial;

namespace ERP.API.Dominio.Entidades.Fiscal
{
    public class FIS_Configuracao_Filial_Uf_Ie_St : IEntidade
    {
        #region Propriedades

        public virtual FIL_Filial Filial { get; set; }
        public virtual short Cod_Uf_IBGE { get; set; }
        public virtual int Id_Configuracao_Filial_Uf_Ie_St { get; set; }
        public virtual string Ie_St { get; set; }

        #endregion
    }
}
