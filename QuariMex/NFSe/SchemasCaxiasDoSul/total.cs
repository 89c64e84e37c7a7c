using System.Xml.Serialization;

namespace QuariMex.NFSe.SchemasCaxiasDoSul
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class total {
        
        private string vServField;
        
        private string vRedBCCivilField;
        
        private string vDescField;
        
        private string vtDedField;
        
        private string vtNFField;
        
        private string vtLiqField;
        
        private string totalAproxTribField;
        
        private Ret retField;
        
        private string vtLiqFaturasField;

        private ISS iSSField;
        
        public string vServ {
            get {
                return this.vServField;
            }
            set {
                this.vServField = value;
            }
        }
        
        public string vRedBCCivil {
            get {
                return this.vRedBCCivilField;
            }
            set {
                this.vRedBCCivilField = value;
            }
        }
        
        public string vDesc {
            get {
                return this.vDescField;
            }
            set {
                this.vDescField = value;
            }
        }
        
        public string vtDed {
            get {
                return this.vtDedField;
            }
            set {
                this.vtDedField = value;
            }
        }
        
        public string vtNF {
            get {
                return this.vtNFField;
            }
            set {
                this.vtNFField = value;
            }
        }
        
        public string vtLiq {
            get {
                return this.vtLiqField;
            }
            set {
                this.vtLiqField = value;
            }
        }
        
        public string totalAproxTrib {
            get {
                return this.totalAproxTribField;
            }
            set {
                this.totalAproxTribField = value;
            }
        }
        
        public Ret Ret {
            get {
                return this.retField;
            }
            set {
                this.retField = value;
            }
        }
        
        public string vtLiqFaturas {
            get {
                return this.vtLiqFaturasField;
            }
            set {
                this.vtLiqFaturasField = value;
            }
        }
        
        public ISS ISS {
            get {
                return this.iSSField;
            }
            set {
                this.iSSField = value;
            }
        }
    }
}
