// Leiaute ABRASF da NFS-e de Passo Fundo (lote de RPS, consultas e cancelamento), membros usados pelas classes de Passo Fundo.
using System;
using System.Xml.Serialization;

namespace QuariMex.NFSe.Schemas.SchemaPassoFundo
{
    internal static class Abrasf
    {
        /// <summary>
        /// Shared namespace, carried by every type below so that child elements, which take their
        /// declaring type's namespace, stay in it.
        /// </summary>
        public const string Ns = "http://www.abrasf.org.br/ABRASF/arquivos/nfse.xsd";
    }

    [XmlRoot(Namespace = Abrasf.Ns)]
    public class EnviarLoteRpsEnvio
    {
        public tcLoteRps LoteRps;
    }

    [XmlType(Namespace = Abrasf.Ns)]
    public class tcLoteRps
    {
        public string NumeroLote, Cnpj, InscricaoMunicipal;
        /// <summary>
        /// QuantidadeRps is written as given; the serializer does not compare it with the length of
        /// ListaRps.
        /// </summary>
        public int QuantidadeRps;
        /// <summary>
        /// XmlArrayItem wraps the array: one ListaRps element with one Rps child per item.
        /// </summary>
        [XmlArrayItem("Rps", IsNullable = false)] public tcRps[] ListaRps;
        /// <summary>
        /// Written as an attribute named id on LoteRps; a null value omits it.
        /// </summary>
        [XmlAttribute] public string id;
    }

    [XmlType(Namespace = Abrasf.Ns)]
    public class tcRps
    {
        public tcInfRps InfRps;
    }

    [XmlType(Namespace = Abrasf.Ns)]
    public class tcInfRps
    {
        public tcIdentificacaoRps IdentificacaoRps;
        public string DataEmissao;
        /// <summary>
        /// sbyte fields have no Specified flag, so they are always written as plain numbers, 0 when
        /// left unset.
        /// </summary>
        public sbyte NaturezaOperacao, OptanteSimplesNacional, IncentivadorCultural, Status;
        public tcDadosServico Servico;
        public tcIdentificacaoPrestador Prestador;
        public tcDadosTomador Tomador;
        [XmlAttribute] public string id;
    }

    [XmlType(Namespace = Abrasf.Ns)]
    public class tcIdentificacaoRps
    {
        public string Numero, Serie;
        public sbyte Tipo;
    }

    [XmlType(Namespace = Abrasf.Ns)]
    public class tcIdentificacaoPrestador
    {
        public string Cnpj, InscricaoMunicipal;
    }

    [XmlType(Namespace = Abrasf.Ns)]
    public class tcDadosTomador
    {
        public tcIdentificacaoTomador IdentificacaoTomador;
        public string RazaoSocial;
        public tcEndereco Endereco;
        public tcContato Contato;
    }

    [XmlType(Namespace = Abrasf.Ns)]
    public class tcIdentificacaoTomador
    {
        public tcCpfCnpj CpfCnpj;
        public string InscricaoMunicipal;
    }

    [XmlType(Namespace = Abrasf.Ns)]
    public class tcCpfCnpj
    {
        /// <summary>
        /// The choice identifier picks the element name: Item "12345678901" with ItemElementName
        /// Cpf writes &lt;Cpf&gt;12345678901&lt;/Cpf&gt;; left unset, ItemElementName is Cnpj, the
        /// first member.
        /// </summary>
        [XmlElement("Cnpj", typeof(string)), XmlElement("Cpf", typeof(string)), XmlChoiceIdentifier("ItemElementName")]
        public string Item;
        [XmlIgnore] public ItemChoiceType ItemElementName;
    }

    /// <summary>
    /// Member names must match the element names of the choice; IncludeInSchema false keeps the
    /// enum out of any generated schema.
    /// </summary>
    [XmlType(Namespace = Abrasf.Ns, IncludeInSchema = false)]
    public enum ItemChoiceType { Cnpj, Cpf }

    [XmlType(Namespace = Abrasf.Ns)]
    public class tcEndereco
    {
        public string Endereco, Numero, Complemento, Bairro;
        public int CodigoMunicipio;
        /// <summary>
        /// XmlSerializer writes CodigoMunicipio and Cep only when the matching Specified flag is
        /// true, and sets the flag when it reads the element.
        /// </summary>
        [XmlIgnore] public bool CodigoMunicipioSpecified;
        public string Uf;
        public int Cep;
        [XmlIgnore] public bool CepSpecified;
    }

    [XmlType(Namespace = Abrasf.Ns)]
    public class tcContato
    {
        public string Telefone, Email;
    }

    [XmlType(Namespace = Abrasf.Ns)]
    public class tcDadosServico
    {
        public tcValores Valores;
        public string ItemListaServico;
        public int CodigoCnae;
        [XmlIgnore] public bool CodigoCnaeSpecified;
        public string Discriminacao;
        /// <summary>
        /// Has no Specified flag, so it is always written, 0 when unset, unlike CodigoCnae.
        /// </summary>
        public int CodigoMunicipio;
    }

    [XmlType(Namespace = Abrasf.Ns)]
    public class tcValores
    {
        /// <summary>
        /// ValorServicos, ValorDeducoes, IssRetido and OutrasRetencoes have no Specified flag and
        /// are always written; every other value needs its flag set, e.g. ValorPis 12.50 with
        /// ValorPisSpecified false produces no ValorPis element.
        /// </summary>
        public decimal ValorServicos, ValorDeducoes;
        public decimal ValorPis;
        [XmlIgnore] public bool ValorPisSpecified;
        public decimal ValorCofins;
        [XmlIgnore] public bool ValorCofinsSpecified;
        public decimal ValorInss;
        [XmlIgnore] public bool ValorInssSpecified;
        public decimal ValorIr;
        [XmlIgnore] public bool ValorIrSpecified;
        public decimal ValorCsll;
        [XmlIgnore] public bool ValorCsllSpecified;
        public sbyte IssRetido;
        public decimal ValorIss;
        [XmlIgnore] public bool ValorIssSpecified;
        public decimal ValorIssRetido;
        [XmlIgnore] public bool ValorIssRetidoSpecified;
        public decimal OutrasRetencoes;
        public decimal BaseCalculo;
        [XmlIgnore] public bool BaseCalculoSpecified;
        public decimal Aliquota;
        [XmlIgnore] public bool AliquotaSpecified;
        public decimal ValorLiquidoNfse;
        [XmlIgnore] public bool ValorLiquidoNfseSpecified;
        public decimal DescontoIncondicionado;
        [XmlIgnore] public bool DescontoIncondicionadoSpecified;
    }

    [XmlRoot(Namespace = Abrasf.Ns)]
    public class ConsultarSituacaoLoteRpsEnvio
    {
        public tcIdentificacaoPrestador Prestador;
        public string Protocolo;
    }

    [XmlRoot(Namespace = Abrasf.Ns)]
    public class ConsultarNfseRpsEnvio
    {
        public tcIdentificacaoRps IdentificacaoRps;
        public tcIdentificacaoPrestador Prestador;
    }

    [XmlRoot(Namespace = Abrasf.Ns)]
    public class ConsultarNfseEnvio
    {
        public tcIdentificacaoPrestador Prestador;
        public string NumeroNfse;
        public ConsultarNfseEnvioPeriodoEmissao PeriodoEmissao;
        /// <summary>
        /// Each member left null is omitted, so a query can carry any subset of number, period and
        /// tomador.
        /// </summary>
        public tcIdentificacaoTomador Tomador;
    }

    /// <summary>
    /// AnonymousType keeps this type unnamed in the schema; it appears only as the PeriodoEmissao
    /// element.
    /// </summary>
    [XmlType(AnonymousType = true, Namespace = Abrasf.Ns)]
    public class ConsultarNfseEnvioPeriodoEmissao
    {
        /// <summary>
        /// DataType date writes only the yyyy-MM-dd part; the time of day is dropped.
        /// </summary>
        [XmlElement(DataType = "date")] public DateTime DataInicial, DataFinal;
    }

    [XmlRoot(Namespace = Abrasf.Ns)]
    public class CancelarNfseEnvio
    {
        public tcPedidoCancelamento Pedido;
    }

    [XmlType(Namespace = Abrasf.Ns)]
    public class tcPedidoCancelamento
    {
        public tcInfPedidoCancelamento InfPedidoCancelamento;
    }

    [XmlType(Namespace = Abrasf.Ns)]
    public class tcInfPedidoCancelamento
    {
        public tcIdentificacaoNfse IdentificacaoNfse;
        public string CodigoCancelamento;
    }

    [XmlType(Namespace = Abrasf.Ns)]
    public class tcIdentificacaoNfse
    {
        public string Numero, Cnpj, InscricaoMunicipal;
        /// <summary>
        /// An int with no Specified flag, so it is always written, 0 when unset.
        /// </summary>
        public int CodigoMunicipio;
    }
}
