// Evento Carta de Correção (envEvento, tpEvento 110110).
using System.Xml.Serialization;

namespace SelreNex.Dominio.Schemas.v3_10.leiauteCCe_v1_00
{
    /// <summary>
    /// Root of an event batch for the correction-letter layout. The same type names recur in the
    /// cancellation and recipient-event namespaces below, so the namespace in use decides which
    /// layout is serialized.
    /// </summary>
    [XmlRoot("envEvento")]
    public class TEnvEvento
    {
        public string idLote;
        /// <summary>
        /// XmlElement on an array writes each event as a repeated evento element directly under
        /// envEvento, with no wrapping element. A null versao attribute is left out.
        /// </summary>
        [XmlElement("evento")] public TEvento[] evento;
        [XmlAttribute] public string versao;
    }

    public class TEvento
    {
        public TEventoInfEvento infEvento;
        [XmlAttribute] public string versao;
    }

    public class TEventoInfEvento
    {
        /// <summary>
        /// XmlSerializer writes these fields as child elements in declaration order, so moving a
        /// field changes the element order in the output.
        /// </summary>
        public TCOrgaoIBGE cOrgao;
        public TAmb tpAmb;
        /// <summary>
        /// Item holds the document number and ItemElementName picks its tag. CNPJ is the enum's
        /// first member, so a choice left unset writes the value under CNPJ even when it is a CPF.
        /// </summary>
        [XmlElement("CNPJ", typeof(string))]
        [XmlElement("CPF", typeof(string))]
        [XmlChoiceIdentifier("ItemElementName")]
        public string Item;
        /// <summary>
        /// XmlIgnore keeps the choice selector itself out of the XML.
        /// </summary>
        [XmlIgnore] public ItemChoiceType ItemElementName;
        public string chNFe, dhEvento;
        /// <summary>
        /// A single-member enum defaults to that member, so tpEvento always serializes as 110110
        /// and verEvento as 1.00 without being set.
        /// </summary>
        public TEventoInfEventoTpEvento tpEvento;
        public string nSeqEvento;
        public TEventoInfEventoVerEvento verEvento;
        public TEventoInfEventoDetEvento detEvento;
        /// <summary>
        /// AssinarXmlNfe references the signed tag as "#" plus its Id attribute and throws when
        /// that attribute is empty. Id must therefore be filled whenever infEvento is the tag being
        /// signed.
        /// </summary>
        [XmlAttribute(DataType = "ID")] public string Id;
    }

    public class TEventoInfEventoDetEvento
    {
        public TEventoInfEventoDetEventoDescEvento descEvento;
        public string xCorrecao;
        /// <summary>
        /// xCondUso and the versao attribute are also single-member enums, so the fixed condition
        /// text and 1.00 are written without being assigned. The XmlEnum text is output verbatim,
        /// so any edit to it changes the XML.
        /// </summary>
        public TEventoInfEventoDetEventoXCondUso xCondUso;
        [XmlAttribute] public TEventoInfEventoDetEventoVersao versao;
    }

    public enum ItemChoiceType
    {
        CNPJ, CPF
    }

    public enum TEventoInfEventoTpEvento
    {
        [XmlEnum("110110")] Item110110
    }

    public enum TEventoInfEventoVerEvento
    {
        [XmlEnum("1.00")] Item100
    }

    public enum TCOrgaoIBGE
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
        [XmlEnum("53")] Item53,
        [XmlEnum("90")] Item90,
        [XmlEnum("91")] Item91,
        [XmlEnum("92")] Item92
    }

    public enum TAmb
    {
        /// <summary>
        /// TAmb writes 1 or 2, and an unset field defaults to Item1.
        /// </summary>
        [XmlEnum("1")] Item1,
        [XmlEnum("2")] Item2
    }

    public enum TEventoInfEventoDetEventoDescEvento
    {
        [XmlEnum("Carta de Correcao")] CartadeCorrecao
    }

    public enum TEventoInfEventoDetEventoVersao
    {
        [XmlEnum("1.00")] Item100
    }

    public enum TEventoInfEventoDetEventoXCondUso
    {
        /// <summary>
        /// The member name is only the C# identifier; the XmlEnum string is what appears in the
        /// document.
        /// </summary>
        [XmlEnum("A Carta de Correcao e disciplinada pelo paragrafo 1o-A do art. 7o do Convenio S/N, de 15 de dezembro de 1970 e pode ser utilizada para regularizacao de erro ocorrido na emissao de documento fiscal, desde que o erro nao esteja relacionado com: I - as variaveis que determinam o valor do imposto tais como: base de calculo, aliquota, diferenca de preco, quantidade, valor da operacao ou da prestacao; II - a correcao de dados cadastrais que implique mudanca do remetente ou do destinatario; III - a data de emissao ou de saida.")]
        ACartadeCorrecaoedisciplinadapeloparagrafo1oAdoart7odoConvenioSNde15dedezembrode1970epodeserutilizadapararegularizacaodeerroocorridonaemissaodedocumentofiscaldesdequeoerronaoestejarelacionadocomIasvariaveisquedeterminamovalordoimpostotaiscomobasedecalculoaliquotadiferencadeprecoquantidadevalordaoperacaooudaprestacaoIIacorrecaodedadoscadastraisqueimpliquemudancadoremetenteoudodestinatarioIIIadatadeemissaooudesaida
    }
}

// Evento de cancelamento da NF-e (envEvento, tpEvento 110111).
namespace SelreNex.Dominio.Schemas.v3_10.leiauteCancNFe_v2_00
{
    /// <summary>
    /// Cancellation layout, with the same envelope as the correction letter but a different
    /// tpEvento and different detEvento contents.
    /// </summary>
    [XmlRoot("envEvento")]
    public class TEnvEvento
    {
        public string idLote;
        [XmlElement("evento")] public TEvento[] evento;
        [XmlAttribute] public string versao;
    }

    public class TEvento
    {
        public TEventoInfEvento infEvento;
        [XmlAttribute] public string versao;
    }

    public class TEventoInfEvento
    {
        public TCOrgaoIBGE cOrgao;
        public TAmb tpAmb;
        [XmlElement("CNPJ", typeof(string))]
        [XmlElement("CPF", typeof(string))]
        [XmlChoiceIdentifier("ItemElementName")]
        public string Item;
        [XmlIgnore] public ItemChoiceType ItemElementName;
        /// <summary>
        /// chNFe and dhEvento are plain strings written exactly as given, so the caller must format
        /// them.
        /// </summary>
        public string chNFe, dhEvento;
        public TEventoInfEventoTpEvento tpEvento;
        public string nSeqEvento;
        public TEventoInfEventoVerEvento verEvento;
        public TEventoInfEventoDetEvento detEvento;
        [XmlAttribute(DataType = "ID")] public string Id;
    }

    public class TEventoInfEventoDetEvento
    {
        public TEventoInfEventoDetEventoDescEvento descEvento;
        /// <summary>
        /// nProt and xJust stay null until set, and XmlSerializer omits null strings, so an unset
        /// one is missing from the XML rather than empty.
        /// </summary>
        public string nProt, xJust;
        /// <summary>
        /// Unlike the correction letter, versao here is a string initialized to 1.00, so any value
        /// can overwrite it.
        /// </summary>
        [XmlAttribute] public string versao = "1.00";
    }

    public enum ItemChoiceType
    {
        CNPJ, CPF
    }

    public enum TEventoInfEventoTpEvento
    {
        /// <summary>
        /// This is the only member, so every cancellation event serializes tpEvento as 110111.
        /// </summary>
        [XmlEnum("110111")] Item110111
    }

    public enum TEventoInfEventoVerEvento
    {
        [XmlEnum("1.00")] Item100
    }

    public enum TCOrgaoIBGE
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
        [XmlEnum("53")] Item53,
        [XmlEnum("90")] Item90,
        [XmlEnum("91")] Item91,
        [XmlEnum("92")] Item92
    }

    public enum TAmb
    {
        [XmlEnum("1")] Item1,
        [XmlEnum("2")] Item2
    }

    public enum TEventoInfEventoDetEventoDescEvento
    {
        /// <summary>
        /// With no XmlEnum attribute, XmlSerializer writes the member name itself, Cancelamento.
        /// </summary>
        Cancelamento
    }
}

// Eventos de manifestação do destinatário (210200, 210210, 210220, 210240).
namespace QuariMex.Schemas.v3_10.leiauteConfRecebto_v1_00
{
    /// <summary>
    /// Recipient-event layout under a different root namespace, reusing the same envelope but
    /// allowing four event types.
    /// </summary>
    [XmlRoot("envEvento")]
    public class TEnvEvento
    {
        public string idLote;
        [XmlElement("evento")] public TEvento[] evento;
        [XmlAttribute] public string versao;
    }

    public class TEvento
    {
        public TEventoInfEvento infEvento;
        [XmlAttribute] public string versao;
    }

    public class TEventoInfEvento
    {
        public TCOrgaoIBGE cOrgao;
        public TAmb tpAmb;
        [XmlElement("CNPJ", typeof(string))]
        [XmlElement("CPF", typeof(string))]
        [XmlChoiceIdentifier("ItemElementName")]
        public string Item;
        [XmlIgnore] public ItemChoiceType ItemElementName;
        public string chNFe, dhEvento;
        public TEventoInfEventoTpEvento tpEvento;
        public string nSeqEvento;
        /// <summary>
        /// verEvento is a plain string with no default, so it is omitted from the XML unless the
        /// caller sets it.
        /// </summary>
        public string verEvento;
        public TEventoInfEventoDetEvento detEvento;
        [XmlAttribute(DataType = "ID")] public string Id;
    }

    public class TEventoInfEventoDetEvento
    {
        public TEventoInfEventoDetEventoDescEvento descEvento;
        public string xJust;
        /// <summary>
        /// detEvento here holds only descEvento and xJust, and a null xJust is omitted.
        /// </summary>
        [XmlAttribute] public string versao = "1.00";
    }

    public enum ItemChoiceType
    {
        CNPJ, CPF
    }

    public enum TEventoInfEventoTpEvento
    {
        /// <summary>
        /// The default is the first member, 210200. Nothing in these types ties tpEvento to
        /// descEvento, so a caller that changes one must also set the matching other.
        /// </summary>
        [XmlEnum("210200")] Item210200,
        [XmlEnum("210210")] Item210210,
        [XmlEnum("210220")] Item210220,
        [XmlEnum("210240")] Item210240
    }

    public enum TCOrgaoIBGE
    {
        /// <summary>
        /// Each namespace declares its own copy of this list, so a change to one copy leaves the
        /// other two unchanged. Each XmlEnum string is the value written to cOrgao.
        /// </summary>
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
        [XmlEnum("53")] Item53,
        [XmlEnum("90")] Item90,
        [XmlEnum("91")] Item91,
        [XmlEnum("92")] Item92
    }

    public enum TAmb
    {
        [XmlEnum("1")] Item1,
        [XmlEnum("2")] Item2
    }

    public enum TEventoInfEventoDetEventoDescEvento
    {
        /// <summary>
        /// These XmlEnum texts, written without accents, are what the serializer outputs as
        /// descEvento. The default is the first one, Confirmacao da Operacao.
        /// </summary>
        [XmlEnum("Confirmacao da Operacao")] ConfirmacaodaOperacao,
        [XmlEnum("Ciencia da Operacao")] CienciadaOperacao,
        [XmlEnum("Desconhecimento da Operacao")] DesconhecimentodaOperacao,
        [XmlEnum("Operacao nao Realizada")] OperacaonaoRealizada
    }
}
