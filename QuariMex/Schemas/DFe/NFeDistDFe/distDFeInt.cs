// Pedido de distribuição de DF-e de interesse (distDFeInt 1.01).
using System.Xml.Serialization;

namespace QuariMex.Schemas.DFe.NFeDistDFe
{
    [XmlRoot("distDFeInt")]
    public class distDFeInt
    {
        /// <summary>
        /// As an enum field it is always written; left unset it is Item1, written as 1.
        /// </summary>
        public TAmb tpAmb;
        [XmlElement("CNPJ", typeof(string))]
        [XmlElement("CPF", typeof(string))]
        [XmlChoiceIdentifier("ItemElementName")]
        public string Item;
        [XmlIgnore] public ItemChoiceType ItemElementName;
        /// <summary>
        /// Item1's element name follows its runtime type: a distDFeIntConsChNFe writes consChNFe, a
        /// distDFeIntDistNSU writes distNSU, and XmlSerializer rejects any other type.
        /// </summary>
        [XmlElement("consChNFe", typeof(distDFeIntConsChNFe))]
        [XmlElement("distNSU", typeof(distDFeIntDistNSU))]
        public object Item1;
        [XmlAttribute] public TVerDistDFe versao;
    }

    public class distDFeIntDistNSU
    {
        public string ultNSU;
    }

    public class distDFeIntConsChNFe
    {
        public string chNFe;
    }

    public enum ItemChoiceType
    {
        CNPJ, CPF
    }

    public enum TVerDistDFe
    {
        /// <summary>
        /// XmlEnum makes the member serialize as the text 1.01 rather than Item101.
        /// </summary>
        [XmlEnum("1.01")] Item101
    }

    public enum TAmb
    {
        [XmlEnum("1")] Item1,
        [XmlEnum("2")] Item2
    }
}
