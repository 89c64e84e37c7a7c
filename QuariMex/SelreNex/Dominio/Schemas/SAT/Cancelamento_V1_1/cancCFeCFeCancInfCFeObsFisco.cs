namespace SelreNex.Dominio.Schemas.SAT.Cancelamento_V1_1 
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class cancCFeCFeCancInfCFeObsFisco {
        private string xTextoField;
        private string xCampoField;
        
        public string xTexto 
        {
            get 
            {
                return this.xTextoField;
            }
            set 
            {
                this.xTextoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string xCampo 
        {
            get 
            {
                return this.xCampoField;
            }
            set 
            {
                this.xCampoField = value;
            }
        }
    }
}
