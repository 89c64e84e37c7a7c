/*
 * Keeps a fiscal document's XML as a System.Xml XmlDocument together with its access key, model
 * string and TipoXml kind.
 */
using System.Xml;
using static ERP.API.Dominio.Enumerados;

namespace ERP.API.Dominio.Entidades.Fiscal
{
    public class FIS_NFe_Xml : IEntidade
    {
        #region Propriedades

        public virtual int Id_NFe_Xml { get; set; }
        public virtual string Chave_NFe { get; set; }
        public virtual string Modelo_NFe { get; set; }
        public virtual TipoXml Tipo_Xml { get; set; }
        public virtual XmlDocument Xml_NFe { get; set; }

        #endregion
    }
}
