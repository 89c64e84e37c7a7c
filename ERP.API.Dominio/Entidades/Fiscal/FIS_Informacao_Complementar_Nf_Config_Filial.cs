/*
 * Join entity linking one FIS_Informacao_Complementar_Nf_Config to one FIL_Filial branch,
 * identified by Id_Informacao_Adicional_Nf_Filial.
 */
using ERP.API.Dominio.Entidades.Geral.Filial;

namespace ERP.API.Dominio.Entidades.Fiscal
{
    public class FIS_Informacao_Complementar_Nf_Config_Filial : IEntidade
    {
        #region Propriedades

        public virtual int Id_Informacao_Adicional_Nf_Filial { get; set; }
        public virtual FIS_Informacao_Complementar_Nf_Config Informacao_Complementar_Nf { get; set; }
        public virtual FIL_Filial Filial { get; set; }

        #endregion
    }
}
