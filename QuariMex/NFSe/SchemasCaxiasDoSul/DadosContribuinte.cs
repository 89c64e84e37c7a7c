using System.Xml.Serialization;

namespace QuariMex.NFSe.SchemasCaxiasDoSul
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class dadosDaObra {
        
        private string xLogObraField;
        
        private string xComplObraField;
        
        private string vNumeroObraField;
        
        private string xBairroObraField;
        
        private string xCepObraField;
        
        private string cCidadeObraField;
        
        private string xCidadeObraField;
        
        private string xUfObraField;
        
        private string cPaisObraField;
        
        private string xPaisObraField;
        
        private string numeroArtField;
        
        private string numeroCeiField;
        
        private string numeroProjField;
        
        private string numeroMatriField;
        
        public string xLogObra {
            get {
                return this.xLogObraField;
            }
            set {
                this.xLogObraField = value;
            }
        }
        
        public string xComplObra {
            get {
                return this.xComplObraField;
            }
            set {
                this.xComplObraField = value;
            }
        }
        
        public string vNumeroObra {
            get {
                return this.vNumeroObraField;
            }
            set {
                this.vNumeroObraField = value;
            }
        }
        
        public string xBairroObra {
            get {
                return this.xBairroObraField;
            }
            set {
                this.xBairroObraField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string xCepObra {
            get {
                return this.xCepObraField;
            }
            set {
                this.xCepObraField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string cCidadeObra {
            get {
                return this.cCidadeObraField;
            }
            set {
                this.cCidadeObraField = value;
            }
        }
        
        public string xCidadeObra {
            get {
                return this.xCidadeObraField;
            }
            set {
                this.xCidadeObraField = value;
            }
        }
        
        public string xUfObra {
            get {
                return this.xUfObraField;
            }
            set {
                this.xUfObraField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string cPaisObra {
            get {
                return this.cPaisObraField;
            }
            set {
                this.cPaisObraField = value;
            }
        }
        
        public string xPaisObra {
            get {
                return this.xPaisObraField;
            }
            set {
                this.xPaisObraField = value;
            }
        }
        
        public string numeroArt {
            get {
                return this.numeroArtField;
            }
            set {
                this.numeroArtField = value;
            }
        }
        
        public string numeroCei {
            get {
                return this.numeroCeiField;
            }
            set {
                this.numeroCeiField = value;
            }
        }
        
        public string numeroProj {
            get {
                return this.numeroProjField;
            }
            set {
                this.numeroProjField = value;
            }
        }
        
        public string numeroMatri {
            get {
                return this.numeroMatriField;
            }
            set {
                this.numeroMatriField = value;
            }
        }
    }
}
