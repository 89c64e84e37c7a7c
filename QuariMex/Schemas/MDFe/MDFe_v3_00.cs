// Leiaute do MDF-e 3.00 (enviMDFe) e do modal rodoviário (rodo), membros usados por EnvioMDFe.
using System.Xml;
using System.Xml.Serialization;

namespace QuariMex.Schemas.MDFe
{
    [XmlRoot("enviMDFe")]
    public class TEnviMDFe
    {
        public string idLote;
        public TMDFe MDFe;
        [XmlAttribute] public string versao;
    }

    public class TMDFe
    {
        public TMDFeInfMDFe infMDFe;
        /// <summary>
        /// A null infMDFeSupl is omitted; otherwise it is written after infMDFe.
        /// </summary>
        public TMDFeInfMDFeSupl infMDFeSupl;
    }

    public class TMDFeInfMDFe
    {
        public TMDFeInfMDFeIde ide;
        public TMDFeInfMDFeEmit emit;
        public TMDFeInfMDFeInfModal infModal;
        /// <summary>
        /// XmlArrayItem nests the list: one infDoc wrapper holding an infMunDescarga element per
        /// item.
        /// </summary>
        [XmlArrayItem("infMunDescarga", IsNullable = false)] public TMDFeInfMDFeInfMunDescarga[] infDoc;
        public TMDFeInfMDFeProdPred prodPred;
        public TMDFeInfMDFeTot tot;
        public TMDFeInfMDFeInfAdic infAdic;
        [XmlAttribute] public string versao;
        /// <summary>
        /// Written as the Id attribute of infMDFe with XML ID type; versao is its sibling
        /// attribute.
        /// </summary>
        [XmlAttribute(DataType = "ID")] public string Id;
    }

    public class TMDFeInfMDFeIde
    {
        /// <summary>
        /// Enum fields without a Specified flag are always written; left unset they take their
        /// first member, e.g. cUF writes 11 and mod writes 58.
        /// </summary>
        public TCodUfIBGE cUF;
        public TAmb tpAmb;
        public TEmit tpEmit;
        public TTransp tpTransp;
        /// <summary>
        /// tpTransp is written only when tpTranspSpecified is true; the other enums in ide have no
        /// such flag.
        /// </summary>
        [XmlIgnore] public bool tpTranspSpecified;
        public TModMD mod;
        /// <summary>
        /// Written exactly as the caller formats them, leading zeros included.
        /// </summary>
        public string serie, nMDF, cMDF, cDV;
        public TModalMD modal;
        public string dhEmi;
        public TMDFeInfMDFeIdeTpEmis tpEmis;
        public TMDFeInfMDFeIdeProcEmi procEmi;
        public string verProc;
        public TUf UFIni, UFFim;
        /// <summary>
        /// XmlElement on the arrays repeats infMunCarrega and infPercurso directly in ide, one
        /// element per item, with no wrapper.
        /// </summary>
        [XmlElement("infMunCarrega")] public TMDFeInfMDFeIdeInfMunCarrega[] infMunCarrega;
        [XmlElement("infPercurso")] public TMDFeInfMDFeIdeInfPercurso[] infPercurso;
    }

    public class TMDFeInfMDFeIdeInfMunCarrega
    {
        public string cMunCarrega, xMunCarrega;
    }

    public class TMDFeInfMDFeIdeInfPercurso
    {
        public string UFPer;
    }

    public class TMDFeInfMDFeEmit
    {
        /// <summary>
        /// ItemElementName names the element that holds Item; left unset, it is CNPJ.
        /// </summary>
        [XmlElement("CNPJ", typeof(string)), XmlElement("CPF", typeof(string)), XmlChoiceIdentifier("ItemElementName")]
        public string Item;
        [XmlIgnore] public ItemChoiceType ItemElementName;
        public string IE, xNome, xFant;
        public TEndeEmi enderEmit;
    }

    public class TEndeEmi
    {
        public string xLgr, nro, xCpl, xBairro, cMun, xMun, CEP;
        /// <summary>
        /// TUf members serialize by their names, e.g. RS writes RS.
        /// </summary>
        public TUf UF;
        public string fone, email;
    }

    /// <summary>O conteúdo (o modal rodo) é colado depois da serialização.</summary>
    public class TMDFeInfMDFeInfModal
    {
        /// <summary>
        /// XmlAnyElement writes this XmlElement as is inside infModal, so its contents are not
        /// checked against any type here.
        /// </summary>
        [XmlAnyElement] public XmlElement Any;
        [XmlAttribute] public string versaoModal;
    }

    public class TMDFeInfMDFeInfMunDescarga
    {
        public string cMunDescarga, xMunDescarga;
        [XmlElement("infNFe")] public TMDFeInfMDFeInfMunDescargaInfNFe[] infNFe;
    }

    public class TMDFeInfMDFeInfMunDescargaInfNFe
    {
        public string chNFe, SegCodBarra;
        /// <summary>
        /// indReentrega has a single value, so the element is either absent (flag false) or 1.
        /// </summary>
        public TMDFeInfMDFeInfMunDescargaInfNFeIndReentrega indReentrega;
        [XmlIgnore] public bool indReentregaSpecified;
    }

    public class TMDFeInfMDFeProdPred
    {
        public TMDFeInfMDFeProdPredTpCarga tpCarga;
        public string xProd, cEAN, NCM;
        public TMDFeInfMDFeProdPredInfLotacao infLotacao;
    }

    public class TMDFeInfMDFeProdPredInfLotacao
    {
        public TMDFeInfMDFeProdPredInfLotacaoInfLocalCarrega infLocalCarrega;
        public TMDFeInfMDFeProdPredInfLotacaoInfLocalDescarrega infLocalDescarrega;
    }

    public class TMDFeInfMDFeProdPredInfLotacaoInfLocalCarrega
    {
        /// <summary>
        /// Items and ItemsElementName are parallel arrays of equal length: Items[i] is written
        /// under the name ItemsElementName[i], e.g. names {latitude, longitude} write
        /// &lt;latitude&gt; then &lt;longitude&gt;.
        /// </summary>
        [XmlElement("CEP", typeof(string)), XmlElement("latitude", typeof(string)), XmlElement("longitude", typeof(string)), XmlChoiceIdentifier("ItemsElementName")]
        public string[] Items;
        [XmlIgnore] public ItemsChoiceType[] ItemsElementName;
    }

    public class TMDFeInfMDFeProdPredInfLotacaoInfLocalDescarrega
    {
        [XmlElement("CEP", typeof(string)), XmlElement("latitude", typeof(string)), XmlElement("longitude", typeof(string)), XmlChoiceIdentifier("ItemsElementName")]
        public string[] Items;
        /// <summary>
        /// Same mechanism with its own enum ItemsChoiceType1, whose members mirror ItemsChoiceType.
        /// </summary>
        [XmlIgnore] public ItemsChoiceType1[] ItemsElementName;
    }

    public class TMDFeInfMDFeTot
    {
        /// <summary>
        /// Quantities and values are text, so their decimal format is up to the caller.
        /// </summary>
        public string qCTe, qNFe, vCarga;
        /// <summary>
        /// Always written; left unset it is Item01, written as 01.
        /// </summary>
        public TMDFeInfMDFeTotCUnid cUnid;
        public string qCarga;
    }

    public class TMDFeInfMDFeInfAdic
    {
        public string infAdFisco, infCpl;
    }

    public class TMDFeInfMDFeSupl
    {
        public string qrCodMDFe;
    }

    public class TRespTec
    {
        public string CNPJ, xContato, email, fone;
    }

    // Modal rodoviário
    [XmlRoot("rodo")]
    public class rodo
    {
        public rodoInfANTT infANTT;
        public rodoVeicTracao veicTracao;
    }

    public class rodoInfANTT
    {
        public string RNTRC;
        [XmlElement("infContratante")] public rodoInfANTTInfContratante[] infContratante;
    }

    public class rodoInfANTTInfContratante
    {
        public string xNome;
        /// <summary>
        /// Three-way choice: ItemElementName (ItemChoiceType5) picks CNPJ, CPF or idEstrangeiro for
        /// Item.
        /// </summary>
        [XmlElement("CNPJ", typeof(string)), XmlElement("CPF", typeof(string)), XmlElement("idEstrangeiro", typeof(string)), XmlChoiceIdentifier("ItemElementName")]
        public string Item;
        [XmlIgnore] public ItemChoiceType5 ItemElementName;
    }

    public class rodoVeicTracao
    {
        public string cInt, placa, RENAVAM, tara, capKG, capM3;
        public rodoVeicTracaoProp prop;
        /// <summary>
        /// One condutor element per item, directly under veicTracao.
        /// </summary>
        [XmlElement("condutor")] public rodoVeicTracaoCondutor[] condutor;
        /// <summary>
        /// tpRod, tpCar and UF have no Specified flag, so each is always written; tpCar left unset
        /// writes 00.
        /// </summary>
        public rodoVeicTracaoTpRod tpRod;
        public rodoVeicTracaoTpCar tpCar;
        public TUf UF;
    }

    public class rodoVeicTracaoProp
    {
        [XmlElement("CNPJ", typeof(string)), XmlElement("CPF", typeof(string)), XmlChoiceIdentifier("ItemElementName")]
        public string Item;
        [XmlIgnore] public ItemChoiceType7 ItemElementName;
        public string RNTRC, xNome, IE;
        public TUf UF;
        /// <summary>
        /// Always written; left unset it is Item0, written as 0.
        /// </summary>
        public rodoVeicTracaoPropTpProp tpProp;
    }

    public class rodoVeicTracaoCondutor
    {
        public string xNome, CPF;
    }

    /// <summary>
    /// XmlEnum maps each member to its numeric text, so Item43 writes 43; the member name only
    /// mirrors that text.
    /// </summary>
    public enum TCodUfIBGE
    {
        [XmlEnum("11")] Item11, [XmlEnum("12")] Item12, [XmlEnum("13")] Item13, [XmlEnum("14")] Item14,
        [XmlEnum("15")] Item15, [XmlEnum("16")] Item16, [XmlEnum("17")] Item17, [XmlEnum("21")] Item21,
        [XmlEnum("22")] Item22, [XmlEnum("23")] Item23, [XmlEnum("24")] Item24, [XmlEnum("25")] Item25,
        [XmlEnum("26")] Item26, [XmlEnum("27")] Item27, [XmlEnum("28")] Item28, [XmlEnum("29")] Item29,
        [XmlEnum("31")] Item31, [XmlEnum("32")] Item32, [XmlEnum("33")] Item33, [XmlEnum("35")] Item35,
        [XmlEnum("41")] Item41, [XmlEnum("42")] Item42, [XmlEnum("43")] Item43, [XmlEnum("50")] Item50,
        [XmlEnum("51")] Item51, [XmlEnum("52")] Item52, [XmlEnum("53")] Item53
    }

    public enum TUf
    {
        /// <summary>
        /// No XmlEnum attributes, so the member name itself is the written value.
        /// </summary>
        AC, AL, AM, AP, BA, CE, DF, ES, GO, MA, MG, MS, MT, PA, PB, PE, PI, PR, RJ, RN, RO, RR, RS, SC, SE, SP, TO, EX
    }

    public enum TAmb { [XmlEnum("1")] Item1, [XmlEnum("2")] Item2 }

    public enum TEmit { [XmlEnum("1")] Item1, [XmlEnum("2")] Item2, [XmlEnum("3")] Item3 }

    public enum TTransp { [XmlEnum("1")] Item1, [XmlEnum("2")] Item2, [XmlEnum("3")] Item3 }

    public enum TModMD { [XmlEnum("58")] Item58 }

    public enum TModalMD { [XmlEnum("1")] Item1, [XmlEnum("2")] Item2, [XmlEnum("3")] Item3, [XmlEnum("4")] Item4 }

    public enum TMDFeInfMDFeIdeTpEmis { [XmlEnum("1")] Item1, [XmlEnum("2")] Item2 }

    /// <summary>
    /// procEmi accepts only 0 or 3; an unset field writes 0.
    /// </summary>
    public enum TMDFeInfMDFeIdeProcEmi { [XmlEnum("0")] Item0, [XmlEnum("3")] Item3 }

    public enum TMDFeInfMDFeInfMunDescargaInfNFeIndReentrega { [XmlEnum("1")] Item1 }

    public enum TMDFeInfMDFeProdPredTpCarga
    {
        [XmlEnum("01")] Item01, [XmlEnum("02")] Item02, [XmlEnum("03")] Item03, [XmlEnum("04")] Item04,
        [XmlEnum("05")] Item05, [XmlEnum("06")] Item06, [XmlEnum("07")] Item07, [XmlEnum("08")] Item08,
        [XmlEnum("09")] Item09, [XmlEnum("10")] Item10, [XmlEnum("11")] Item11
    }

    public enum TMDFeInfMDFeTotCUnid { [XmlEnum("01")] Item01, [XmlEnum("02")] Item02 }

    public enum rodoVeicTracaoTpRod
    {
        [XmlEnum("01")] Item01, [XmlEnum("02")] Item02, [XmlEnum("03")] Item03,
        [XmlEnum("04")] Item04, [XmlEnum("05")] Item05, [XmlEnum("06")] Item06
    }

    public enum rodoVeicTracaoTpCar
    {
        [XmlEnum("00")] Item00, [XmlEnum("01")] Item01, [XmlEnum("02")] Item02,
        [XmlEnum("03")] Item03, [XmlEnum("04")] Item04, [XmlEnum("05")] Item05
    }

    public enum rodoVeicTracaoPropTpProp { [XmlEnum("0")] Item0, [XmlEnum("1")] Item1, [XmlEnum("2")] Item2 }

    /// <summary>
    /// The choice enums below must name exactly the elements of their choices; IncludeInSchema
    /// false keeps them out of generated schemas.
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    public enum ItemChoiceType { CNPJ, CPF }

    [XmlType(IncludeInSchema = false)]
    public enum ItemChoiceType5 { CNPJ, CPF, idEstrangeiro }

    [XmlType(IncludeInSchema = false)]
    public enum ItemChoiceType7 { CNPJ, CPF }

    [XmlType(IncludeInSchema = false)]
    public enum ItemsChoiceType { CEP, latitude, longitude }

    [XmlType(IncludeInSchema = false)]
    public enum ItemsChoiceType1 { CEP, latitude, longitude }
}
