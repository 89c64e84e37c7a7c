/*
 * Join row pairing one complementary-information configuration with one branch (PES_Filial), keyed
 * by its own integer id; nothing in this class stops several rows for the same configuration.
 */
#region

using Lansazo.Dominio.Entidades.Pessoas;
using Lansazo.Framework.Util;

#endregion

namespace Lansazo.Dominio.Entidades.Fiscal
{
    #region FIS_Informacao_Complementar_Nf_Config_Filial

    public class FIS_Informacao_Complementar_Nf_Config_Filial : IEntidade
    {
        #region Propriedades

        public virtual int Id_Informacao_Adicional_Nf_Filial { get; set; }

        public virtual FIS_Informacao_Complementar_Nf_Config Informacao_Complementar_Nf { get; set; }

        public virtual PES_Filial Filial { get; set; }

        #endregion //Propriedades
    }

    #endregion //FIS_Informacao_Complementar_Nf_Config_Filial
}
