/*
 * Describes a fiscal document series for a CNPJ and a document model id. It holds the series code,
 * sequence and NSU counters, an optional form model, and complementary text. It also has flags for
 * inactivity, printing installments, contingency emission (with its justification text), and
 * including default additional information.
 */
using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Fiscal
{
    public class FIS_Serie_Documento_Fiscal : IEntidade
    {
        public virtual short Id_Serie_Documento_Fiscal { get; set; }

        public virtual string Cnpj { get; set; }

        public virtual short Id_Modelo_Documento_Fiscal { get; set; }

        public virtual string Codigo_Serie_Documento_Fiscal { get; set; }

        /// <summary>
        /// Sequencia and Nsu are plain ints here. Nothing in this class advances them, so whatever
        /// assigns them must keep them in order.
        /// </summary>
        public virtual int Sequencia { get; set; }

        public virtual int Nsu { get; set; }

        public virtual short? Id_Modelo_Formulario { get; set; }

        public virtual string Informacao_Complementar { get; set; }

        public virtual bool Inativo { get; set; }

        public virtual bool Imprimir_Parcelamento { get; set; }

        public virtual bool Emissao_Contingencia { get; set; }

        public virtual string Justificativa_Contingencia { get; set; }

        public virtual bool Incluir_Info_Adicional_Padrao { get; set; }

        public virtual string Codigo_Detalhado
        {
            get
            {
                return string.Format("{0} - Série {0}", this.Codigo_Serie_Documento_Fiscal);
            }
        }
    }
}
