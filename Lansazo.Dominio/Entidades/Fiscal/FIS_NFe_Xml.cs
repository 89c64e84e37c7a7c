#region Using

using System;
using System.Xml;
using Lansazo.Dominio.Entidades.Pessoas;
using static Lansazo.Dominio.Entidades.Enumerados;
using Lansazo.Framework.Util;

#endregion

namespace Lansazo.Dominio.Entidades.Fiscal 
{
    /// <summary>
    /// One stored XML document of an NFe, linked by Chave_NFe. Modelo_NFe and Tipo_Xml tell which
    /// model and which step it belongs to.
    /// </summary>
    public class FIS_NFe_Xml : IEntidade
    {
        /// <summary>
        /// Identificador de Xml de NFe Enviada ou Recebida
        /// </summary>
        public virtual Int32 Id_NFe_Xml { get;  set; }

        /// <summary>
        /// Chave de Acesso da NFe
        /// </summary>
        public virtual String Chave_NFe { get;  set; }

        /// <summary>
        /// Modelo de Xml da Nfe( 55 - Produtos, 57 - Transporte )
        /// </summary>
        public virtual String Modelo_NFe { get;  set; }

        /// <summary>
        /// Tipo de Xml enviado(Envio, Resposta, Xml Autorizado, Cancelamento, inutilizacao )
        /// </summary>
        public virtual TipoXml Tipo_Xml { get;  set; }

        /// <summary>
        /// XmlDocument do Xml enviado
        /// </summary>
        public virtual XmlDocument Xml_NFe { get;  set; }

        /// <summary>
        /// Xml Já enviado para o SAC Fiscal
        /// </summary>
        public virtual Boolean Enviado_Sac_Fiscal { get; set; }

        /// <summary>
        /// This status is a separate property from the Enviado_Sac_Fiscal flag. Nothing in this
        /// class keeps the two in step.
        /// </summary>
        public virtual SituacaoEnvioContador Situacao_Envio_Sac_Fiscal { get; set; }

        /// <summary>
        /// Indica que o Xml foi enviado para Contabilidade    
        /// </summary>
        public virtual Boolean Enviado_Dominio { get; set; }

        /// <summary>
        /// Indica que o Xml foi processado para Contabilidade    
        /// </summary>
        public virtual Boolean Processado_Dominio { get; set; }

        /// <summary>
        /// Id do Xml processado pelo programa da contabilidade
        /// </summary>
        public virtual String Id_Xml_Dominio { get; set; }

        /// <summary>
        /// Caminho do arquivo processado
        /// </summary>
        public virtual String Caminho_Arquivo { get; set; }
    }
}
