using System.Xml.Serialization;

namespace QuariMex.NFSe.SchemasCaxiasDoSul
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class serv {
        
        private string cServField;
        
        private string cLCServField;

        private string xServField;
        
        private string localTributacaoField;
        
        private string localVerifResServField;
        
        private string uTribField;
        
        private string qTribField;
        
        private string vUnitField;
        
        private string vServField;
        
        private string vDescField;
        
        private string vDedField;
        
        private string vBCISSField;
        
        private string pISSField;
        
        private string vISSField;
        
        private string vBCINSSField;
        
        private string pRetINSSField;
        
        private string vRetINSSField;
        
        private string vRedField;
        
        private string vBCRetIRField;
        
        private string pRetIRField;
        
        private string vRetIRField;
        
        private string vBCCOFINSField;
        
        private string pRetCOFINSField;
        
        private string vRetCOFINSField;
        
        private string vBCCSLLField;
        
        private string pRetCSLLField;
        
        private string vRetCSLLField;
        
        private string vBCPISPASEPField;
        
        private string pRetPISPASEPField;
        
        private string vRetPISPASEPField;
        
        private string totalAproxTribServField;
        
        private string xPedField;
        
        private string nItemPedField;

        public string cServ
        {
            get
            {
                return this.cServField;
            }
            set
            {
                this.cServField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "positiveInteger")]
        public string cLCServ
        {
            get
            {
                return this.cLCServField;
            }
            set
            {
                this.cLCServField = value;
            }
        }

        public string xServ
        {
            get
            {
                return this.xServField;
            }
            set
            {
                this.xServField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string localTributacao {
            get {
                return this.localTributacaoField;
            }
            set {
                this.localTributacaoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string localVerifResServ {
            get {
                return this.localVerifResServField;
            }
            set {
                this.localVerifResServField = value;
            }
        }
        
        public string uTrib {
            get {
                return this.uTribField;
            }
            set {
                this.uTribField = value;
            }
        }
        
        public string qTrib {
            get {
                return this.qTribField;
            }
            set {
                this.qTribField = value;
            }
        }
        
        public string vUnit {
            get {
                return this.vUnitField;
            }
            set {
                this.vUnitField = value;
            }
        }
        
        public string vServ {
            get {
                return this.vServField;
            }
            set {
                this.vServField = value;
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
        
        public string vDed {
            get {
                return this.vDedField;
            }
            set {
                this.vDedField = value;
            }
        }
        
        public string vBCISS {
            get {
                return this.vBCISSField;
            }
            set {
                this.vBCISSField = value;
            }
        }
        
        public string pISS {
            get {
                return this.pISSField;
            }
            set {
                this.pISSField = value;
            }
        }
        
        public string vISS {
            get {
                return this.vISSField;
            }
            set {
                this.vISSField = value;
            }
        }
        
        public string vBCINSS {
            get {
                return this.vBCINSSField;
            }
            set {
                this.vBCINSSField = value;
            }
        }
        
        public string pRetINSS {
            get {
                return this.pRetINSSField;
            }
            set {
                this.pRetINSSField = value;
            }
        }
        
        public string vRetINSS {
            get {
                return this.vRetINSSField;
            }
            set {
                this.vRetINSSField = value;
            }
        }
        
        public string vRed {
            get {
                return this.vRedField;
            }
            set {
                this.vRedField = value;
            }
        }
        
        public string vBCRetIR {
            get {
                return this.vBCRetIRField;
            }
            set {
                this.vBCRetIRField = value;
            }
        }
        
        public string pRetIR {
            get {
                return this.pRetIRField;
            }
            set {
                this.pRetIRField = value;
            }
        }
        
        public string vRetIR {
            get {
                return this.vRetIRField;
            }
            set {
                this.vRetIRField = value;
            }
        }
        
        public string vBCCOFINS {
            get {
                return this.vBCCOFINSField;
            }
            set {
                this.vBCCOFINSField = value;
            }
        }
        
        public string pRetCOFINS {
            get {
                return this.pRetCOFINSField;
            }
            set {
                this.pRetCOFINSField = value;
            }
        }
        
        public string vRetCOFINS {
            get {
                return this.vRetCOFINSField;
            }
            set {
                this.vRetCOFINSField = value;
            }
        }
        
        public string vBCCSLL {
            get {
                return this.vBCCSLLField;
            }
            set {
                this.vBCCSLLField = value;
            }
        }
        
        public string pRetCSLL {
            get {
                return this.pRetCSLLField;
            }
            set {
                this.pRetCSLLField = value;
            }
        }
        
        public string vRetCSLL {
            get {
                return this.vRetCSLLField;
            }
            set {
                this.vRetCSLLField = value;
            }
        }
        
        public string vBCPISPASEP {
            get {
                return this.vBCPISPASEPField;
            }
            set {
                this.vBCPISPASEPField = value;
            }
        }
        
        public string pRetPISPASEP {
            get {
                return this.pRetPISPASEPField;
            }
            set {
                this.pRetPISPASEPField = value;
            }
        }
        
        public string vRetPISPASEP {
            get {
                return this.vRetPISPASEPField;
            }
            set {
                this.vRetPISPASEPField = value;
            }
        }
        
        public string totalAproxTribServ {
            get {
                return this.totalAproxTribServField;
            }
            set {
                this.totalAproxTribServField = value;
            }
        }
        
        public string xPed {
            get {
                return this.xPedField;
            }
            set {
                this.xPedField = value;
            }
        }
        
        public string nItemPed {
            get {
                return this.nItemPedField;
            }
            set {
                this.nItemPedField = value;
            }
        }
    }
}
