#region

using Lansazo.Framework.Util;

#endregion

namespace Lansazo.Dominio.Entidades.Fiscal
{
    /// <summary>
    /// Join row pairing one complementary-information configuration with one ICMS tax situation,
    /// keyed by its own integer id.
    /// </summary>
    public class FIS_Informacao_Complementar_Nf_Config_Cst_Icms : IEntidade
    {
        #region Propriedades

        public virtual int Id_Informacao_Adicional_Nf_Cst_Icms { get; set; }
        public virtual FIS_Informacao_Complementar_Nf_Config Informacao_Complementar_Nf { get; set; }
        public virtual FIS_Situacao_Tributaria_Icms SituacaoTributariaIcms { get; set; }

        #endregion //Propriedades
    }
}
