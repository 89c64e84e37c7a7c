/*
 * Join entity linking one FIS_Informacao_Complementar_Nf_Config to one LGT_Produto, identified by
 * Id_Informacao_Adicional_Nf_Produto.
 */
using ERP.API.Dominio.Entidades.Logistica;

namespace ERP.API.Dominio.Entidades.Fiscal
{
    public class FIS_Informacao_Complementar_Nf_Config_Produto : IEntidade
    {
        #region Propriedades

        public virtual int Id_Informacao_Adicional_Nf_Produto { get; set; }
        public virtual FIS_Informacao_Complementar_Nf_Config Informacao_Complementar_Nf { get; set; }
        public virtual LGT_Produto Produto { get; set; }

        #endregion
    }
}
