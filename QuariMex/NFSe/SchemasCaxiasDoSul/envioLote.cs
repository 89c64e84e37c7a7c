// Leiaute da NFS-e de Caxias do Sul: lote de envio e pedidos de consulta, cancelamento, PDF e inutilização,
// membros usados pelas classes de Caxias do Sul (as demais partes do leiaute estão em infNFSe.cs e SchemasPublicos).
using System;
using System.Xml.Serialization;

namespace QuariMex.NFSe.SchemasCaxiasDoSul
{
    /// <summary>
    /// These types carry no namespace, so every element is written unqualified; the root name comes
    /// from XmlRoot, not the class name.
    /// </summary>
    [XmlRoot("envioLote")]
    public class envioLote
    {
        /// <summary>
        /// dhTrans is plain text, so its date-time format is set by the caller.
        /// </summary>
        public string CNPJ, dhTrans;
        /// <summary>
        /// XmlElement on an array writes one NFSe element per item directly under envioLote, with
        /// no wrapper.
        /// </summary>
        [XmlElement("NFSe")] public NFSe[] NFSe;
        /// <summary>
        /// versao goes out as an attribute; a null value omits it.
        /// </summary>
        [XmlAttribute] public string versao;
    }

    public class NFSe
    {
        public infNFSe infNFSe;
    }

    public class TomS
    {
        /// <summary>
        /// ItemElementName chooses CNPJ or CPF as the element holding Item; left unset, it is CNPJ.
        /// </summary>
        [XmlElement("CNPJ", typeof(string)), XmlElement("CPF", typeof(string)), XmlChoiceIdentifier("ItemElementName")]
        public string Item;
        [XmlIgnore] public ItemChoiceType ItemElementName;
        public string xNome;
        public ender ender;
        public string xEmail, IE, fone;
    }

    [XmlType(IncludeInSchema = false)]
    public enum ItemChoiceType { CNPJ, CPF }

    public class ender
    {
        public string xLgr, nro, xCpl, xBairro, cMun, xMun, UF, CEP, cPais, xPais;
    }

    /// <summary>
    /// Same fields as ender; where used, the element name comes from the field that holds it, not
    /// from this class name.
    /// </summary>
    public class end
    {
        public string xLgr, nro, xCpl, xBairro, cMun, xMun, UF, CEP, cPais, xPais;
    }

    public class det
    {
        public string nItem;
        public serv serv;
        public ISSST ISSST;
    }

    public class ISSST
    {
        public string vRedBCST, vBCST, pISSST, vISSST;
    }

    public class ISS
    {
        public string vBCISS, vISS, vBCSTISS, vSTISS;
    }

    public class Ret
    {
        public string vRetIR, vRetPISPASEP, vRetCOFINS, vRetCSLL, vRetINSS;
    }

    [XmlType(Namespace = "http://www.w3.org/2000/09/xmldsig#")]
    public class SignatureType
    {
        [XmlAttribute(DataType = "ID")] public string Id;
    }

    [XmlRoot("pedCancelaNFSe")]
    public class pedCancelaNFSe
    {
        public string CNPJ, chvAcessoNFSe, motivo;
        [XmlAttribute] public string versao;
    }

    [XmlRoot("pedConsultaTrans")]
    public class pedConsultaTrans
    {
        public string CNPJ, chvAcessoNFSe;
        [XmlAttribute] public string versao;
    }

    [XmlRoot("pedidoStatusLote")]
    public class pedidoStatusLote
    {
        public string CNPJ, cLote;
        [XmlAttribute] public string versao;
    }

    [XmlRoot("pedidoNFSePDF")]
    public class pedidoNFSePDF
    {
        public string CNPJ, notaInicial, notaFinal, serieNotaFiscal;
        [XmlAttribute] public string versao;
    }

    [XmlRoot("solicitacaoInutilizacao")]
    public class solicitacaoInutilizacao
    {
        public string numeroSolicitacao, cnpjContribuinte;
        /// <summary>
        /// Only the yyyy-MM-dd date is written; the time goes separately as text in
        /// horaSolicitacao.
        /// </summary>
        [XmlElement(DataType = "date")] public DateTime dataSolicitacao;
        public string horaSolicitacao;
        /// <summary>
        /// Produces a numerosInutilizados wrapper with one inutilizar child per item.
        /// </summary>
        [XmlArrayItem("inutilizar", IsNullable = false)] public inutilizar[] numerosInutilizados;
    }

    public class inutilizar
    {
        /// <summary>
        /// numero and serie are written as attributes of inutilizar, not as child elements.
        /// </summary>
        [XmlAttribute] public string numero, serie;
    }
}
