using System.Xml.Serialization;

namespace QuariMex.NFSe.SchemasCaxiasDoSul
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [XmlRoot("NFSe", Namespace = "", IsNullable = false)]
    public class NFSe1 {
        
        private string chvAcessoNFSeField;
        
        private string sitField;
        
        private string[] motivosField;
        
        public string chvAcessoNFSe {
            get {
                return this.chvAcessoNFSeField;
            }
            set {
                this.chvAcessoNFSeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="positiveInteger")]
        public string sit {
            get {
                return this.sitField;
            }
            set {
                this.sitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("mot", IsNullable=false)]
        public string[] motivos {
            get {
                return this.motivosField;
            }
            set {
                this.motivosField = value;
            }
        }       
    }
}
