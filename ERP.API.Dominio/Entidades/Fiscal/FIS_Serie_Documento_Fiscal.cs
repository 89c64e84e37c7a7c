/*
 * Describes a fiscal document series for a CNPJ and document model. It holds its code, an integer
 * Sequencia and Nsu, an optional form model, complementary text and an Inativo flag.
 * Codigo_Detalhado builds a label from Codigo_Serie_Documento_Fiscal with String.Format.
 */
using System;

namespace ERP.API.Dominio.Entidades.Fiscal
{
    public class FIS_Serie_Documento_Fiscal : IEntidade
    {
        #region Propriedades

        public virtual short Id_Serie_Documento_Fiscal { get; set; }
        public virtual string Cnpj { get; set; }
        public virtual short Id_Modelo_Documento_Fiscal { get; set; }
        public virtual string Codigo_Serie_Documento_Fiscal { get; set; }
        public virtual int Sequencia { get; set; }
        public virtual int Nsu { get; set; }
        public virtual short? Id_Modelo_Formulario { get; set; }
        public virtual string Informacao_Complementar { get; set; }
        public virtual bool Inativo { get; set; }
        public virtual String Codigo_Detalhado => String.Format("{0} - Série {0}", Codigo_Serie_Documento_Fiscal);

        #endregion
    }
}
