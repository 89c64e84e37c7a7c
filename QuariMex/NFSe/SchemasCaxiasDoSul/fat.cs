using System;
using System.Xml.Serialization;
using System.Xml;
using System.ComponentModel;

namespace QuariMex.NFSe.SchemasCaxiasDoSul
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class fat {                
        private string nItemField;
        
        private string nFatField;        

        private System.DateTime dVencField;

        private bool dVencFieldSpecified;

        private string vFatField;

        private string tipoVencFatField;
        
        private string descTipoVencFatField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType = "positiveInteger")]
        public string nItem
        {
            get
            {
                return this.nItemField;
            }
            set
            {
                this.nItemField = value;
            }
        }

        public string nFat {
            get {
                return this.nFatField;
            }
            set {
                this.nFatField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "date")]
        public System.DateTime dVenc
        {
            get
            {
                return this.dVencField;
            }
            set
            {
                this.dVencField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dVencSpecified
        {
            get
            {
                return this.dVencFieldSpecified;
            }
            set
            {
                this.dVencFieldSpecified = value;
            }
        }

        public string vFat {
            get {
                return this.vFatField;
            }
            set {
                this.vFatField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string tipoVencFat {
            get {
                return this.tipoVencFatField;
            }
            set {
                this.tipoVencFatField = value;
            }
        }
        
        public string descTipoVencFat {
            get {
                return this.descTipoVencFatField;
            }
            set {
                this.descTipoVencFatField = value;
            }
        }
    }
}
