// Pedido de consulta da situação da NF-e 4.00 (consSitNFe), membros usados por ConsultaNFE/ConsultaNFCe.
using System.Xml.Serialization;

namespace QuariMex.Schemas.v4.consSitNFe_v4
{
    /// <summary>
    /// XmlSerializer writes the public fields as child elements in declaration order, so tpAmb,
    /// xServ and chNFe go out in that sequence; a null chNFe is left out.
    /// </summary>
    [XmlRoot("consSitNFe")]
    public class TConsSitNFe
    {
        /// <summary>
        /// Unassigned, this enum field holds its first member, Item1, and is written as 1; with no
        /// Specified companion the element is written every time the request is.
        /// </summary>
        public TAmb tpAmb;
        public TConsSitNFeXServ xServ;
        public string chNFe;
        /// <summary>
        /// TVerConsSitNFe has a single member, so the default value and the only named value both
        /// produce versao="4.00".
        /// </summary>
        [XmlAttribute] public TVerConsSitNFe versao;
    }

    /// <summary>
    /// No XmlEnum on the member, so the element text is the member name itself, CONSULTAR, which is
    /// also the default value.
    /// </summary>
    public enum TConsSitNFeXServ
    {
        CONSULTAR
    }

    public enum TVerConsSitNFe
    {
        [XmlEnum("4.00")] Item400
    }

    public enum TAmb
    {
        [XmlEnum("1")] Item1,
        [XmlEnum("2")] Item2
    }
}

// Pedido de inutilização de numeração da NF-e 4.00 (inutNFe).
namespace QuariMex.Schemas.v4.inutNFe_v4
{
    [XmlRoot("inutNFe")]
    public class TInutNFe
    {
        public TInutNFeInfInut infInut;
        /// <summary>
        /// A plain string, so nothing fills it by default as the enum does in consSitNFe; left
        /// null, the attribute is not written.
        /// </summary>
        [XmlAttribute] public string versao;
    }

    public class TInutNFeInfInut
    {
        public TAmb tpAmb;
        public TInutNFeInfInutXServ xServ;
        public TCodUfIBGE cUF;
        /// <summary>
        /// Both names in one declaration serialize in the listed order, ano before CNPJ, followed
        /// by mod; splitting or reordering them changes the element order.
        /// </summary>
        public string ano, CNPJ;
        public TMod mod;
        public string serie, nNFIni, nNFFin, xJust;
        /// <summary>
        /// Written as the Id attribute of infInut with xs:ID as its schema type; a null Id omits
        /// the attribute.
        /// </summary>
        [XmlAttribute(DataType = "ID")] public string Id;
    }

    public enum TInutNFeInfInutXServ
    {
        INUTILIZAR
    }

    /// <summary>
    /// Each namespace declares its own TAmb, so a value moving between request classes needs a
    /// conversion; a cast keeps the position (Item2 stays Item2) because every copy lists Item1
    /// then Item2.
    /// </summary>
    public enum TAmb
    {
        [XmlEnum("1")] Item1,
        [XmlEnum("2")] Item2
    }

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
}

// Pedido de status do serviço (consStatServ).
namespace SelreNex.Dominio.Schemas.v2.leiauteConsStatServ_v2_00
{
    [XmlRoot("consStatServ")]
    public class TConsStatServ
    {
        /// <summary>
        /// Elements go out as tpAmb, cUF, xServ; xServ needs no assignment because STATUS is its
        /// only and default member.
        /// </summary>
        public TAmb tpAmb;
        public TCodUfIBGE cUF;
        public TConsStatServXServ xServ;
        [XmlAttribute] public string versao;
    }

    public enum TConsStatServXServ
    {
        STATUS
    }

    public enum TAmb
    {
        [XmlEnum("1")] Item1,
        [XmlEnum("2")] Item2
    }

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
}

// Pedido de consulta do recibo do lote (consReciNFe).
namespace SelreNex.Dominio.Schemas.v3_10.consReciNFe_v3_10
{
    [XmlRoot("consReciNFe")]
    public class TConsReciNFe
    {
        public TAmb tpAmb;
        /// <summary>
        /// nRec is the only element with no usable default; tpAmb falls back to Item1 and versao,
        /// being a string, is omitted while null.
        /// </summary>
        public string nRec;
        [XmlAttribute] public string versao;
    }

    public enum TAmb
    {
        [XmlEnum("1")] Item1,
        [XmlEnum("2")] Item2
    }
}
