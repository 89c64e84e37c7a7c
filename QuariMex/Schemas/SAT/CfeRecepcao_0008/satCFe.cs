// Dados de venda do CF-e SAT (envCFe/LoteCFe/CFe, leiaute de entrada 0.07/0.08), membros usados por RecepcaoSat.
using System.Xml.Serialization;

namespace QuariMex.Schemas.SAT.CfeRecepcao_0008
{
    [XmlRoot("envCFe")]
    public class envCFe
    {
        /// <summary>
        /// XmlArrayItem gives a LoteCFe wrapper with one CFe child per item.
        /// </summary>
        [XmlArrayItem("CFe", IsNullable = false)] public envCFeCFe[] LoteCFe;
    }

    public class envCFeCFe
    {
        public envCFeCFeInfCFe infCFe;
    }

    public class envCFeCFeInfCFe
    {
        public envCFeCFeInfCFeIde ide;
        public envCFeCFeInfCFeEmit emit;
        public envCFeCFeInfCFeDest dest;
        public envCFeCFeInfCFeEntrega entrega;
        /// <summary>
        /// det repeats directly in infCFe, one element per item, written in declaration order
        /// between entrega and total.
        /// </summary>
        [XmlElement("det")] public envCFeCFeInfCFeDet[] det;
        public envCFeCFeInfCFeTotal total;
        public envCFeCFeInfCFePgto pgto;
        public envCFeCFeInfCFeInfAdic infAdic;
        /// <summary>
        /// versaoDadosEnt is an attribute of infCFe; a null value omits it.
        /// </summary>
        [XmlAttribute] public string versaoDadosEnt;
    }

    public class envCFeCFeInfCFeIde
    {
        /// <summary>
        /// Every field in this layout is a string, so numbers and amounts are written exactly as
        /// the caller formats them.
        /// </summary>
        public string tpAmb, CNPJ, signAC, numeroCaixa;
    }

    public class envCFeCFeInfCFeEmit
    {
        public string CNPJ, IE, cRegTribISSQN, indRatISSQN;
    }

    public class envCFeCFeInfCFeDest
    {
        /// <summary>
        /// ItemElementName picks CNPJ or CPF for Item, CNPJ when unset; XmlSerializer writes Item
        /// before xNome by declaration order, and the ignored selector's position does not matter.
        /// </summary>
        [XmlElement("CNPJ", typeof(string)), XmlElement("CPF", typeof(string)), XmlChoiceIdentifier("ItemElementName")]
        public string Item;
        public string xNome;
        [XmlIgnore] public ItemChoiceType ItemElementName;
    }

    public enum ItemChoiceType
    {
        CNPJ,
        CPF
    }

    public class envCFeCFeInfCFeEntrega
    {
        public string xLgr, nro, xCpl, xBairro, xMun, UF;
    }

    public class envCFeCFeInfCFeDet
    {
        public envCFeCFeInfCFeDetProd prod;
        public envCFeCFeInfCFeDetImposto imposto;
        public string infAdProd;
        /// <summary>
        /// nItem is an attribute of det, while prod, imposto and infAdProd are child elements.
        /// </summary>
        [XmlAttribute] public string nItem;
    }

    public class envCFeCFeInfCFeDetProd
    {
        public string cProd, cEAN, xProd, NCM, CEST, CFOP, uCom, qCom, vUnCom, indRegra, vDesc, vOutro;
        /// <summary>
        /// One obsFiscoDet per item, each carrying xCampoDet as an attribute and xTextoDet as a
        /// child element.
        /// </summary>
        [XmlElement("obsFiscoDet")] public envCFeCFeInfCFeDetProdObsFiscoDet[] obsFiscoDet;
    }

    public class envCFeCFeInfCFeDetProdObsFiscoDet
    {
        public string xTextoDet;
        [XmlAttribute] public string xCampoDet;
    }

    public class envCFeCFeInfCFeDetImposto
    {
        /// <summary>
        /// vItem12741 is written first in imposto, before ICMS, PIS and COFINS.
        /// </summary>
        public string vItem12741;
        /// <summary>
        /// Only one type is listed, so Item must hold an envCFeCFeInfCFeDetImpostoICMS, written as
        /// ICMS; any other type makes serialization fail, and null omits it.
        /// </summary>
        [XmlElement("ICMS", typeof(envCFeCFeInfCFeDetImpostoICMS))] public object Item;
        public envCFeCFeInfCFeDetImpostoPIS PIS;
        public envCFeCFeInfCFeDetImpostoCOFINS COFINS;
    }

    public class envCFeCFeInfCFeDetImpostoICMS
    {
        /// <summary>
        /// The runtime type of Item selects the group: an envCFeCFeInfCFeDetImpostoICMSICMSSN102
        /// instance writes &lt;ICMSSN102&gt;.
        /// </summary>
        [XmlElement("ICMS00", typeof(envCFeCFeInfCFeDetImpostoICMSICMS00))]
        [XmlElement("ICMS40", typeof(envCFeCFeInfCFeDetImpostoICMSICMS40))]
        [XmlElement("ICMSSN102", typeof(envCFeCFeInfCFeDetImpostoICMSICMSSN102))]
        [XmlElement("ICMSSN900", typeof(envCFeCFeInfCFeDetImpostoICMSICMSSN900))]
        public object Item;
    }

    public class envCFeCFeInfCFeDetImpostoICMSICMS00
    {
        public string Orig, CST, pICMS;
    }

    public class envCFeCFeInfCFeDetImpostoICMSICMS40
    {
        public string Orig, CST;
    }

    public class envCFeCFeInfCFeDetImpostoICMSICMSSN102
    {
        public string Orig, CSOSN;
    }

    public class envCFeCFeInfCFeDetImpostoICMSICMSSN900
    {
        /// <summary>
        /// Same shape as ICMS00 but with CSOSN in place of CST.
        /// </summary>
        public string Orig, CSOSN, pICMS;
    }

    public class envCFeCFeInfCFeDetImpostoPIS
    {
        /// <summary>
        /// Five-way choice by runtime type, e.g. an envCFeCFeInfCFeDetImpostoPISPISNT writes
        /// &lt;PISNT&gt; with only CST.
        /// </summary>
        [XmlElement("PISAliq", typeof(envCFeCFeInfCFeDetImpostoPISPISAliq))]
        [XmlElement("PISQtde", typeof(envCFeCFeInfCFeDetImpostoPISPISQtde))]
        [XmlElement("PISNT", typeof(envCFeCFeInfCFeDetImpostoPISPISNT))]
        [XmlElement("PISSN", typeof(envCFeCFeInfCFeDetImpostoPISPISSN))]
        [XmlElement("PISOutr", typeof(envCFeCFeInfCFeDetImpostoPISPISOutr))]
        public object Item;
    }

    public class envCFeCFeInfCFeDetImpostoPISPISAliq
    {
        public string CST, vBC, pPIS;
    }

    public class envCFeCFeInfCFeDetImpostoPISPISQtde
    {
        public string CST, qBCProd, vAliqProd;
    }

    public class envCFeCFeInfCFeDetImpostoPISPISNT
    {
        public string CST;
    }

    public class envCFeCFeInfCFeDetImpostoPISPISSN
    {
        public string CST;
    }

    public class envCFeCFeInfCFeDetImpostoPISPISOutr
    {
        public string CST;
        /// <summary>
        /// Items and ItemsElementName run in parallel: Items[i] is written under
        /// ItemsElementName[i], so names {vBC, pPIS} write &lt;vBC&gt; then &lt;pPIS&gt; after CST.
        /// </summary>
        [XmlElement("vBC"), XmlElement("pPIS"), XmlChoiceIdentifier("ItemsElementName")] public string[] Items;
        [XmlIgnore] public ItemsChoiceType[] ItemsElementName;
    }

    public enum ItemsChoiceType
    {
        vBC,
        pPIS
    }

    public class envCFeCFeInfCFeDetImpostoPISST
    {
        /// <summary>
        /// Same parallel-array choice, with vPIS written after the chosen elements.
        /// </summary>
        [XmlElement("vBC"), XmlElement("pPIS"), XmlChoiceIdentifier("ItemsElementName")] public string[] Items;
        [XmlIgnore] public ItemsChoiceType1[] ItemsElementName;
        public string vPIS;
    }

    public enum ItemsChoiceType1
    {
        vBC,
        pPIS
    }

    public class envCFeCFeInfCFeDetImpostoCOFINS
    {
        /// <summary>
        /// Mirrors the PIS choice for COFINS, selected by the runtime type of Item.
        /// </summary>
        [XmlElement("COFINSAliq", typeof(envCFeCFeInfCFeDetImpostoCOFINSCOFINSAliq))]
        [XmlElement("COFINSQtde", typeof(envCFeCFeInfCFeDetImpostoCOFINSCOFINSQtde))]
        [XmlElement("COFINSNT", typeof(envCFeCFeInfCFeDetImpostoCOFINSCOFINSNT))]
        [XmlElement("COFINSSN", typeof(envCFeCFeInfCFeDetImpostoCOFINSCOFINSSN))]
        [XmlElement("COFINSOutr", typeof(envCFeCFeInfCFeDetImpostoCOFINSCOFINSOutr))]
        public object Item;
    }

    public class envCFeCFeInfCFeDetImpostoCOFINSCOFINSAliq
    {
        public string CST, vBC, pCOFINS;
    }

    public class envCFeCFeInfCFeDetImpostoCOFINSCOFINSQtde
    {
        public string CST, qBCProd, vAliqProd;
    }

    public class envCFeCFeInfCFeDetImpostoCOFINSCOFINSNT
    {
        public string CST;
    }

    public class envCFeCFeInfCFeDetImpostoCOFINSCOFINSSN
    {
        public string CST;
    }

    public class envCFeCFeInfCFeDetImpostoCOFINSCOFINSOutr
    {
        public string CST;
        /// <summary>
        /// Parallel arrays as in PISOutr, but the second choice is pCOFINS.
        /// </summary>
        [XmlElement("vBC"), XmlElement("pCOFINS"), XmlChoiceIdentifier("ItemsElementName")] public string[] Items;
        [XmlIgnore] public ItemsChoiceType2[] ItemsElementName;
    }

    public enum ItemsChoiceType2
    {
        vBC,
        pCOFINS
    }

    public class envCFeCFeInfCFeDetImpostoCOFINSST
    {
        [XmlElement("vBC"), XmlElement("pCOFINS"), XmlChoiceIdentifier("ItemsElementName")] public string[] Items;
        [XmlIgnore] public ItemsChoiceType3[] ItemsElementName;
    }

    public enum ItemsChoiceType3
    {
        vBC,
        pCOFINS
    }

    public class envCFeCFeInfCFeTotal
    {
        public string vCFeLei12741;
    }

    public class envCFeCFeInfCFePgto
    {
        /// <summary>
        /// One MP per payment, directly under pgto with no wrapper.
        /// </summary>
        [XmlElement("MP")] public envCFeCFeInfCFePgtoMP[] MP;
    }

    public class envCFeCFeInfCFePgtoMP
    {
        public string cMP, vMP;
    }

    public class envCFeCFeInfCFeInfAdic
    {
        public string infCpl;
    }
}

// Cancelamento do CF-e SAT (cancCFe/LoteCFeCanc/CFeCanc, leiaute 1.1), membros usados por CancelamentoSat.
namespace SelreNex.Dominio.Schemas.SAT.Cancelamento_V1_1
{
    [XmlRoot("cancCFe")]
    public class cancCFe
    {
        /// <summary>
        /// LoteCFeCanc wrapper with one CFeCanc per item; being in a separate namespace, this
        /// layout's ItemChoiceType is distinct from the sale layout's.
        /// </summary>
        [XmlArrayItem("CFeCanc", IsNullable = false)] public cancCFeCFeCanc[] LoteCFeCanc;
    }

    public class cancCFeCFeCanc
    {
        public cancCFeCFeCancInfCFe infCFe;
    }

    public class cancCFeCFeCancInfCFe
    {
        public cancCFeCFeCancInfCFeIde ide;
        public cancCFeCFeCancInfCFeEmit emit;
        public cancCFeCFeCancInfCFeDest dest;
        public cancCFeCFeCancInfCFeTotal total;
        /// <summary>
        /// chCanc is written as an attribute of infCFe, next to the ide, emit, dest and total
        /// elements.
        /// </summary>
        [XmlAttribute] public string chCanc;
    }

    public class cancCFeCFeCancInfCFeIde
    {
        public string CNPJ, signAC, numeroCaixa;
    }

    /// <summary>
    /// Has no members: a non-null instance writes an empty emit element, and null omits it.
    /// </summary>
    public class cancCFeCFeCancInfCFeEmit
    {
    }

    public class cancCFeCFeCancInfCFeDest
    {
        [XmlElement("CNPJ", typeof(string)), XmlElement("CPF", typeof(string)), XmlChoiceIdentifier("ItemElementName")]
        public string Item;
        /// <summary>
        /// Selects CNPJ or CPF for Item; left unset, it is CNPJ.
        /// </summary>
        [XmlIgnore] public ItemChoiceType ItemElementName;
    }

    public enum ItemChoiceType
    {
        CNPJ,
        CPF
    }

    /// <summary>
    /// Empty like emit: written as an empty total element when set.
    /// </summary>
    public class cancCFeCFeCancInfCFeTotal
    {
    }
}
