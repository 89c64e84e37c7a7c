/*
 * Declares the classes that System.Xml.Serialization maps to XML: an Integrador request naming an
 * Identificador and a Componente whose Metodo carries constructor and call Parametros, a CFe sale
 * document down to item taxes and payment, and two reply shapes for payment and fiscal answers.
 * Types nest through their properties, so a serializer built for a root type walks the whole tree
 * from there. Every leaf value is a string, so number and code formatting is set by whoever fills
 * them. Three root classes share the element name Integrador, so which shape a document is read
 * into depends on the type the caller chooses.
 */
namespace QuariMex.BO.SAT
{
    using System.Xml;
    using System.Xml.Serialization;
    using System.Collections.Generic;

    #region Modelo Configuração

        /// <summary>
        /// Root of the request; its XmlRoot name applies only when this type is the top object
        /// given to XmlSerializer.
        /// </summary>
        [XmlRoot("Integrador")]
        public class Integrador
        {
            [XmlElement("Identificador")]
            public Identificador Identificador { get; set; }
            [XmlElement("Componente")]
            public Componente Componente { get; set; }
        }

            /// <summary>
            /// As a property, this element takes its name from the XmlElement on
            /// Integrador.Componente; the XmlRoot here matters only if Componente is serialized on
            /// its own, and the same holds for every nested type below.
            /// </summary>
            [XmlRoot("Componente")]
            public class Componente
            {
                /// <summary>
                /// Nome is written as an attribute of &lt;Componente&gt;, not as a child element.
                /// </summary>
                [XmlAttribute("Nome")]
                public string Nome { get; set; }
                [XmlElement("Metodo")]
                public Metodo Metodo { get; set; }
            }

                [XmlRoot("Metodo")]
                public class Metodo
                {
                    [XmlAttribute("Nome")]
                    public string Nome { get; set; }
                    /// <summary>
                    /// Construtor and Metodo both hold a Parametros, so constructor arguments and
                    /// call arguments share one name and value form.
                    /// </summary>
                    [XmlElement("Construtor")]
                    public Construtor Construtor { get; set; }
                    [XmlElement("Parametros")]
                    public Parametros Parametros { get; set; }
                }

                    /// <summary>
                    /// As a property the element is &lt;Parametros&gt;, named by the XmlElement on
                    /// Metodo or Construtor; the XmlRoot name Parametro applies only when this type
                    /// is the document root.
                    /// </summary>
                    [XmlRoot("Parametro")]
                    public class Parametros
                    {
                        /// <summary>
                        /// Starting with an empty list means a Parametros built in code, or read
                        /// with no Parametro children, has an empty Parametro rather than null, and
                        /// callers can Add without a check.
                        /// </summary>
                        public Parametros()
                        {
                            Parametro = new List<Parametro>();
                        }
                        /// <summary>
                        /// XmlElement on a list writes each item as a repeated &lt;Parametro&gt;
                        /// directly inside &lt;Parametros&gt;, with no extra wrapper element.
                        /// </summary>
                        [XmlElement("Parametro")]
                        public List<Parametro> Parametro { get; set; }
                    }

                        [XmlRoot("Parametro")]
                        public class Parametro
                        {
                            /// <summary>
                            /// Nome and Valor are child elements here, unlike Componente and
                            /// Metodo, whose Nome is an attribute.
                            /// </summary>
                            [XmlElement("Nome")]
                            public string Nome { get; set; }
                            [XmlElement("Valor")]
                            public string Valor { get; set; }
                        }

                [XmlRoot("Construtor")]
                public class Construtor
                {
                    [XmlElement("Parametros")]
                    public Parametros Parametros { get; set; }
                }

            /// <summary>
            /// Holds a single Valor element; the same type is reused by the request and by both
            /// reply envelopes.
            /// </summary>
            [XmlRoot("Identificador")]
            public class Identificador
            {
                [XmlElement("Valor")]
                public string Valor { get; set; }
            }
    #endregion

    #region Objetos Padrões
        /// <summary>
        /// Carries no XML attributes, so XmlSerializer would use the property names as element
        /// names.
        /// </summary>
        public class Empresa
        {
            public string Estabelecimento { get; set; }
            public string Cnpj { get; set; }
        }
    #endregion

    #region CFe Venda

        [XmlRoot("CFe")]
        public class CFe
        {
            /// <summary>
            /// Root of the sale document; all of its content sits under the single infCFe element.
            /// </summary>
            [XmlElement("infCFe")]
            public infCFe infCFe { get; set; }
        }

            [XmlRoot("infCFe")]
            public class infCFe
            {
                [XmlElement("ide")]
                public Ide ide { get; set; }
                [XmlElement("emit")]
                public Emit emit { get; set; }
                /// <summary>
                /// Each Det becomes a repeated &lt;det&gt; directly under &lt;infCFe&gt;; a null
                /// list writes no det elements.
                /// </summary>
                [XmlElement("det")]
                public List<Det> det { get; set; }
                [XmlElement("total")]
                public Total total { get; set; }
                [XmlElement("pgto")]
                public Pgto pgto { get; set; }
            }

                [XmlRoot("ide")]
                public class Ide
                {
                    [XmlElement("CNPJ")]
                    public string CNPJ { get; set; }
                    [XmlElement("signAC")]
                    public string signAC { get; set; }
                    [XmlElement("numeroCaixa")]
                    public string numeroCaixa { get; set; }
                }

                [XmlRoot("emit")]
                public class Emit
                {
                    [XmlElement("CNPJ")]
                    public string CNPJ { get; set; }
                    [XmlElement("IE")]
                    public string IE { get; set; }
                    [XmlElement("cRegTribISSQN")]
                    public string cRegTribISSQN { get; set; }
                    [XmlElement("indRatISSQN")]
                    public string indRatISSQN { get; set; }
                }

                /// <summary>
                /// Named emit in lower case and distinct from Emit, which C# tells apart by case;
                /// its XmlRoot name is dest and it holds only xNome.
                /// </summary>
                [XmlRoot("dest")]
                public class emit
                {
                    [XmlElement("xNome")]
                    public string xNome { get; set; }
                }

                public class Det
                {
                    /// <summary>
                    /// nItem is written as an attribute of &lt;det&gt;, while prod and imposto are
                    /// child elements.
                    /// </summary>
                    [XmlAttribute("nItem")]
                    public string nItem { get; set; }

                    [XmlElement("prod")]
                    public Prod prod { get; set; }
                    [XmlElement("imposto")]
                    public Imposto imposto { get; set; }
                }

                    [XmlRoot("prod")]
                    public class Prod
                    {
                        [XmlElement("cProd")]
                        public string cProd { get; set; }
                        [XmlElement("xProd")]
                        public string xProd { get; set; }
                        [XmlElement("NCM")]
                        public string NCM { get; set; }
                        [XmlElement("CFOP")]
                        public string CFOP { get; set; }
                        [XmlElement("uCom")]
                        public string uCom { get; set; }
                        /// <summary>
                        /// Quantity and unit price are strings, so their decimal separator and
                        /// number of places are exactly what the caller puts in.
                        /// </summary>
                        [XmlElement("qCom")]
                        public string qCom { get; set; }
                        [XmlElement("vUnCom")]
                        public string vUnCom { get; set; }
                        [XmlElement("indRegra")]
                        public string indRegra { get; set; }
                    }

                    [XmlRoot("imposto")]
                    public class Imposto
                    {
                        [XmlElement("vItem12741")]
                        public string vItem12741 { get; set; }

                        /// <summary>
                        /// ICMS, PIS and COFINS each wrap one nested group element, so every tax is
                        /// written two levels deep inside &lt;imposto&gt;.
                        /// </summary>
                        [XmlElement("ICMS")]
                        public ICMS ICMS { get; set; }
                        [XmlElement("PIS")]
                        public PIS PIS { get; set; }
                        [XmlElement("COFINS")]
                        public COFINS COFINS { get; set; }

                    }
                        [XmlRoot("ICMS")]
                        public class ICMS
                        {
                            /// <summary>
                            /// Only the ICMSSN102 group is modeled, so this tree can express just
                            /// that one ICMS case.
                            /// </summary>
                            [XmlElement("ICMSSN102")]
                            public ICMSSN102 ICMSSN102 { get; set; }
                        }

                            [XmlRoot("ICMSSN102")]
                            public class ICMSSN102
                            {
                                [XmlElement("Orig")]
                                public string Orig { get; set; }
                                [XmlElement("CSOSN")]
                                public string CSOSN { get; set; }
                            }

                        [XmlRoot("PIS")]
                        public class PIS
                        {
                            [XmlElement("PISSN")]
                            public PISSN PISSN { get; set; }
                        }

                            [XmlRoot("PISSN")]
                            public class PISSN
                            {
                                [XmlElement("CST")]
                                public string CST { get; set; }
                            }

                        [XmlRoot("COFINS")]
                        public class COFINS
                        {
                            [XmlElement("COFINSSN")]
                            public COFINSSN COFINSSN { get; set; }
                        }

                            [XmlRoot("COFINSSN")]
                            public class COFINSSN
                            {
                                [XmlElement("CST")]
                                public string CST { get; set; }
                            }

                /// <summary>
                /// The XmlRoot says Total, but the element written under infCFe is &lt;total&gt;,
                /// taken from the property's XmlElement.
                /// </summary>
                [XmlRoot("Total")]
                public class Total
                {
                    [XmlElement("vCFeLei12741")]
                    public string vCFeLei12741 { get; set; }
                }

                /// <summary>
                /// The same holds here: under infCFe the element is &lt;pgto&gt;, and it holds a
                /// single MP rather than a list.
                /// </summary>
                [XmlRoot("Pgto")]
                public class Pgto
                {
                    [XmlElement("MP")]
                    public MP MP { get; set; }
                }

                    [XmlRoot("MP")]
                    public class MP
                    {
                        [XmlElement("cMP")]
                        public string cMP { get; set; }
                        [XmlElement("vMP")]
                        public string vMP { get; set; }
                        [XmlElement("cAdmC")]
                        public string cAdmC { get; set; }
                    }

    #endregion

    #region IntegradoRepostaPagamento
	
		/// <summary>
		/// Shares the root name Integrador with the request class; reading a reply into this type
		/// maps Identificador, IntegradorResposta and Resposta, and XmlSerializer skips elements
		/// that have no matching property.
		/// </summary>
		[XmlRoot("Integrador")]
		public class Integrador_Reposta_Pagamento
		{
            [XmlElement("Identificador")]
            public Identificador Identificador { get; set; }
            [XmlElement("IntegradorResposta")]
            public IntegradorResposta IntegradorResposta { get; set; }
            [XmlElement("Resposta")]
            public Resposta Resposta { get; set; }
        }

            /// <summary>
            /// Codigo and Valor are both kept as text, so any numeric check on Codigo is the
            /// caller's.
            /// </summary>
            [XmlRoot("IntegradorResposta")]
            public class IntegradorResposta
            {
                [XmlElement("Codigo")]
                public string Codigo { get; set; }
                [XmlElement("Valor")]
                public string Valor { get; set; }
            }

            /// <summary>
            /// Every payment reply field, including StatusPagamento, is kept as text.
            /// </summary>
            [XmlRoot("Resposta")]
            public class Resposta
            {
                [XmlElement("IdPagamento")]
                public string IdPagamento { get; set; }
                [XmlElement("Mensagem")]
                public string Mensagem { get; set; }
                [XmlElement("StatusPagamento")]
                public string StatusPagamento { get; set; }
            }
		
    #endregion


    #region IntegradoRepostaFiscal

    /// <summary>
    /// Same envelope as the payment reply, but its Resposta maps to RespostaRetorno, which holds a
    /// single retorno string.
    /// </summary>
    [XmlRoot("Integrador")]
    public class Integrador_Retorno_Reposta_Fiscal
    {
        [XmlElement("Identificador")]
        public Identificador Identificador { get; set; }
        [XmlElement("IntegradorResposta")]
        public IntegradorResposta IntegradorResposta { get; set; }
        [XmlElement("Resposta")]
        public RespostaRetorno Resposta { get; set; }
    }

        /// <summary>
        /// The whole fiscal answer in retorno is one string; any structure inside it is left to the
        /// caller to parse.
        /// </summary>
        [XmlRoot("Resposta")]
        public class RespostaRetorno
        {
            [XmlElement("retorno")]
            public string retorno { get; set; }
        }
		
    #endregion



}
