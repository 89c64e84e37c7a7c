using System;

namespace ERP.API.Dominio.Entidades.Fiscal
{
    /// <summary>
    /// Esta classe é responsável por manter as Informações adicionais da Nota Fiscal.
    /// </summary>
    public class FIS_Informacao_Complementar_Nf_Config : IEntidade
    {
        #region Propriedades

        public virtual int Id_Informacao_Adicional_Nf { get; set; }
        /// <summary>
        /// Plain id, not a FIS_Modelo_Documento_Fiscal reference.
        /// </summary>
        public virtual short Id_Modelo_Documento_Fiscal { get; set; }
        public virtual Byte? Tipo_Informacao_Adicional { get; set; }
        /// <summary>
        /// Aliquota and Base_Calculo are nullable; null is distinct from zero.
        /// </summary>
        public virtual decimal? Aliquota { get; set; }
        public virtual decimal? Base_Calculo { get; set; }
        public virtual string Expressao_Calculo { get; set; }
        public virtual string Mensagem { get; set; }

        #endregion
    }
}
