using System.Xml.Serialization;

namespace QuariMex.NFSe.SchemasCaxiasDoSul
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class transportadora {
        
        private string xNomeTransField;
        
        private string xCpfCnpjTransField;
        
        private string xInscEstTransField;
        
        private string xPlacaTransField;
        
        private string xEndTransField;
        
        private string cMunTransField;
        
        private string xMunTransField;
        
        private string xUfTransField;
        
        private string cPaisTransField;
        
        private string xPaisTransField;
        
        private string vTipoFreteTransField;
        
        public string xNomeTrans {
            get {
                return this.xNomeTransField;
            }
            set {
                this.xNomeTransField = value;
            }
        }
        
        public string xCpfCnpjTrans {
            get {
                return this.xCpfCnpjTransField;
            }
            set {
                this.xCpfCnpjTransField = value;
            }
        }
        
        public string xInscEstTrans {
            get {
                return this.xInscEstTransField;
            }
            set {
                this.xInscEstTransField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string xPlacaTrans {
            get {
                return this.xPlacaTransField;
            }
            set {
                this.xPlacaTransField = value;
            }
        }
        
        public string xEndTrans {
            get {
                return this.xEndTransField;
            }
            set {
                this.xEndTransField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string cMunTrans {
            get {
                return this.cMunTransField;
            }
            set {
                this.cMunTransField = value;
            }
        }
        
        public string xMunTrans {
            get {
                return this.xMunTransField;
            }
            set {
                this.xMunTransField = value;
            }
        }
        
        public string xUfTrans {
            get {
                return this.xUfTransField;
            }
            set {
                this.xUfTransField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string cPaisTrans {
            get {
                return this.cPaisTransField;
            }
            set {
                this.cPaisTransField = value;
            }
        }
        
        public string xPaisTrans {
            get {
                return this.xPaisTransField;
            }
            set {
                this.xPaisTransField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string vTipoFreteTrans {
            get {
                return this.vTipoFreteTransField;
            }
            set {
                this.vTipoFreteTransField = value;
            }
        }
    }
}
