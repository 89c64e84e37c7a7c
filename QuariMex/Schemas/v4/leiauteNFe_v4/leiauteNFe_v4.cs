// Classes do leiaute da NF-e/NFC-e 4.00 (nfe_v4.00.xsd) para o XmlSerializer: nomes e ordem dos elementos
// do leiaute público, só com os membros que a emissão (QuariMex.BO.v4.Envio) preenche. Os enums lidos por
// Enum.Parse("Item" + valor) têm a lista completa de valores do leiaute.
using System.Xml.Serialization;

namespace QuariMex.Schemas.v4.leiauteNFe_v4
{
    /// <summary>
    /// Batch envelope: idLote and indSinc are written before the NFe elements because the
    /// serializer follows field declaration order, and versao becomes an attribute of enviNFe.
    /// </summary>
    [XmlRoot("enviNFe")]
    public class TEnviNFe
    {
        public string idLote;
        /// <summary>
        /// An enum without a Specified companion is written whenever its parent is; unassigned it
        /// holds Item0 and goes out as 0, so Item1 must be set explicitly to send 1.
        /// </summary>
        public TEnviNFeIndSinc indSinc;
        /// <summary>
        /// XmlElement on an array drops the wrapper element: each TNFe becomes a sibling
        /// &lt;NFe&gt; directly under enviNFe, in array order; a null array writes none.
        /// </summary>
        [XmlElement("NFe")] public TNFe[] NFe;
        [XmlAttribute] public string versao;
    }

    public class TNFe
    {
        public TNFeInfNFe infNFe;
    }

    public class TNFeInfNFe
    {
        public TNFeInfNFeIde ide;
        public TNFeInfNFeEmit emit;
        /// <summary>
        /// Reference-type groups such as dest, retirada, entrega, cobr, infIntermed or exporta are
        /// omitted while null, which is how an optional group is left out of infNFe.
        /// </summary>
        public TNFeInfNFeDest dest;
        public TLocal retirada;
        public TLocal entrega;
        /// <summary>
        /// autXML and det are flattened arrays like NFe, so each entry is a repeated sibling at
        /// this position in the sequence, between entrega and total.
        /// </summary>
        [XmlElement("autXML")] public TNFeInfNFeAutXML[] autXML;
        [XmlElement("det")] public TNFeInfNFeDet[] det;
        public TNFeInfNFeTotal total;
        public TNFeInfNFeTransp transp;
        public TNFeInfNFeCobr cobr;
        public TNFeInfNFePag pag;
        public TNFeInfNFeInfIntermed infIntermed;
        public TNFeInfNFeInfAdic infAdic;
        public TNFeInfNFeExporta exporta;
        public TInfRespTec infRespTec;
        /// <summary>
        /// versao and Id are attributes of infNFe, so their place among the fields does not change
        /// the element order.
        /// </summary>
        [XmlAttribute] public string versao;
        [XmlAttribute(DataType = "ID")] public string Id;
    }

    public class TNFeInfNFeIde
    {
        /// <summary>
        /// The enum fields of ide have no Specified flags except indIntermed, so each is written
        /// whenever ide is; an unassigned one goes out as its first member, e.g. mod as 55 and tpNF
        /// as 0.
        /// </summary>
        public TCodUfIBGE cUF;
        public string cNF;
        public string natOp;
        public TMod mod;
        public string serie;
        public string nNF;
        /// <summary>
        /// Dates are plain strings, so the text is written exactly as assigned with no formatting
        /// by the serializer; a null dhSaiEnt or dhCont is omitted.
        /// </summary>
        public string dhEmi;
        public string dhSaiEnt;
        public TNFeInfNFeIdeTpNF tpNF;
        public TNFeInfNFeIdeIdDest idDest;
        public string cMunFG;
        public TNFeInfNFeIdeTpImp tpImp;
        public TNFeInfNFeIdeTpEmis tpEmis;
        public string cDV;
        public TAmb tpAmb;
        public TFinNFe finNFe;
        public TNFeInfNFeIdeIndFinal indFinal;
        public TNFeInfNFeIdeIndPres indPres;
        public TNFeInfNFeIdeIndIntermed indIntermed;
        /// <summary>
        /// indIntermed is written only while this flag is true; with the flag left false the
        /// element is skipped even if indIntermed was assigned.
        /// </summary>
        [XmlIgnore] public bool indIntermedSpecified;
        public TProcEmi procEmi;
        public string verProc;
        public string dhCont;
        public string xJust;
        /// <summary>
        /// Repeated NFref siblings at the end of ide; each one carries a single reference chosen
        /// through its Item.
        /// </summary>
        [XmlElement("NFref")] public TNFeInfNFeIdeNFref[] NFref;
    }

    public class TNFeInfNFeIdeNFref
    {
        /// <summary>
        /// refCTe and refNFe share the type string, so the runtime type cannot pick the tag; the
        /// serializer reads ItemElementName instead, which must also agree with the object type for
        /// the other kinds, e.g. a TNFeInfNFeIdeNFrefRefNF with ItemElementName = refNF writes
        /// &lt;refNF&gt;.
        /// </summary>
        [XmlElement("refCTe", typeof(string))]
        [XmlElement("refECF", typeof(TNFeInfNFeIdeNFrefRefECF))]
        [XmlElement("refNF", typeof(TNFeInfNFeIdeNFrefRefNF))]
        [XmlElement("refNFP", typeof(TNFeInfNFeIdeNFrefRefNFP))]
        [XmlElement("refNFe", typeof(string))]
        [XmlChoiceIdentifier("ItemElementName")]
        public object Item;
        /// <summary>
        /// XmlIgnore keeps the selector out of the XML; its default is refCTe, the first member, so
        /// it has to be set for every other reference kind.
        /// </summary>
        [XmlIgnore] public ItemChoiceType1 ItemElementName;
    }

    public class TNFeInfNFeIdeNFrefRefNF
    {
        public TCodUfIBGE cUF;
        public string AAMM;
        public string CNPJ;
        /// <summary>
        /// Written as 01 or 02; because the member name is Item plus the exact text, parsing "Item"
        /// + "01" finds Item01 while "Item1" would not parse.
        /// </summary>
        public TNFeInfNFeIdeNFrefRefNFMod mod;
        public string serie;
        public string nNF;
    }

    public class TNFeInfNFeIdeNFrefRefNFP
    {
        public TCodUfIBGE cUF;
        public string AAMM;
        [XmlElement("CNPJ", typeof(string))]
        [XmlElement("CPF", typeof(string))]
        [XmlChoiceIdentifier("ItemElementName")]
        public string Item;
        /// <summary>
        /// CNPJ and CPF are both strings, so this selector alone decides which tag wraps the value;
        /// left unset it is CNPJ, the first member.
        /// </summary>
        [XmlIgnore] public ItemChoiceType ItemElementName;
        public string IE;
        public TNFeInfNFeIdeNFrefRefNFPMod mod;
        public string serie;
        public string nNF;
    }

    public class TNFeInfNFeIdeNFrefRefECF
    {
        /// <summary>
        /// Members carry letters in their text: Item2B writes 2B; mod is written before nECF and
        /// nCOO.
        /// </summary>
        public TNFeInfNFeIdeNFrefRefECFMod mod;
        public string nECF;
        public string nCOO;
    }

    public class TNFeInfNFeEmit
    {
        [XmlElement("CNPJ", typeof(string))]
        [XmlElement("CPF", typeof(string))]
        [XmlChoiceIdentifier("ItemElementName")]
        public string Item;
        /// <summary>
        /// Same CNPJ/CPF selection as the other choice holders; whichever tag is chosen is written
        /// first inside emit, ahead of xNome.
        /// </summary>
        [XmlIgnore] public ItemChoiceType2 ItemElementName;
        public string xNome;
        public string xFant;
        public TEnderEmi enderEmit;
        public string IE;
        public string IEST;
        public string IM;
        public string CNAE;
        /// <summary>
        /// CRT has no Specified flag, so it is written on every emit and goes out as 1 when
        /// unassigned.
        /// </summary>
        public TNFeInfNFeEmitCRT CRT;
    }

    public class TEnderEmi
    {
        public string xLgr;
        public string nro;
        public string xCpl;
        public string xBairro;
        public string cMun;
        public string xMun;
        public TUfEmi UF;
        public string CEP;
        public TEnderEmiCPais cPais;
        /// <summary>
        /// cPais is optional: it appears only while cPaisSpecified is true, and its single member
        /// means the only text it can carry is 1058.
        /// </summary>
        [XmlIgnore] public bool cPaisSpecified;
        public TEnderEmiXPais xPais;
        /// <summary>
        /// xPais is written only when xPaisSpecified is true; its two members differ only in letter
        /// case and XmlEnum writes the exact spelling, Brasil or BRASIL.
        /// </summary>
        [XmlIgnore] public bool xPaisSpecified;
        public string fone;
    }

    public class TNFeInfNFeDest
    {
        [XmlElement("CNPJ", typeof(string))]
        [XmlElement("CPF", typeof(string))]
        [XmlElement("idEstrangeiro", typeof(string))]
        [XmlChoiceIdentifier("ItemElementName")]
        public string Item;
        /// <summary>
        /// Three-way choice for dest; ItemChoiceType3 member names must equal the tag names because
        /// the serializer matches them by name, and CNPJ is the default.
        /// </summary>
        [XmlIgnore] public ItemChoiceType3 ItemElementName;
        public string xNome;
        public TEndereco enderDest;
        /// <summary>
        /// indIEDest is written whenever dest is present, as 1 when unassigned, since it has no
        /// Specified companion.
        /// </summary>
        public TNFeInfNFeDestIndIEDest indIEDest;
        public string IE;
        public string ISUF;
        public string IM;
        public string email;
    }

    public class TEndereco
    {
        public string xLgr;
        public string nro;
        public string xCpl;
        public string xBairro;
        public string cMun;
        public string xMun;
        /// <summary>
        /// TUf has no XmlEnum attributes, so each member is written by name, e.g. TUf.SP as SP; it
        /// is written on every TEndereco.
        /// </summary>
        public TUf UF;
        public string CEP;
        /// <summary>
        /// Unlike TEnderEmi, cPais and xPais are strings here, so they are dropped while null and
        /// need no Specified flags.
        /// </summary>
        public string cPais;
        public string xPais;
        public string fone;
    }

    /// <summary>
    /// One type serves both retirada and entrega; the element name comes from the TNFeInfNFe field
    /// that holds it, not from this class.
    /// </summary>
    public class TLocal
    {
        [XmlElement("CNPJ", typeof(string))]
        [XmlElement("CPF", typeof(string))]
        [XmlChoiceIdentifier("ItemElementName")]
        public string Item;
        [XmlIgnore] public ItemChoiceType4 ItemElementName;
        public string xLgr;
        public string nro;
        public string xCpl;
        public string xBairro;
        public string cMun;
        public string xMun;
        public TUf UF;
    }

    public class TNFeInfNFeAutXML
    {
        [XmlElement("CNPJ", typeof(string))]
        [XmlElement("CPF", typeof(string))]
        [XmlChoiceIdentifier("ItemElementName")]
        public string Item;
        /// <summary>
        /// Each TNFeInfNFeAutXML holds a single document number; several authorised parties need
        /// several array entries in autXML.
        /// </summary>
        [XmlIgnore] public ItemChoiceType5 ItemElementName;
    }

    public class TNFeInfNFeDet
    {
        public TNFeInfNFeDetProd prod;
        public TNFeInfNFeDetImposto imposto;
        public TNFeInfNFeDetImpostoDevol impostoDevol;
        public string infAdProd;
        /// <summary>
        /// nItem is an attribute string, so the caller formats the item number, e.g. "1" for the
        /// first det; a null value omits the attribute.
        /// </summary>
        [XmlAttribute] public string nItem;
    }

    // Propriedades (e não campos) por causa de indEscala, que só é gerado quando informado
    public class TNFeInfNFeDetProd
    {
        /// <summary>
        /// Backing store for indEscala: null means the element is not written.
        /// </summary>
        private TNFeInfNFeDetProdIndEscala? _indEscala;

        public string cProd { get; set; }
        public string cEAN { get; set; }
        public string xProd { get; set; }
        public string NCM { get; set; }
        public string CEST { get; set; }
        /// <summary>
        /// Reading while unset returns S, the zero member, via GetValueOrDefault; assigning any
        /// value, S included, makes the element appear.
        /// </summary>
        public TNFeInfNFeDetProdIndEscala indEscala { get { return _indEscala.GetValueOrDefault(); } set { _indEscala = value; } }
        /// <summary>
        /// The serializer checks this flag, which is true only while _indEscala has a value.
        /// Setting it false clears the value; setting it true does nothing, so the element appears
        /// only after indEscala is assigned. Example: indEscala = N writes
        /// &lt;indEscala&gt;N&lt;/indEscala&gt; between CEST and CNPJFab.
        /// </summary>
        [XmlIgnore] public bool indEscalaSpecified { get { return _indEscala.HasValue; } set { if (!value) _indEscala = null; } }
        public string CNPJFab { get; set; }
        public string cBenef { get; set; }
        public string CFOP { get; set; }
        public string uCom { get; set; }
        public string qCom { get; set; }
        public string vUnCom { get; set; }
        public string vProd { get; set; }
        public string cEANTrib { get; set; }
        public string uTrib { get; set; }
        public string qTrib { get; set; }
        public string vUnTrib { get; set; }
        public string vFrete { get; set; }
        public string vSeg { get; set; }
        public string vDesc { get; set; }
        public string vOutro { get; set; }
        /// <summary>
        /// indTot has no Specified flag, so every prod carries it, written as 0 when unassigned.
        /// </summary>
        public TNFeInfNFeDetProdIndTot indTot { get; set; }
        /// <summary>
        /// DI and rastro become repeated sibling elements in their positions; null arrays write
        /// nothing.
        /// </summary>
        [XmlElement("DI")] public TNFeInfNFeDetProdDI[] DI { get; set; }
        public string xPed { get; set; }
        public string nItemPed { get; set; }
        [XmlElement("rastro")] public TNFeInfNFeDetProdRastro[] rastro { get; set; }
        /// <summary>
        /// No choice identifier is needed because the two types differ: a TNFeInfNFeDetProdComb
        /// entry writes &lt;comb&gt; and a TNFeInfNFeDetProdMed writes &lt;med&gt;, in array order
        /// after rastro.
        /// </summary>
        [XmlElement("comb", typeof(TNFeInfNFeDetProdComb))]
        [XmlElement("med", typeof(TNFeInfNFeDetProdMed))]
        public object[] Items { get; set; }
    }

    public class TNFeInfNFeDetProdDI
    {
        public string nDI;
        public string dDI;
        public string xLocDesemb;
        public TUfEmi UFDesemb;
        public string dDesemb;
        public TNFeInfNFeDetProdDITpViaTransp tpViaTransp;
        public string vAFRMM;
        public TNFeInfNFeDetProdDITpIntermedio tpIntermedio;
        public string CNPJ;
        public TUfEmi UFTerceiro;
        /// <summary>
        /// UFTerceiro is written only while UFTerceiroSpecified is true, whereas UFDesemb,
        /// tpViaTransp and tpIntermedio are written on every DI.
        /// </summary>
        [XmlIgnore] public bool UFTerceiroSpecified;
        public string cExportador;
        /// <summary>
        /// Each adi entry is a repeated sibling at the end of DI.
        /// </summary>
        [XmlElement("adi")] public TNFeInfNFeDetProdDIAdi[] adi;
    }

    public class TNFeInfNFeDetProdDIAdi
    {
        public string nAdicao;
        public string nSeqAdic;
        public string cFabricante;
        public string vDescDI;
        public string nDraw;
    }

    public class TNFeInfNFeDetProdRastro
    {
        public string nLote;
        public string qLote;
        public string dFab;
        public string dVal;
        public string cAgreg;
    }

    public class TNFeInfNFeDetProdMed
    {
        public string cProdANVISA;
        public string xMotivoIsencao;
        public string vPMC;
    }

    public class TNFeInfNFeDetProdComb
    {
        public string cProdANP;
        public string descANP;
        public string pGLP;
        public string pGNn;
        public string pGNi;
        public string vPart;
        public string CODIF;
        /// <summary>
        /// UFCons is a TUf written on every comb, so it goes out as RO, the first member, when
        /// unassigned.
        /// </summary>
        public TUf UFCons;
    }

    public class TNFeInfNFeDetImposto
    {
        /// <summary>
        /// The four types are distinct, so each entry's runtime type picks ICMS, II, IPI or ISSQN
        /// with no selector array; the array order is the output order, ahead of PIS, COFINS and
        /// ICMSUFDest.
        /// </summary>
        [XmlElement("ICMS", typeof(TNFeInfNFeDetImpostoICMS))]
        [XmlElement("II", typeof(TNFeInfNFeDetImpostoII))]
        [XmlElement("IPI", typeof(TIpi))]
        [XmlElement("ISSQN", typeof(TNFeInfNFeDetImpostoISSQN))]
        public object[] Items;
        public TNFeInfNFeDetImpostoPIS PIS;
        public TNFeInfNFeDetImpostoCOFINS COFINS;
        public TNFeInfNFeDetImpostoICMSUFDest ICMSUFDest;
    }

    public class TNFeInfNFeDetImpostoICMS
    {
        /// <summary>
        /// Item takes one of the sixteen listed types and its runtime type chooses the child tag,
        /// e.g. a TNFeInfNFeDetImpostoICMSICMS00 instance is written as &lt;ICMS00&gt; inside
        /// &lt;ICMS&gt;.
        /// </summary>
        [XmlElement("ICMS00", typeof(TNFeInfNFeDetImpostoICMSICMS00))]
        [XmlElement("ICMS10", typeof(TNFeInfNFeDetImpostoICMSICMS10))]
        [XmlElement("ICMS20", typeof(TNFeInfNFeDetImpostoICMSICMS20))]
        [XmlElement("ICMS30", typeof(TNFeInfNFeDetImpostoICMSICMS30))]
        [XmlElement("ICMS40", typeof(TNFeInfNFeDetImpostoICMSICMS40))]
        [XmlElement("ICMS51", typeof(TNFeInfNFeDetImpostoICMSICMS51))]
        [XmlElement("ICMS60", typeof(TNFeInfNFeDetImpostoICMSICMS60))]
        [XmlElement("ICMS70", typeof(TNFeInfNFeDetImpostoICMSICMS70))]
        [XmlElement("ICMS90", typeof(TNFeInfNFeDetImpostoICMSICMS90))]
        [XmlElement("ICMSST", typeof(TNFeInfNFeDetImpostoICMSICMSST))]
        [XmlElement("ICMSSN101", typeof(TNFeInfNFeDetImpostoICMSICMSSN101))]
        [XmlElement("ICMSSN102", typeof(TNFeInfNFeDetImpostoICMSICMSSN102))]
        [XmlElement("ICMSSN201", typeof(TNFeInfNFeDetImpostoICMSICMSSN201))]
        [XmlElement("ICMSSN202", typeof(TNFeInfNFeDetImpostoICMSICMSSN202))]
        [XmlElement("ICMSSN500", typeof(TNFeInfNFeDetImpostoICMSICMSSN500))]
        [XmlElement("ICMSSN900", typeof(TNFeInfNFeDetImpostoICMSICMSSN900))]
        public object Item;
    }

    public class TNFeInfNFeDetImpostoICMSICMS00
    {
        public Torig orig;
        /// <summary>
        /// CST has one member, so the default already writes 00; orig and modBC default to their
        /// first members and are written as 0.
        /// </summary>
        public TNFeInfNFeDetImpostoICMSICMS00CST CST;
        public TNFeInfNFeDetImpostoICMSICMS00ModBC modBC;
        /// <summary>
        /// Amounts are strings written exactly as given; element order follows this declaration
        /// list, vBC first and vFCP last, and any null is left out.
        /// </summary>
        public string vBC, pICMS, vICMS, pFCP, vFCP;
    }

    public class TNFeInfNFeDetImpostoICMSICMS10
    {
        public Torig orig;
        public TNFeInfNFeDetImpostoICMSICMS10CST CST;
        public TNFeInfNFeDetImpostoICMSICMS10ModBC modBC;
        public string vBC, pICMS, vICMS, vBCFCP, pFCP, vFCP;
        /// <summary>
        /// modBCST sits between the own-operation fields and the ST fields and, lacking a Specified
        /// flag, appears on every ICMS10 element.
        /// </summary>
        public TNFeInfNFeDetImpostoICMSICMS10ModBCST modBCST;
        public string pMVAST, pRedBCST, vBCST, pICMSST, vICMSST, vBCFCPST, pFCPST, vFCPST;
    }

    public class TNFeInfNFeDetImpostoICMSICMS20
    {
        public Torig orig;
        public TNFeInfNFeDetImpostoICMSICMS20CST CST;
        public TNFeInfNFeDetImpostoICMSICMS20ModBC modBC;
        public string pRedBC, vBC, pICMS, vICMS, vBCFCP, pFCP, vFCP, vICMSDeson;
        /// <summary>
        /// motDesICMS has no Specified companion, so each ICMS20 element carries it, as 3 when
        /// unassigned, whether or not vICMSDeson is set.
        /// </summary>
        public TNFeInfNFeDetImpostoICMSICMS20MotDesICMS motDesICMS;
    }

    public class TNFeInfNFeDetImpostoICMSICMS30
    {
        public Torig orig;
        public TNFeInfNFeDetImpostoICMSICMS30CST CST;
        public TNFeInfNFeDetImpostoICMSICMS30ModBCST modBCST;
        public string pMVAST, pRedBCST, vBCST, pICMSST, vICMSST, vBCFCPST, pFCPST, vFCPST, vICMSDeson;
        public TNFeInfNFeDetImpostoICMSICMS30MotDesICMS motDesICMS;
    }

    public class TNFeInfNFeDetImpostoICMSICMS40
    {
        public Torig orig;
        /// <summary>
        /// CST here accepts 40, 41 or 50 and defaults to Item40.
        /// </summary>
        public TNFeInfNFeDetImpostoICMSICMS40CST CST;
        public string vICMSDeson;
        public TNFeInfNFeDetImpostoICMSICMS40MotDesICMS motDesICMS;
    }

    public class TNFeInfNFeDetImpostoICMSICMS51
    {
        public Torig orig;
        public TNFeInfNFeDetImpostoICMSICMS51CST CST;
        public TNFeInfNFeDetImpostoICMSICMS51ModBC modBC;
        /// <summary>
        /// Among the ICMS classes with modBC this is the only one where it can be omitted: it is
        /// written only while modBCSpecified is true.
        /// </summary>
        [XmlIgnore] public bool modBCSpecified;
        public string pRedBC, vBC, pICMS, vICMSOp, pDif, vICMSDif, vICMS, vBCFCP, pFCP, vFCP;
    }

    public class TNFeInfNFeDetImpostoICMSICMS60
    {
        public Torig orig;
        public TNFeInfNFeDetImpostoICMSICMS60CST CST;
        /// <summary>
        /// Apart from orig and CST every member is a string, so an ICMS60 with only those two set
        /// writes just orig and CST.
        /// </summary>
        public string vBCSTRet, pST, vICMSSubstituto, vICMSSTRet, vBCFCPSTRet, pFCPSTRet, vFCPSTRet, pRedBCEfet, vBCEfet, pICMSEfet, vICMSEfet;
    }

    public class TNFeInfNFeDetImpostoICMSICMS70
    {
        public Torig orig;
        public TNFeInfNFeDetImpostoICMSICMS70CST CST;
        public TNFeInfNFeDetImpostoICMSICMS70ModBC modBC;
        public string pRedBC, vBC, pICMS, vICMS, vBCFCP, pFCP, vFCP;
        public TNFeInfNFeDetImpostoICMSICMS70ModBCST modBCST;
        public string pMVAST, pRedBCST, vBCST, pICMSST, vICMSST, vBCFCPST, pFCPST, vFCPST, vICMSDeson;
        public TNFeInfNFeDetImpostoICMSICMS70MotDesICMS motDesICMS;
    }

    public class TNFeInfNFeDetImpostoICMSICMS90
    {
        public Torig orig;
        public TNFeInfNFeDetImpostoICMSICMS90CST CST;
        public TNFeInfNFeDetImpostoICMSICMS90ModBC modBC;
        public string vBC, pRedBC, pICMS, vICMS, vBCFCP, pFCP, vFCP;
        public TNFeInfNFeDetImpostoICMSICMS90ModBCST modBCST;
        public string pMVAST, pRedBCST, vBCST, pICMSST, vICMSST, vBCFCPST, pFCPST, vFCPST, vICMSDeson;
        public TNFeInfNFeDetImpostoICMSICMS90MotDesICMS motDesICMS;
    }

    public class TNFeInfNFeDetImpostoICMSICMSST
    {
        public Torig orig;
        /// <summary>
        /// CST accepts 41 or 60 and defaults to Item41.
        /// </summary>
        public TNFeInfNFeDetImpostoICMSICMSSTCST CST;
        public string vBCSTRet, pST, vICMSSubstituto, vICMSSTRet, vBCFCPSTRet, pFCPSTRet, vFCPSTRet, vBCSTDest, vICMSSTDest, pRedBCEfet, vBCEfet, pICMSEfet, vICMSEfet;
    }

    public class TNFeInfNFeDetImpostoICMSICMSSN101
    {
        public Torig orig;
        /// <summary>
        /// The SN classes carry CSOSN in place of CST; as with CST, single-member enums such as
        /// this one need no assignment.
        /// </summary>
        public TNFeInfNFeDetImpostoICMSICMSSN101CSOSN CSOSN;
        public string pCredSN, vCredICMSSN;
    }

    public class TNFeInfNFeDetImpostoICMSICMSSN102
    {
        public Torig orig;
        /// <summary>
        /// CSOSN accepts four codes here and is written as 102 when unassigned.
        /// </summary>
        public TNFeInfNFeDetImpostoICMSICMSSN102CSOSN CSOSN;
    }

    public class TNFeInfNFeDetImpostoICMSICMSSN201
    {
        public Torig orig;
        public TNFeInfNFeDetImpostoICMSICMSSN201CSOSN CSOSN;
        public TNFeInfNFeDetImpostoICMSICMSSN201ModBCST modBCST;
        public string pMVAST, pRedBCST, vBCST, pICMSST, vICMSST, vBCFCPST, pFCPST, vFCPST, pCredSN, vCredICMSSN;
    }

    public class TNFeInfNFeDetImpostoICMSICMSSN202
    {
        public Torig orig;
        public TNFeInfNFeDetImpostoICMSICMSSN202CSOSN CSOSN;
        public TNFeInfNFeDetImpostoICMSICMSSN202ModBCST modBCST;
        public string pMVAST, pRedBCST, vBCST, pICMSST, vICMSST, vBCFCPST, pFCPST, vFCPST;
    }

    public class TNFeInfNFeDetImpostoICMSICMSSN500
    {
        public Torig orig;
        public TNFeInfNFeDetImpostoICMSICMSSN500CSOSN CSOSN;
        public string vBCSTRet, pST, vICMSSubstituto, vICMSSTRet, vBCFCPSTRet, pFCPSTRet, vFCPSTRet, pRedBCEfet, vBCEfet, pICMSEfet, vICMSEfet;
    }

    public class TNFeInfNFeDetImpostoICMSICMSSN900
    {
        public Torig orig;
        public TNFeInfNFeDetImpostoICMSICMSSN900CSOSN CSOSN;
        public TNFeInfNFeDetImpostoICMSICMSSN900ModBC modBC;
        public string vBC, pRedBC, pICMS, vICMS;
        public TNFeInfNFeDetImpostoICMSICMSSN900ModBCST modBCST;
        public string pMVAST, pRedBCST, vBCST, pICMSST, vICMSST, vBCFCPST, pFCPST, vFCPST, pCredSN, vCredICMSSN;
    }

    public class TNFeInfNFeDetImpostoICMSUFDest
    {
        public string vBCUFDest, vBCFCPUFDest, pFCPUFDest, pICMSUFDest;
        /// <summary>
        /// pICMSInter is written with two decimals, e.g. Item700 as 7.00; because that text has a
        /// dot, the member name is the text without it.
        /// </summary>
        public TNFeInfNFeDetImpostoICMSUFDestPICMSInter pICMSInter;
        public string pICMSInterPart, vFCPUFDest, vICMSUFDest, vICMSUFRemet;
    }

    public class TIpi
    {
        public string CNPJProd, cSelo, qSelo, cEnq;
        /// <summary>
        /// The four strings come first, then the single IPINT or IPITrib child chosen by the
        /// runtime type of Item.
        /// </summary>
        [XmlElement("IPINT", typeof(TIpiIPINT))]
        [XmlElement("IPITrib", typeof(TIpiIPITrib))]
        public object Item;
    }

    public class TIpiIPITrib
    {
        public TIpiIPITribCST CST;
        [XmlElement("pIPI", typeof(string))]
        [XmlElement("qUnid", typeof(string))]
        [XmlElement("vBC", typeof(string))]
        [XmlElement("vUnid", typeof(string))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public string[] Items;
        /// <summary>
        /// Items and ItemsElementName are parallel arrays: entry i of Items is written under the
        /// tag named by entry i of ItemsElementName, so both need the same length and order.
        /// Example: Items {"100.00", "10.00"} with {vBC, pIPI} writes
        /// &lt;vBC&gt;100.00&lt;/vBC&gt;&lt;pIPI&gt;10.00&lt;/pIPI&gt; before vIPI.
        /// </summary>
        [XmlIgnore] public ItemsChoiceType[] ItemsElementName;
        public string vIPI;
    }

    public class TIpiIPINT
    {
        public TIpiIPINTCST CST;
    }

    public class TNFeInfNFeDetImpostoII
    {
        public string vBC, vDespAdu, vII, vIOF;
    }

    public class TNFeInfNFeDetImpostoISSQN
    {
        public string vBC, vAliq, vISSQN, cMunFG;
        public TCListServ cListServ;
        public string vDeducao, vOutro, vDescIncond, vDescCond, vISSRet;
        /// <summary>
        /// indISS, cListServ and indIncentivo are enums with no Specified flags, so each appears on
        /// every ISSQN, at their first members when unassigned.
        /// </summary>
        public TNFeInfNFeDetImpostoISSQNIndISS indISS;
        public string cServico, cMun, cPais, nProcesso;
        public TNFeInfNFeDetImpostoISSQNIndIncentivo indIncentivo;
    }

    public class TNFeInfNFeDetImpostoPIS
    {
        /// <summary>
        /// One of four group types, chosen by runtime type; a TNFeInfNFeDetImpostoPISPISNT instance
        /// writes &lt;PISNT&gt; inside &lt;PIS&gt;.
        /// </summary>
        [XmlElement("PISAliq", typeof(TNFeInfNFeDetImpostoPISPISAliq))]
        [XmlElement("PISNT", typeof(TNFeInfNFeDetImpostoPISPISNT))]
        [XmlElement("PISOutr", typeof(TNFeInfNFeDetImpostoPISPISOutr))]
        [XmlElement("PISQtde", typeof(TNFeInfNFeDetImpostoPISPISQtde))]
        public object Item;
    }

    public class TNFeInfNFeDetImpostoPISPISAliq
    {
        public TNFeInfNFeDetImpostoPISPISAliqCST CST;
        public string vBC, pPIS, vPIS;
    }

    public class TNFeInfNFeDetImpostoPISPISQtde
    {
        public TNFeInfNFeDetImpostoPISPISQtdeCST CST;
        public string qBCProd, vAliqProd, vPIS;
    }

    public class TNFeInfNFeDetImpostoPISPISNT
    {
        public TNFeInfNFeDetImpostoPISPISNTCST CST;
    }

    public class TNFeInfNFeDetImpostoPISPISOutr
    {
        public TNFeInfNFeDetImpostoPISPISOutrCST CST;
        [XmlElement("pPIS", typeof(string))]
        [XmlElement("qBCProd", typeof(string))]
        [XmlElement("vAliqProd", typeof(string))]
        [XmlElement("vBC", typeof(string))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public string[] Items;
        /// <summary>
        /// Same parallel-array rule as IPITrib: each ItemsElementName entry names the tag for the
        /// Items entry at the same index, all written before vPIS.
        /// </summary>
        [XmlIgnore] public ItemsChoiceType1[] ItemsElementName;
        public string vPIS;
    }

    public class TNFeInfNFeDetImpostoPISST
    {
        [XmlElement("pPIS", typeof(string))]
        [XmlElement("qBCProd", typeof(string))]
        [XmlElement("vAliqProd", typeof(string))]
        [XmlElement("vBC", typeof(string))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public string[] Items;
        [XmlIgnore] public ItemsChoiceType2[] ItemsElementName;
        public string vPIS;
    }

    public class TNFeInfNFeDetImpostoCOFINS
    {
        /// <summary>
        /// Mirrors PIS: the runtime type of Item selects COFINSAliq, COFINSNT, COFINSOutr or
        /// COFINSQtde.
        /// </summary>
        [XmlElement("COFINSAliq", typeof(TNFeInfNFeDetImpostoCOFINSCOFINSAliq))]
        [XmlElement("COFINSNT", typeof(TNFeInfNFeDetImpostoCOFINSCOFINSNT))]
        [XmlElement("COFINSOutr", typeof(TNFeInfNFeDetImpostoCOFINSCOFINSOutr))]
        [XmlElement("COFINSQtde", typeof(TNFeInfNFeDetImpostoCOFINSCOFINSQtde))]
        public object Item;
    }

    public class TNFeInfNFeDetImpostoCOFINSCOFINSAliq
    {
        public TNFeInfNFeDetImpostoCOFINSCOFINSAliqCST CST;
        public string vBC, pCOFINS, vCOFINS;
    }

    public class TNFeInfNFeDetImpostoCOFINSCOFINSQtde
    {
        public TNFeInfNFeDetImpostoCOFINSCOFINSQtdeCST CST;
        public string qBCProd, vAliqProd, vCOFINS;
    }

    public class TNFeInfNFeDetImpostoCOFINSCOFINSNT
    {
        public TNFeInfNFeDetImpostoCOFINSCOFINSNTCST CST;
    }

    public class TNFeInfNFeDetImpostoCOFINSCOFINSOutr
    {
        public TNFeInfNFeDetImpostoCOFINSCOFINSOutrCST CST;
        [XmlElement("pCOFINS", typeof(string))]
        [XmlElement("qBCProd", typeof(string))]
        [XmlElement("vAliqProd", typeof(string))]
        [XmlElement("vBC", typeof(string))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public string[] Items;
        /// <summary>
        /// Parallel to Items, index by index, naming pCOFINS, qBCProd, vAliqProd or vBC for each
        /// string before vCOFINS.
        /// </summary>
        [XmlIgnore] public ItemsChoiceType3[] ItemsElementName;
        public string vCOFINS;
    }

    public class TNFeInfNFeDetImpostoCOFINSST
    {
        [XmlElement("pCOFINS", typeof(string))]
        [XmlElement("qBCProd", typeof(string))]
        [XmlElement("vAliqProd", typeof(string))]
        [XmlElement("vBC", typeof(string))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public string[] Items;
        [XmlIgnore] public ItemsChoiceType4[] ItemsElementName;
        public string vCOFINS;
    }

    public class TNFeInfNFeDetImpostoDevol
    {
        public string pDevol;
        /// <summary>
        /// pDevol is written before the IPI group, and that group is omitted while null.
        /// </summary>
        public TNFeInfNFeDetImpostoDevolIPI IPI;
    }

    public class TNFeInfNFeDetImpostoDevolIPI
    {
        public string vIPIDevol;
    }

    public class TNFeInfNFeTotal
    {
        public TNFeInfNFeTotalICMSTot ICMSTot;
        public TNFeInfNFeTotalISSQNtot ISSQNtot;
    }

    public class TNFeInfNFeTotalICMSTot
    {
        /// <summary>
        /// All totals are strings in one declaration, so their order in this list is the element
        /// order from vBC to vNF; nothing here computes or checks them.
        /// </summary>
        public string vBC, vICMS, vICMSDeson, vFCPUFDest, vICMSUFDest, vICMSUFRemet, vFCP, vBCST, vST, vFCPST, vFCPSTRet,
                      vProd, vFrete, vSeg, vDesc, vII, vIPI, vIPIDevol, vPIS, vCOFINS, vOutro, vNF;
    }

    public class TNFeInfNFeTotalISSQNtot
    {
        public string vServ, vBC, vISS, vPIS, vCOFINS, dCompet, vDeducao, vOutro, vDescIncond, vDescCond;
    }

    public class TNFeInfNFeTransp
    {
        /// <summary>
        /// modFrete is written on every transp, as 0 when unassigned.
        /// </summary>
        public TNFeInfNFeTranspModFrete modFrete;
        public TNFeInfNFeTranspTransporta transporta;
        public TNFeInfNFeTranspRetTransp retTransp;
        [XmlElement("veicTransp", typeof(TVeiculo))]
        [XmlElement("reboque", typeof(TVeiculo))]
        [XmlElement("vagao", typeof(string))]
        [XmlElement("balsa", typeof(string))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;
        /// <summary>
        /// veicTransp and reboque share TVeiculo, and vagao and balsa share string, so this array,
        /// parallel to Items, names each entry's tag; an array made with new starts with every
        /// entry at balsa, the first member.
        /// </summary>
        [XmlIgnore] public ItemsChoiceType5[] ItemsElementName;
        /// <summary>
        /// Each volume is a repeated vol sibling after the vehicle elements.
        /// </summary>
        [XmlElement("vol")] public TNFeInfNFeTranspVol[] vol;
    }

    public class TNFeInfNFeTranspTransporta
    {
        [XmlElement("CNPJ", typeof(string))]
        [XmlElement("CPF", typeof(string))]
        [XmlChoiceIdentifier("ItemElementName")]
        public string Item;
        [XmlIgnore] public ItemChoiceType6 ItemElementName;
        public string xNome, IE, xEnder, xMun;
        public TUf UF;
        /// <summary>
        /// UF of the carrier is written only while UFSpecified is true; the string members are
        /// written whenever they are non-null.
        /// </summary>
        [XmlIgnore] public bool UFSpecified;
    }

    public class TNFeInfNFeTranspRetTransp
    {
        public string vServ, vBCRet, pICMSRet, vICMSRet, CFOP, cMunFG;
    }

    public class TVeiculo
    {
        public string placa;
        public TUf UF;
        /// <summary>
        /// The vehicle UF follows the same rule, appearing only with UFSpecified true, while placa
        /// is written whenever it is non-null.
        /// </summary>
        [XmlIgnore] public bool UFSpecified;
    }

    public class TNFeInfNFeTranspVol
    {
        public string qVol, esp, marca, nVol, pesoL, pesoB;
        /// <summary>
        /// Each seal becomes a repeated lacres sibling at the end of vol.
        /// </summary>
        [XmlElement("lacres")] public TNFeInfNFeTranspVolLacres[] lacres;
    }

    public class TNFeInfNFeTranspVolLacres
    {
        public string nLacre;
    }

    public class TNFeInfNFeCobr
    {
        public TNFeInfNFeCobrFat fat;
        /// <summary>
        /// Each installment becomes a repeated dup sibling after fat.
        /// </summary>
        [XmlElement("dup")] public TNFeInfNFeCobrDup[] dup;
    }

    public class TNFeInfNFeCobrFat
    {
        public string nFat, vOrig, vDesc, vLiq;
    }

    public class TNFeInfNFeCobrDup
    {
        public string nDup, dVenc, vDup;
    }

    public class TNFeInfNFePag
    {
        /// <summary>
        /// detPag entries repeat in array order and are followed by vTroco, which is dropped while
        /// null.
        /// </summary>
        [XmlElement("detPag")] public TNFeInfNFePagDetPag[] detPag;
        public string vTroco;
    }

    public class TNFeInfNFePagDetPag
    {
        public TNFeInfNFePagDetPagIndPag indPag;
        /// <summary>
        /// indPag is written only while indPagSpecified is true.
        /// </summary>
        [XmlIgnore] public bool indPagSpecified;
        public string tPag, xPag, vPag;
        public TNFeInfNFePagDetPagCard card;
    }

    public class TNFeInfNFePagDetPagCard
    {
        /// <summary>
        /// tpIntegra has no Specified flag, so it appears on every card, as 1 when unassigned.
        /// </summary>
        public TNFeInfNFePagDetPagCardTpIntegra tpIntegra;
        public string CNPJ, tBand, cAut;
    }

    public class TNFeInfNFeInfIntermed
    {
        public string CNPJ, idCadIntTran;
    }

    public class TNFeInfNFeInfAdic
    {
        public string infAdFisco, infCpl;
    }

    public class TNFeInfNFeExporta
    {
        /// <summary>
        /// UFSaidaPais uses TUfEmi and is written on every exporta, as RO when unassigned.
        /// </summary>
        public TUfEmi UFSaidaPais;
        public string xLocExporta, xLocDespacho;
    }

    public class TInfRespTec
    {
        public string CNPJ, xContato, email, fone;
    }

    /// <summary>
    /// Separate from the TAmb types of the request namespaces, with the same two members in the
    /// same order.
    /// </summary>
    public enum TAmb
    {
        [XmlEnum("1")] Item1,
        [XmlEnum("2")] Item2
    }

    /// <summary>
    /// Member names are Item plus the XmlEnum text, so Enum.Parse(typeof(TCodUfIBGE), "Item" +
    /// "35") yields Item35, which writes 35; a code not in the list makes Enum.Parse throw
    /// ArgumentException.
    /// </summary>
    public enum TCodUfIBGE
    {
        [XmlEnum("11")] Item11,
        [XmlEnum("12")] Item12,
        [XmlEnum("13")] Item13,
        [XmlEnum("14")] Item14,
        [XmlEnum("15")] Item15,
        [XmlEnum("16")] Item16,
        [XmlEnum("17")] Item17,
        [XmlEnum("21")] Item21,
        [XmlEnum("22")] Item22,
        [XmlEnum("23")] Item23,
        [XmlEnum("24")] Item24,
        [XmlEnum("25")] Item25,
        [XmlEnum("26")] Item26,
        [XmlEnum("27")] Item27,
        [XmlEnum("28")] Item28,
        [XmlEnum("29")] Item29,
        [XmlEnum("31")] Item31,
        [XmlEnum("32")] Item32,
        [XmlEnum("33")] Item33,
        [XmlEnum("35")] Item35,
        [XmlEnum("41")] Item41,
        [XmlEnum("42")] Item42,
        [XmlEnum("43")] Item43,
        [XmlEnum("50")] Item50,
        [XmlEnum("51")] Item51,
        [XmlEnum("52")] Item52,
        [XmlEnum("53")] Item53
    }

    public enum TMod
    {
        [XmlEnum("55")] Item55,
        [XmlEnum("65")] Item65
    }

    /// <summary>
    /// Written by member name; the first 27 members appear in the same order as in TUfEmi, so a
    /// cast by value maps them one to one, while EX has no TUfEmi counterpart.
    /// </summary>
    public enum TUf
    {
        RO, AC, AM, RR, PA, AP, TO, MA, PI, CE, RN, PB, PE, AL, SE, BA, MG, ES, RJ, SP, PR, SC, RS, MS, MT, GO, DF, EX
    }

    public enum TUfEmi
    {
        RO, AC, AM, RR, PA, AP, TO, MA, PI, CE, RN, PB, PE, AL, SE, BA, MG, ES, RJ, SP, PR, SC, RS, MS, MT, GO, DF
    }

    public enum TFinNFe
    {
        [XmlEnum("1")] Item1,
        [XmlEnum("2")] Item2,
        [XmlEnum("3")] Item3,
        [XmlEnum("4")] Item4
    }

    public enum TProcEmi
    {
        [XmlEnum("0")] Item0,
        [XmlEnum("1")] Item1,
        [XmlEnum("2")] Item2,
        [XmlEnum("3")] Item3
    }

    public enum TEnviNFeIndSinc
    {
        [XmlEnum("0")] Item0,
        [XmlEnum("1")] Item1
    }

    public enum TNFeInfNFeIdeTpNF
    {
        [XmlEnum("0")] Item0,
        [XmlEnum("1")] Item1
    }

    public enum TNFeInfNFeIdeIdDest
    {
        [XmlEnum("1")] Item1,
        [XmlEnum("2")] Item2,
        [XmlEnum("3")] Item3
    }

    public enum TNFeInfNFeIdeTpImp
    {
        [XmlEnum("0")] Item0,
        [XmlEnum("1")] Item1,
        [XmlEnum("2")] Item2,
        [XmlEnum("3")] Item3,
        [XmlEnum("4")] Item4,
        [XmlEnum("5")] Item5
    }

    /// <summary>
    /// The values jump from 7 to 9, so "Item" + "8" has no member to parse into.
    /// </summary>
    public enum TNFeInfNFeIdeTpEmis
    {
        [XmlEnum("1")] Item1,
        [XmlEnum("2")] Item2,
        [XmlEnum("3")] Item3,
        [XmlEnum("4")] Item4,
        [XmlEnum("5")] Item5,
        [XmlEnum("6")] Item6,
        [XmlEnum("7")] Item7,
        [XmlEnum("9")] Item9
    }

    public enum TNFeInfNFeIdeIndFinal
    {
        [XmlEnum("0")] Item0,
        [XmlEnum("1")] Item1
    }

    /// <summary>
    /// The values jump from 5 to 9, so 6, 7 and 8 cannot be parsed.
    /// </summary>
    public enum TNFeInfNFeIdeIndPres
    {
        [XmlEnum("0")] Item0,
        [XmlEnum("1")] Item1,
        [XmlEnum("2")] Item2,
        [XmlEnum("3")] Item3,
        [XmlEnum("4")] Item4,
        [XmlEnum("5")] Item5,
        [XmlEnum("9")] Item9
    }

    public enum TNFeInfNFeIdeIndIntermed
    {
        [XmlEnum("0")] Item0,
        [XmlEnum("1")] Item1
    }

    public enum TNFeInfNFeIdeNFrefRefNFMod
    {
        [XmlEnum("01")] Item01,
        [XmlEnum("02")] Item02
    }

    public enum TNFeInfNFeIdeNFrefRefNFPMod
    {
        [XmlEnum("01")] Item01,
        [XmlEnum("04")] Item04
    }

    public enum TNFeInfNFeIdeNFrefRefECFMod
    {
        [XmlEnum("2B")] Item2B,
        [XmlEnum("2C")] Item2C,
        [XmlEnum("2D")] Item2D
    }

    public enum TNFeInfNFeEmitCRT
    {
        [XmlEnum("1")] Item1,
        [XmlEnum("2")] Item2,
        [XmlEnum("3")] Item3,
        [XmlEnum("4")] Item4
    }

    public enum TEnderEmiCPais
    {
        [XmlEnum("1058")] Item1058
    }

    public enum TEnderEmiXPais
    {
        [XmlEnum("Brasil")] Brasil,
        [XmlEnum("BRASIL")] BRASIL
    }

    public enum TNFeInfNFeDestIndIEDest
    {
        [XmlEnum("1")] Item1,
        [XmlEnum("2")] Item2,
        [XmlEnum("9")] Item9
    }

    /// <summary>
    /// No XmlEnum, so the text is S or N; S is also the zero value that indEscala reports while
    /// unset.
    /// </summary>
    public enum TNFeInfNFeDetProdIndEscala
    {
        S,
        N
    }

    public enum TNFeInfNFeDetProdIndTot
    {
        [XmlEnum("0")] Item0,
        [XmlEnum("1")] Item1
    }

    public enum TNFeInfNFeDetProdDITpViaTransp
    {
        [XmlEnum("1")] Item1,
        [XmlEnum("2")] Item2,
        [XmlEnum("3")] Item3,
        [XmlEnum("4")] Item4,
        [XmlEnum("5")] Item5,
        [XmlEnum("6")] Item6,
        [XmlEnum("7")] Item7,
        [XmlEnum("8")] Item8,
        [XmlEnum("9")] Item9,
        [XmlEnum("10")] Item10,
        [XmlEnum("11")] Item11,
        [XmlEnum("12")] Item12
    }

    public enum TNFeInfNFeDetProdDITpIntermedio
    {
        [XmlEnum("1")] Item1,
        [XmlEnum("2")] Item2,
        [XmlEnum("3")] Item3
    }

    public enum Torig
    {
        [XmlEnum("0")] Item0,
        [XmlEnum("1")] Item1,
        [XmlEnum("2")] Item2,
        [XmlEnum("3")] Item3,
        [XmlEnum("4")] Item4,
        [XmlEnum("5")] Item5,
        [XmlEnum("6")] Item6,
        [XmlEnum("7")] Item7,
        [XmlEnum("8")] Item8
    }

    public enum TNFeInfNFeDetImpostoICMSICMS00CST
    {
        [XmlEnum("00")] Item00
    }

    public enum TNFeInfNFeDetImpostoICMSICMS00ModBC
    {
        [XmlEnum("0")] Item0,
        [XmlEnum("1")] Item1,
        [XmlEnum("2")] Item2,
        [XmlEnum("3")] Item3
    }

    public enum TNFeInfNFeDetImpostoICMSICMS10CST
    {
        [XmlEnum("10")] Item10
    }

    public enum TNFeInfNFeDetImpostoICMSICMS10ModBC
    {
        [XmlEnum("0")] Item0,
        [XmlEnum("1")] Item1,
        [XmlEnum("2")] Item2,
        [XmlEnum("3")] Item3
    }

    public enum TNFeInfNFeDetImpostoICMSICMS10ModBCST
    {
        [XmlEnum("0")] Item0,
        [XmlEnum("1")] Item1,
        [XmlEnum("2")] Item2,
        [XmlEnum("3")] Item3,
        [XmlEnum("4")] Item4,
        [XmlEnum("5")] Item5,
        [XmlEnum("6")] Item6
    }

    public enum TNFeInfNFeDetImpostoICMSICMS20CST
    {
        [XmlEnum("20")] Item20
    }

    public enum TNFeInfNFeDetImpostoICMSICMS20ModBC
    {
        [XmlEnum("0")] Item0,
        [XmlEnum("1")] Item1,
        [XmlEnum("2")] Item2,
        [XmlEnum("3")] Item3
    }

    /// <summary>
    /// Each CST class has its own MotDesICMS enum with its own list, so 12, valid here, has no
    /// member in the ICMS30 or ICMS40 lists.
    /// </summary>
    public enum TNFeInfNFeDetImpostoICMSICMS20MotDesICMS
    {
        [XmlEnum("3")] Item3,
        [XmlEnum("9")] Item9,
        [XmlEnum("12")] Item12
    }

    public enum TNFeInfNFeDetImpostoICMSICMS30CST
    {
        [XmlEnum("30")] Item30
    }

    public enum TNFeInfNFeDetImpostoICMSICMS30ModBCST
    {
        [XmlEnum("0")] Item0,
        [XmlEnum("1")] Item1,
        [XmlEnum("2")] Item2,
        [XmlEnum("3")] Item3,
        [XmlEnum("4")] Item4,
        [XmlEnum("5")] Item5,
        [XmlEnum("6")] Item6
    }

    public enum TNFeInfNFeDetImpostoICMSICMS30MotDesICMS
    {
        [XmlEnum("6")] Item6,
        [XmlEnum("7")] Item7,
        [XmlEnum("9")] Item9
    }

    public enum TNFeInfNFeDetImpostoICMSICMS40CST
    {
        [XmlEnum("40")] Item40,
        [XmlEnum("41")] Item41,
        [XmlEnum("50")] Item50
    }

    /// <summary>
    /// Twelve values with gaps, e.g. 2 and 12 are absent, so parsing them throws.
    /// </summary>
    public enum TNFeInfNFeDetImpostoICMSICMS40MotDesICMS
    {
        [XmlEnum("1")] Item1,
        [XmlEnum("3")] Item3,
        [XmlEnum("4")] Item4,
        [XmlEnum("5")] Item5,
        [XmlEnum("6")] Item6,
        [XmlEnum("7")] Item7,
        [XmlEnum("8")] Item8,
        [XmlEnum("9")] Item9,
        [XmlEnum("10")] Item10,
        [XmlEnum("11")] Item11,
        [XmlEnum("16")] Item16,
        [XmlEnum("90")] Item90
    }

    public enum TNFeInfNFeDetImpostoICMSICMS51CST
    {
        [XmlEnum("51")] Item51
    }

    public enum TNFeInfNFeDetImpostoICMSICMS51ModBC
    {
        [XmlEnum("0")] Item0,
        [XmlEnum("1")] Item1,
        [XmlEnum("2")] Item2,
        [XmlEnum("3")] Item3
    }

    public enum TNFeInfNFeDetImpostoICMSICMS60CST
    {
        [XmlEnum("60")] Item60
    }

    public enum TNFeInfNFeDetImpostoICMSICMS70CST
    {
        [XmlEnum("70")] Item70
    }

    public enum TNFeInfNFeDetImpostoICMSICMS70ModBC
    {
        [XmlEnum("0")] Item0,
        [XmlEnum("1")] Item1,
        [XmlEnum("2")] Item2,
        [XmlEnum("3")] Item3
    }

    public enum TNFeInfNFeDetImpostoICMSICMS70ModBCST
    {
        [XmlEnum("0")] Item0,
        [XmlEnum("1")] Item1,
        [XmlEnum("2")] Item2,
        [XmlEnum("3")] Item3,
        [XmlEnum("4")] Item4,
        [XmlEnum("5")] Item5,
        [XmlEnum("6")] Item6
    }

    public enum TNFeInfNFeDetImpostoICMSICMS70MotDesICMS
    {
        [XmlEnum("3")] Item3,
        [XmlEnum("9")] Item9,
        [XmlEnum("12")] Item12
    }

    public enum TNFeInfNFeDetImpostoICMSICMS90CST
    {
        [XmlEnum("90")] Item90
    }

    public enum TNFeInfNFeDetImpostoICMSICMS90ModBC
    {
        [XmlEnum("0")] Item0,
        [XmlEnum("1")] Item1,
        [XmlEnum("2")] Item2,
        [XmlEnum("3")] Item3
    }

    public enum TNFeInfNFeDetImpostoICMSICMS90ModBCST
    {
        [XmlEnum("0")] Item0,
        [XmlEnum("1")] Item1,
        [XmlEnum("2")] Item2,
        [XmlEnum("3")] Item3,
        [XmlEnum("4")] Item4,
        [XmlEnum("5")] Item5,
        [XmlEnum("6")] Item6
    }

    public enum TNFeInfNFeDetImpostoICMSICMS90MotDesICMS
    {
        [XmlEnum("3")] Item3,
        [XmlEnum("9")] Item9,
        [XmlEnum("12")] Item12
    }

    public enum TNFeInfNFeDetImpostoICMSICMSSTCST
    {
        [XmlEnum("41")] Item41,
        [XmlEnum("60")] Item60
    }

    public enum TNFeInfNFeDetImpostoICMSICMSSN101CSOSN
    {
        [XmlEnum("101")] Item101
    }

    public enum TNFeInfNFeDetImpostoICMSICMSSN102CSOSN
    {
        [XmlEnum("102")] Item102,
        [XmlEnum("103")] Item103,
        [XmlEnum("300")] Item300,
        [XmlEnum("400")] Item400
    }

    public enum TNFeInfNFeDetImpostoICMSICMSSN201CSOSN
    {
        [XmlEnum("201")] Item201
    }

    public enum TNFeInfNFeDetImpostoICMSICMSSN201ModBCST
    {
        [XmlEnum("0")] Item0,
        [XmlEnum("1")] Item1,
        [XmlEnum("2")] Item2,
        [XmlEnum("3")] Item3,
        [XmlEnum("4")] Item4,
        [XmlEnum("5")] Item5,
        [XmlEnum("6")] Item6
    }

    public enum TNFeInfNFeDetImpostoICMSICMSSN202CSOSN
    {
        [XmlEnum("202")] Item202,
        [XmlEnum("203")] Item203
    }

    public enum TNFeInfNFeDetImpostoICMSICMSSN202ModBCST
    {
        [XmlEnum("0")] Item0,
        [XmlEnum("1")] Item1,
        [XmlEnum("2")] Item2,
        [XmlEnum("3")] Item3,
        [XmlEnum("4")] Item4,
        [XmlEnum("5")] Item5,
        [XmlEnum("6")] Item6
    }

    public enum TNFeInfNFeDetImpostoICMSICMSSN500CSOSN
    {
        [XmlEnum("500")] Item500
    }

    public enum TNFeInfNFeDetImpostoICMSICMSSN900CSOSN
    {
        [XmlEnum("900")] Item900
    }

    public enum TNFeInfNFeDetImpostoICMSICMSSN900ModBC
    {
        [XmlEnum("0")] Item0,
        [XmlEnum("1")] Item1,
        [XmlEnum("2")] Item2,
        [XmlEnum("3")] Item3
    }

    public enum TNFeInfNFeDetImpostoICMSICMSSN900ModBCST
    {
        [XmlEnum("0")] Item0,
        [XmlEnum("1")] Item1,
        [XmlEnum("2")] Item2,
        [XmlEnum("3")] Item3,
        [XmlEnum("4")] Item4,
        [XmlEnum("5")] Item5,
        [XmlEnum("6")] Item6
    }

    /// <summary>
    /// "Item" + "7.00" does not match Item700; the dot has to be removed from the value before
    /// Enum.Parse.
    /// </summary>
    public enum TNFeInfNFeDetImpostoICMSUFDestPICMSInter
    {
        [XmlEnum("4.00")] Item400,
        [XmlEnum("7.00")] Item700,
        [XmlEnum("12.00")] Item1200
    }

    public enum TIpiIPITribCST
    {
        [XmlEnum("00")] Item00,
        [XmlEnum("49")] Item49,
        [XmlEnum("50")] Item50,
        [XmlEnum("99")] Item99
    }

    public enum TIpiIPINTCST
    {
        [XmlEnum("01")] Item01,
        [XmlEnum("02")] Item02,
        [XmlEnum("03")] Item03,
        [XmlEnum("04")] Item04,
        [XmlEnum("05")] Item05,
        [XmlEnum("51")] Item51,
        [XmlEnum("52")] Item52,
        [XmlEnum("53")] Item53,
        [XmlEnum("54")] Item54,
        [XmlEnum("55")] Item55
    }

    /// <summary>
    /// Names drop the dot of the code, 01.01 being Item0101, so the code must lose its dot before
    /// Enum.Parse; the list has gaps, e.g. 03.01 and 13.01 are absent.
    /// </summary>
    public enum TCListServ
    {
        [XmlEnum("01.01")] Item0101,
        [XmlEnum("01.02")] Item0102,
        [XmlEnum("01.03")] Item0103,
        [XmlEnum("01.04")] Item0104,
        [XmlEnum("01.05")] Item0105,
        [XmlEnum("01.06")] Item0106,
        [XmlEnum("01.07")] Item0107,
        [XmlEnum("01.08")] Item0108,
        [XmlEnum("01.09")] Item0109,
        [XmlEnum("02.01")] Item0201,
        [XmlEnum("03.02")] Item0302,
        [XmlEnum("03.03")] Item0303,
        [XmlEnum("03.04")] Item0304,
        [XmlEnum("03.05")] Item0305,
        [XmlEnum("04.01")] Item0401,
        [XmlEnum("04.02")] Item0402,
        [XmlEnum("04.03")] Item0403,
        [XmlEnum("04.04")] Item0404,
        [XmlEnum("04.05")] Item0405,
        [XmlEnum("04.06")] Item0406,
        [XmlEnum("04.07")] Item0407,
        [XmlEnum("04.08")] Item0408,
        [XmlEnum("04.09")] Item0409,
        [XmlEnum("04.10")] Item0410,
        [XmlEnum("04.11")] Item0411,
        [XmlEnum("04.12")] Item0412,
        [XmlEnum("04.13")] Item0413,
        [XmlEnum("04.14")] Item0414,
        [XmlEnum("04.15")] Item0415,
        [XmlEnum("04.16")] Item0416,
        [XmlEnum("04.17")] Item0417,
        [XmlEnum("04.18")] Item0418,
        [XmlEnum("04.19")] Item0419,
        [XmlEnum("04.20")] Item0420,
        [XmlEnum("04.21")] Item0421,
        [XmlEnum("04.22")] Item0422,
        [XmlEnum("04.23")] Item0423,
        [XmlEnum("05.01")] Item0501,
        [XmlEnum("05.02")] Item0502,
        [XmlEnum("05.03")] Item0503,
        [XmlEnum("05.04")] Item0504,
        [XmlEnum("05.05")] Item0505,
        [XmlEnum("05.06")] Item0506,
        [XmlEnum("05.07")] Item0507,
        [XmlEnum("05.08")] Item0508,
        [XmlEnum("05.09")] Item0509,
        [XmlEnum("06.01")] Item0601,
        [XmlEnum("06.02")] Item0602,
        [XmlEnum("06.03")] Item0603,
        [XmlEnum("06.04")] Item0604,
        [XmlEnum("06.05")] Item0605,
        [XmlEnum("06.06")] Item0606,
        [XmlEnum("07.01")] Item0701,
        [XmlEnum("07.02")] Item0702,
        [XmlEnum("07.03")] Item0703,
        [XmlEnum("07.04")] Item0704,
        [XmlEnum("07.05")] Item0705,
        [XmlEnum("07.06")] Item0706,
        [XmlEnum("07.07")] Item0707,
        [XmlEnum("07.08")] Item0708,
        [XmlEnum("07.09")] Item0709,
        [XmlEnum("07.10")] Item0710,
        [XmlEnum("07.11")] Item0711,
        [XmlEnum("07.12")] Item0712,
        [XmlEnum("07.13")] Item0713,
        [XmlEnum("07.14")] Item0714,
        [XmlEnum("07.15")] Item0715,
        [XmlEnum("07.16")] Item0716,
        [XmlEnum("07.17")] Item0717,
        [XmlEnum("07.18")] Item0718,
        [XmlEnum("07.19")] Item0719,
        [XmlEnum("07.20")] Item0720,
        [XmlEnum("07.21")] Item0721,
        [XmlEnum("07.22")] Item0722,
        [XmlEnum("08.01")] Item0801,
        [XmlEnum("08.02")] Item0802,
        [XmlEnum("09.01")] Item0901,
        [XmlEnum("09.02")] Item0902,
        [XmlEnum("09.03")] Item0903,
        [XmlEnum("10.01")] Item1001,
        [XmlEnum("10.02")] Item1002,
        [XmlEnum("10.03")] Item1003,
        [XmlEnum("10.04")] Item1004,
        [XmlEnum("10.05")] Item1005,
        [XmlEnum("10.06")] Item1006,
        [XmlEnum("10.07")] Item1007,
        [XmlEnum("10.08")] Item1008,
        [XmlEnum("10.09")] Item1009,
        [XmlEnum("10.10")] Item1010,
        [XmlEnum("11.01")] Item1101,
        [XmlEnum("11.02")] Item1102,
        [XmlEnum("11.03")] Item1103,
        [XmlEnum("11.04")] Item1104,
        [XmlEnum("11.05")] Item1105,
        [XmlEnum("12.01")] Item1201,
        [XmlEnum("12.02")] Item1202,
        [XmlEnum("12.03")] Item1203,
        [XmlEnum("12.04")] Item1204,
        [XmlEnum("12.05")] Item1205,
        [XmlEnum("12.06")] Item1206,
        [XmlEnum("12.07")] Item1207,
        [XmlEnum("12.08")] Item1208,
        [XmlEnum("12.09")] Item1209,
        [XmlEnum("12.10")] Item1210,
        [XmlEnum("12.11")] Item1211,
        [XmlEnum("12.12")] Item1212,
        [XmlEnum("12.13")] Item1213,
        [XmlEnum("12.14")] Item1214,
        [XmlEnum("12.15")] Item1215,
        [XmlEnum("12.16")] Item1216,
        [XmlEnum("12.17")] Item1217,
        [XmlEnum("13.02")] Item1302,
        [XmlEnum("13.03")] Item1303,
        [XmlEnum("13.04")] Item1304,
        [XmlEnum("13.05")] Item1305,
        [XmlEnum("14.01")] Item1401,
        [XmlEnum("14.02")] Item1402,
        [XmlEnum("14.03")] Item1403,
        [XmlEnum("14.04")] Item1404,
        [XmlEnum("14.05")] Item1405,
        [XmlEnum("14.06")] Item1406,
        [XmlEnum("14.07")] Item1407,
        [XmlEnum("14.08")] Item1408,
        [XmlEnum("14.09")] Item1409,
        [XmlEnum("14.10")] Item1410,
        [XmlEnum("14.11")] Item1411,
        [XmlEnum("14.12")] Item1412,
        [XmlEnum("14.13")] Item1413,
        [XmlEnum("14.14")] Item1414,
        [XmlEnum("15.01")] Item1501,
        [XmlEnum("15.02")] Item1502,
        [XmlEnum("15.03")] Item1503,
        [XmlEnum("15.04")] Item1504,
        [XmlEnum("15.05")] Item1505,
        [XmlEnum("15.06")] Item1506,
        [XmlEnum("15.07")] Item1507,
        [XmlEnum("15.08")] Item1508,
        [XmlEnum("15.09")] Item1509,
        [XmlEnum("15.10")] Item1510,
        [XmlEnum("15.11")] Item1511,
        [XmlEnum("15.12")] Item1512,
        [XmlEnum("15.13")] Item1513,
        [XmlEnum("15.14")] Item1514,
        [XmlEnum("15.15")] Item1515,
        [XmlEnum("15.16")] Item1516,
        [XmlEnum("15.17")] Item1517,
        [XmlEnum("15.18")] Item1518,
        [XmlEnum("16.01")] Item1601,
        [XmlEnum("16.02")] Item1602,
        [XmlEnum("17.01")] Item1701,
        [XmlEnum("17.02")] Item1702,
        [XmlEnum("17.03")] Item1703,
        [XmlEnum("17.04")] Item1704,
        [XmlEnum("17.05")] Item1705,
        [XmlEnum("17.06")] Item1706,
        [XmlEnum("17.07")] Item1707,
        [XmlEnum("17.08")] Item1708,
        [XmlEnum("17.09")] Item1709,
        [XmlEnum("17.10")] Item1710,
        [XmlEnum("17.11")] Item1711,
        [XmlEnum("17.12")] Item1712,
        [XmlEnum("17.13")] Item1713,
        [XmlEnum("17.14")] Item1714,
        [XmlEnum("17.15")] Item1715,
        [XmlEnum("17.16")] Item1716,
        [XmlEnum("17.17")] Item1717,
        [XmlEnum("17.18")] Item1718,
        [XmlEnum("17.19")] Item1719,
        [XmlEnum("17.20")] Item1720,
        [XmlEnum("17.21")] Item1721,
        [XmlEnum("17.22")] Item1722,
        [XmlEnum("17.23")] Item1723,
        [XmlEnum("17.24")] Item1724,
        [XmlEnum("17.25")] Item1725,
        [XmlEnum("18.01")] Item1801,
        [XmlEnum("19.01")] Item1901,
        [XmlEnum("20.01")] Item2001,
        [XmlEnum("20.02")] Item2002,
        [XmlEnum("20.03")] Item2003,
        [XmlEnum("21.01")] Item2101,
        [XmlEnum("22.01")] Item2201,
        [XmlEnum("23.01")] Item2301,
        [XmlEnum("24.01")] Item2401,
        [XmlEnum("25.01")] Item2501,
        [XmlEnum("25.02")] Item2502,
        [XmlEnum("25.03")] Item2503,
        [XmlEnum("25.04")] Item2504,
        [XmlEnum("25.05")] Item2505,
        [XmlEnum("26.01")] Item2601,
        [XmlEnum("27.01")] Item2701,
        [XmlEnum("28.01")] Item2801,
        [XmlEnum("29.01")] Item2901,
        [XmlEnum("30.01")] Item3001,
        [XmlEnum("31.01")] Item3101,
        [XmlEnum("32.01")] Item3201,
        [XmlEnum("33.01")] Item3301,
        [XmlEnum("34.01")] Item3401,
        [XmlEnum("35.01")] Item3501,
        [XmlEnum("36.01")] Item3601,
        [XmlEnum("37.01")] Item3701,
        [XmlEnum("38.01")] Item3801,
        [XmlEnum("39.01")] Item3901,
        [XmlEnum("40.01")] Item4001
    }

    public enum TNFeInfNFeDetImpostoISSQNIndISS
    {
        [XmlEnum("1")] Item1,
        [XmlEnum("2")] Item2,
        [XmlEnum("3")] Item3,
        [XmlEnum("4")] Item4,
        [XmlEnum("5")] Item5,
        [XmlEnum("6")] Item6,
        [XmlEnum("7")] Item7
    }

    public enum TNFeInfNFeDetImpostoISSQNIndIncentivo
    {
        [XmlEnum("1")] Item1,
        [XmlEnum("2")] Item2
    }

    public enum TNFeInfNFeDetImpostoPISPISAliqCST
    {
        [XmlEnum("01")] Item01,
        [XmlEnum("02")] Item02
    }

    public enum TNFeInfNFeDetImpostoPISPISQtdeCST
    {
        [XmlEnum("03")] Item03
    }

    public enum TNFeInfNFeDetImpostoPISPISNTCST
    {
        [XmlEnum("04")] Item04,
        [XmlEnum("05")] Item05,
        [XmlEnum("06")] Item06,
        [XmlEnum("07")] Item07,
        [XmlEnum("08")] Item08,
        [XmlEnum("09")] Item09
    }

    /// <summary>
    /// CST values jump, e.g. from 56 to 60 and from 75 to 98, so codes in the gaps do not parse.
    /// </summary>
    public enum TNFeInfNFeDetImpostoPISPISOutrCST
    {
        [XmlEnum("49")] Item49,
        [XmlEnum("50")] Item50,
        [XmlEnum("51")] Item51,
        [XmlEnum("52")] Item52,
        [XmlEnum("53")] Item53,
        [XmlEnum("54")] Item54,
        [XmlEnum("55")] Item55,
        [XmlEnum("56")] Item56,
        [XmlEnum("60")] Item60,
        [XmlEnum("61")] Item61,
        [XmlEnum("62")] Item62,
        [XmlEnum("63")] Item63,
        [XmlEnum("64")] Item64,
        [XmlEnum("65")] Item65,
        [XmlEnum("66")] Item66,
        [XmlEnum("67")] Item67,
        [XmlEnum("70")] Item70,
        [XmlEnum("71")] Item71,
        [XmlEnum("72")] Item72,
        [XmlEnum("73")] Item73,
        [XmlEnum("74")] Item74,
        [XmlEnum("75")] Item75,
        [XmlEnum("98")] Item98,
        [XmlEnum("99")] Item99
    }

    public enum TNFeInfNFeDetImpostoCOFINSCOFINSAliqCST
    {
        [XmlEnum("01")] Item01,
        [XmlEnum("02")] Item02
    }

    public enum TNFeInfNFeDetImpostoCOFINSCOFINSQtdeCST
    {
        [XmlEnum("03")] Item03
    }

    public enum TNFeInfNFeDetImpostoCOFINSCOFINSNTCST
    {
        [XmlEnum("04")] Item04,
        [XmlEnum("05")] Item05,
        [XmlEnum("06")] Item06,
        [XmlEnum("07")] Item07,
        [XmlEnum("08")] Item08,
        [XmlEnum("09")] Item09
    }

    public enum TNFeInfNFeDetImpostoCOFINSCOFINSOutrCST
    {
        [XmlEnum("49")] Item49,
        [XmlEnum("50")] Item50,
        [XmlEnum("51")] Item51,
        [XmlEnum("52")] Item52,
        [XmlEnum("53")] Item53,
        [XmlEnum("54")] Item54,
        [XmlEnum("55")] Item55,
        [XmlEnum("56")] Item56,
        [XmlEnum("60")] Item60,
        [XmlEnum("61")] Item61,
        [XmlEnum("62")] Item62,
        [XmlEnum("63")] Item63,
        [XmlEnum("64")] Item64,
        [XmlEnum("65")] Item65,
        [XmlEnum("66")] Item66,
        [XmlEnum("67")] Item67,
        [XmlEnum("70")] Item70,
        [XmlEnum("71")] Item71,
        [XmlEnum("72")] Item72,
        [XmlEnum("73")] Item73,
        [XmlEnum("74")] Item74,
        [XmlEnum("75")] Item75,
        [XmlEnum("98")] Item98,
        [XmlEnum("99")] Item99
    }

    /// <summary>
    /// The values jump from 4 to 9, so 5 to 8 do not parse.
    /// </summary>
    public enum TNFeInfNFeTranspModFrete
    {
        [XmlEnum("0")] Item0,
        [XmlEnum("1")] Item1,
        [XmlEnum("2")] Item2,
        [XmlEnum("3")] Item3,
        [XmlEnum("4")] Item4,
        [XmlEnum("9")] Item9
    }

    public enum TNFeInfNFePagDetPagIndPag
    {
        [XmlEnum("0")] Item0,
        [XmlEnum("1")] Item1
    }

    public enum TNFeInfNFePagDetPagCardTpIntegra
    {
        [XmlEnum("1")] Item1,
        [XmlEnum("2")] Item2
    }

    /// <summary>
    /// Member names must equal the tag names they select, since the choice identifier matches by
    /// name; this one serves refNFP, while 1 serves NFref, 2 emit, 3 dest, 4 TLocal, 5 autXML and 6
    /// transporta.
    /// </summary>
    public enum ItemChoiceType
    {
        CNPJ, CPF
    }

    public enum ItemChoiceType1
    {
        refCTe, refECF, refNF, refNFP, refNFe
    }

    public enum ItemChoiceType2
    {
        CNPJ, CPF
    }

    public enum ItemChoiceType3
    {
        CNPJ, CPF, idEstrangeiro
    }

    public enum ItemChoiceType4
    {
        CNPJ, CPF
    }

    public enum ItemChoiceType5
    {
        CNPJ, CPF
    }

    public enum ItemChoiceType6
    {
        CNPJ, CPF
    }

    /// <summary>
    /// Selects tags for TIpiIPITrib.Items; CNPJ-style renaming of a member would stop the matching
    /// tag from being produced.
    /// </summary>
    public enum ItemsChoiceType
    {
        pIPI, qUnid, vBC, vUnid
    }

    /// <summary>
    /// Tag selector for TNFeInfNFeDetImpostoPISPISOutr.Items; members are alphabetical, so pPIS is
    /// the zero value of each new array entry.
    /// </summary>
    public enum ItemsChoiceType1
    {
        pPIS, qBCProd, vAliqProd, vBC
    }

    public enum ItemsChoiceType2
    {
        pPIS, qBCProd, vAliqProd, vBC
    }

    /// <summary>
    /// Tag selector for TNFeInfNFeDetImpostoCOFINSCOFINSOutr.Items, with pCOFINS as the zero value.
    /// </summary>
    public enum ItemsChoiceType3
    {
        pCOFINS, qBCProd, vAliqProd, vBC
    }

    public enum ItemsChoiceType4
    {
        pCOFINS, qBCProd, vAliqProd, vBC
    }

    /// <summary>
    /// Members are in alphabetical order, not document order, so balsa is the zero value; the
    /// output order still follows the Items array.
    /// </summary>
    public enum ItemsChoiceType5
    {
        balsa, reboque, vagao, veicTransp
    }
}
