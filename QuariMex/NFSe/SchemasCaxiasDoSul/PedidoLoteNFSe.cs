using System;
using System.Xml.Serialization;

namespace QuariMex.NFSe.SchemasCaxiasDoSul
{    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class pedidoLoteNFSe {        
        private string cNPJField;
        
        private string notaInicialField;
        
        private string notaFinalField;
        
        private System.DateTime emissaoInicialField;

        private bool emissaoInicialFieldSpecified;
        
        private System.DateTime emissaoFinalField;
        
        private bool emissaoFinalFieldSpecified;
        
        private string serieNotaFiscalField;
        
        private SignatureType signatureField;
        
        private string versaoField;

        public pedidoLoteNFSe() 
        {
            this.versaoField = "1.0";
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string CNPJ {
            get {
                return this.cNPJField;
            }
            set {
                this.cNPJField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string notaInicial {
            get {
                return this.notaInicialField;
            }
            set {
                this.notaInicialField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string notaFinal {
            get {
                return this.notaFinalField;
            }
            set {
                this.notaFinalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime emissaoInicial
        {
            get
            {
                return this.emissaoInicialField;
            }
            set
            {
                this.emissaoInicialField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public bool emissaoInicialSpecified
        {
            get
            {
                return this.emissaoInicialFieldSpecified;
            }
            set
            {
                this.emissaoInicialFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime emissaoFinal
        {
            get
            {
                return this.emissaoFinalField;
            }
            set
            {
                this.emissaoFinalField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public bool emissaoFinalSpecified
        {
            get
            {
                return this.emissaoFinalFieldSpecified;
            }
            set
            {
                this.emissaoFinalFieldSpecified = value;
            }
        }

        public string serieNotaFiscal {
            get {
                return this.serieNotaFiscalField;
            }
            set {
                this.serieNotaFiscalField = value;
            }
        }            
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.w3.org/2000/09/xmldsig#")]
        public SignatureType Signature {
            get {
                return this.signatureField;
            }
            set {
                this.signatureField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string versao {
            get {
                return this.versaoField;
            }
            set {
                this.versaoField = value;
            }
        }
    }
}
