using System;
using System.Xml.Serialization;

namespace QuariMex.NFSe.SchemasCaxiasDoSul
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class infNFSe
    {
        private Id idField;
        private prest prestField;
        private TomS tomSField;
        private dadosDaObra dadosDaObraField;
        private transportadora transportadoraField;
        private det[] detField;
        private total totalField;
        private fat[] faturaField;
        private string infAdicLTField;
        private string infAdicESField;
        private string[] infAdicField;
        private string infAdicATField;
        private string versaoField;

        public Id Id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        public prest prest
        {
            get
            {
                return this.prestField;
            }
            set
            {
                this.prestField = value;
            }
        }

        public TomS TomS
        {
            get
            {
                return this.tomSField;
            }
            set
            {
                this.tomSField = value;
            }
        }

        public dadosDaObra dadosDaObra
        {
            get
            {
                return this.dadosDaObraField;
            }
            set
            {
                this.dadosDaObraField = value;
            }
        }

        public transportadora transportadora
        {
            get
            {
                return this.transportadoraField;
            }
            set
            {
                this.transportadoraField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("det")]
        public det[] det
        {
            get
            {
                return this.detField;
            }
            set
            {
                this.detField = value;
            }
        }

        public total total
        {
            get
            {
                return this.totalField;
            }
            set
            {
                this.totalField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("fat", IsNullable=false)]
        public fat[] faturas
        {
            get
            {
                return this.faturaField;
            }
            set
            {
                this.faturaField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string infAdicLT
        {
            get
            {
                return this.infAdicLTField;
            }
            set
            {
                this.infAdicLTField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string infAdicES
        {
            get
            {
                return this.infAdicESField;
            }
            set
            {
                this.infAdicESField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("infAdic")]
        public string[] infAdic
        {
            get
            {
                return this.infAdicField;
            }
            set
            {
                this.infAdicField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string infAdicAT
        {
            get
            {
                return this.infAdicATField;
            }
            set
            {
                this.infAdicATField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string versao
        {
            get
            {
                return this.versaoField;
            }
            set
            {
                this.versaoField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class Id
    {
        private string cNFSeField;
        private string modField;
        private string serieField;
        private string nNFSeField;
        private System.DateTime dEmiField;
        private string hEmiField;
        private string tpNFField;
        private string refNFField;
        private string tpImpField;
        private string tpEmisField;
        private string canceladaField;
        private string[] motCancField;
        private System.DateTime dataCancField;
        private bool dataCancFieldSpecified;
        private string notaSubField;
        private string canhotoField;
        private string ambienteEmiField;
        private string formaEmiField;
        private string empreitadaGlobalField;
        private string codRPSField;
        private string rpsField;
        private string serierpsField;
        private System.DateTime dataEmissaoRpsPapelField;
        private bool dataEmissaoRpsPapelFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute("cNFS-e", DataType="positiveInteger")]
        public string cNFSe
        {
            get
            {
                return this.cNFSeField;
            }
            set
            {
                this.cNFSeField = value;
            }
        }

        public string mod
        {
            get
            {
                return this.modField;
            }
            set
            {
                this.modField = value;
            }
        }

        public string serie
        {
            get
            {
                return this.serieField;
            }
            set
            {
                this.serieField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("nNFS-e", DataType="token")]
        public string nNFSe
        {
            get
            {
                return this.nNFSeField;
            }
            set
            {
                this.nNFSeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime dEmi
        {
            get
            {
                return this.dEmiField;
            }
            set
            {
                this.dEmiField = value;
            }
        }

        public string hEmi
        {
            get
            {
                return this.hEmiField;
            }
            set
            {
                this.hEmiField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string tpNF
        {
            get
            {
                return this.tpNFField;
            }
            set
            {
                this.tpNFField = value;
            }
        }

        public string refNF
        {
            get
            {
                return this.refNFField;
            }
            set
            {
                this.refNFField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string tpImp
        {
            get
            {
                return this.tpImpField;
            }
            set
            {
                this.tpImpField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string tpEmis
        {
            get
            {
                return this.tpEmisField;
            }
            set
            {
                this.tpEmisField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string cancelada
        {
            get
            {
                return this.canceladaField;
            }
            set
            {
                this.canceladaField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("motCanc", DataType="token")]
        public string[] motCanc
        {
            get
            {
                return this.motCancField;
            }
            set
            {
                this.motCancField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime dataCanc
        {
            get
            {
                return this.dataCancField;
            }
            set
            {
                this.dataCancField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dataCancSpecified
        {
            get
            {
                return this.dataCancFieldSpecified;
            }
            set
            {
                this.dataCancFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string notaSub
        {
            get
            {
                return this.notaSubField;
            }
            set
            {
                this.notaSubField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string canhoto
        {
            get
            {
                return this.canhotoField;
            }
            set
            {
                this.canhotoField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string ambienteEmi
        {
            get
            {
                return this.ambienteEmiField;
            }
            set
            {
                this.ambienteEmiField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string formaEmi
        {
            get
            {
                return this.formaEmiField;
            }
            set
            {
                this.formaEmiField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string empreitadaGlobal
        {
            get
            {
                return this.empreitadaGlobalField;
            }
            set
            {
                this.empreitadaGlobalField = value;
            }
        }

        public string codRPS
        {
            get
            {
                return this.codRPSField;
            }
            set
            {
                this.codRPSField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string rps
        {
            get
            {
                return this.rpsField;
            }
            set
            {
                this.rpsField = value;
            }
        }

        public string serierps
        {
            get
            {
                return this.serierpsField;
            }
            set
            {
                this.serierpsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime dataEmissaoRpsPapel
        {
            get
            {
                return this.dataEmissaoRpsPapelField;
            }
            set
            {
                this.dataEmissaoRpsPapelField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dataEmissaoRpsPapelSpecified
        {
            get
            {
                return this.dataEmissaoRpsPapelFieldSpecified;
            }
            set
            {
                this.dataEmissaoRpsPapelFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class prest
    {
        private string cNPJField;
        private string xNomeField;
        private string xFantField;
        private string imField;
        private string xEmailField;
        private string xSiteField;
        private end endField;
        private string foneField;
        private string fone2Field;
        private string ieField;
        private string regimeTribField;

        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string CNPJ
        {
            get
            {
                return this.cNPJField;
            }
            set
            {
                this.cNPJField = value;
            }
        }

        public string xNome
        {
            get
            {
                return this.xNomeField;
            }
            set
            {
                this.xNomeField = value;
            }
        }

        public string xFant
        {
            get
            {
                return this.xFantField;
            }
            set
            {
                this.xFantField = value;
            }
        }

        public string IM
        {
            get
            {
                return this.imField;
            }
            set
            {
                this.imField = value;
            }
        }

        public string xEmail
        {
            get
            {
                return this.xEmailField;
            }
            set
            {
                this.xEmailField = value;
            }
        }

        public string xSite
        {
            get
            {
                return this.xSiteField;
            }
            set
            {
                this.xSiteField = value;
            }
        }

        public end end
        {
            get
            {
                return this.endField;
            }
            set
            {
                this.endField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string fone
        {
            get
            {
                return this.foneField;
            }
            set
            {
                this.foneField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string fone2
        {
            get
            {
                return this.fone2Field;
            }
            set
            {
                this.fone2Field = value;
            }
        }

        public string IE
        {
            get
            {
                return this.ieField;
            }
            set
            {
                this.ieField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string regimeTrib
        {
            get
            {
                return this.regimeTribField;
            }
            set
            {
                this.regimeTribField = value;
            }
        }
    }
}
