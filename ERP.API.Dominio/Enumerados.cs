/*
 * Defines fixed sets of coded values as enums nested in one holder class. They cover fiscal
 * documents and taxes, cash register and payments, finance, stock, products, sales and system
 * settings, and most are backed by short. Members carry explicit numbers, so reordering
 * declarations never changes a value. Several sets describe the same idea with different
 * numbering. Where a member has a System.ComponentModel Description attribute, it holds Portuguese
 * display text that is read through reflection. Members without one expose only their identifier.
 */
using System.ComponentModel;

namespace ERP.API.Dominio
{
    /// <summary>
    /// Holds no fields and no behaviour of its own. The nested enums are reached through the class
    /// name, as in Enumerados.AmbienteNFe.Homologacao, so no instance is ever needed.
    /// </summary>
    public class Enumerados
    {

        /// <summary>
        /// Empty constructor: an instance made through it carries no state.
        /// </summary>
        public Enumerados ()
        {
        }

        #region Enumerados por dominio/entidade

        #region Ajuste de tributos

        /// <summary>
        /// There is no zero member, so default(TipoContribuicaoApurada), or an unassigned field of
        /// this type, holds 0, which matches no name, and Enum.IsDefined returns false for it. The
        /// same holds for every enum here whose lowest value is 1.
        /// </summary>
        public enum TipoContribuicaoApurada : short
        {
            /// <summary>
            /// The Description text is metadata only. Reading it takes reflection on the field, for
            /// example typeof(T).GetField(name).GetCustomAttribute&lt;DescriptionAttribute&gt;(),
            /// and ToString() still returns the identifier, here ApuracaoAliquotaBasica.
            /// </summary>
            [Description("Apuração da contribuição a alíquotas básicas")]
            ApuracaoAliquotaBasica = 1,
            [Description("Apuração da contribuição a alíquotas específicas (dif. e/ou por un. medida)")]
            ApuracaoAliquotaEspecifica = 2
        }

        #endregion

        #region Agrupamento impressão de CME

        /// <summary>
        /// NaoAgrupar is 0, so a default or unassigned value means no grouping. Neither member has
        /// a Description, so the attribute lookup returns null for both.
        /// </summary>
        public enum TipoAgrupamentoItensImpressaoCme : short
        {
            NaoAgrupar = 0,
            AgruparSinonimos = 1
        }

        #endregion

        #region CME

        /// <summary>
        /// Inbound kinds are odd and outbound kinds even. Values 3 and 4 are the transfer forms of
        /// 1 and 2, so value % 2 == 1 tells an entry from an exit for all four members.
        /// </summary>
        public enum OperacaoCme : short
        {
            [Description("Entrada")]
            Entrada = 1,
            [Description("Saída")]
            Saida = 2,
            [Description("Entrada Transferência")]
            EntradaTransferencia = 3,
            [Description("Saída Transferência")]
            SaidaTransferencia = 4
        }

        /// <summary>
        /// Uses the same order and numbers as TipoPrecoProduto: 1 acquisition, 2 cost, 3 retail
        /// sale, 4 wholesale. A numeric cast between the two keeps the meaning, for example Custo
        /// (2) becomes PrecoCusto (2).
        /// </summary>
        public enum TipoValoracaoCme : short
        {
            [Description("Aquisição")]
            Aquisicao = 1,
            [Description("Custo")]
            Custo = 2,
            [Description("Venda")]
            Venda = 3,
            [Description("Venda Atacado")]
            VendaAtacado = 4
        }

        #endregion

        #region Aplicativo

        /// <summary>
        /// Values run from 1 to 18 without gaps, so a short v is a defined member exactly when 1
        /// &lt;= v &lt;= 18. VendaFlex is 18 here but 6 in OrigemPedidoVenda, so the shared name
        /// does not mean a shared number.
        /// </summary>
        public enum Aplicativo : short
        {
            [Description("Administrativo")]
            Administrativo = 1,
            [Description("Frente de caixa")]
            FrenteCaixa = 2,
            [Description("Módulo SPED Fiscal")]
            ModuloSpedFiscal = 3,
            [Description("Administrativo Light")]
            AdministrativoLight = 4,
            [Description("Food")]
            Food = 5,
            [Description("Beauty")]
            Beauty = 6,
            [Description("E-commerce")]
            Ecommerce = 7,
            [Description("Logística")]
            Logistica = 8,
            [Description("Multiloja")]
            Multiloja = 9,
            [Description("Nota de Serviço Eletrônica")]
            NFSe = 10,
            [Description("Força de Vendas")]
            ForcaVendas = 11,
            [Description("AnyMarket Marketplace")]
            AnyMarket = 12,
            [Description("PIX Shipay")]
            Pix_Shipay = 13,
            [Description("ModerShop")]
            ModerShop = 14,
            [Description("Plataforma Contador - SAC Fiscal")]
            SacFiscal = 15,
            [Description("Classificação Fiscal - SAC Fiscal")]
            ClassificacaoFiscalSacFiscal = 16,
            [Description("Marketing")]
            Marketing = 17,
            [Description("Venda Flex")]
            VendaFlex = 18
        }

        #endregion

        #region AmbienteNFe

        /// <summary>
        /// 1 selects production and 2 homologation. Zero is undefined, so an unassigned value
        /// matches neither environment and should not be read as one.
        /// </summary>
        public enum AmbienteNFe : short
        {
            [Description("Produção")]
            Producao = 1,
            [Description("Homologação")]
            Homologacao = 2
        }

        #endregion

        #region Balança

        public enum TipoInformacaoEtiquetaBalanca : short
        {
            [Description("Peso")]
            Peso = 1,
            [Description("Preço total")]
            PrecoTotal = 2
        }

        #endregion

        #region Boletos

        /// <summary>
        /// Numbered 1 to 7 without gaps. Remessa_Gerada, Baixa_Parcial and Solicitacao_Baixa keep
        /// their underscores in ToString(), so user-facing text is better taken from the
        /// Description.
        /// </summary>
        public enum SituacaoBoleto : short
        {
            [Description("Gerado")]
            Gerado = 1,
            [Description("Remessa Gerada")]
            Remessa_Gerada = 2,
            [Description("Registrado")]
            Registrado = 3,
            [Description("Rejeitado")]
            Rejeitado = 4,
            [Description("Baixa realizada")]
            Baixa = 5,
            [Description("Baixa parcial")]
            Baixa_Parcial = 6,
            [Description("Solicitação de baixa")]
            Solicitacao_Baixa = 7
        }

        #endregion

        #region CaixaModalidade

        /// <summary>
        /// Aberto is 0, so a default or unassigned value reads as an open register. Fechado has to
        /// be set explicitly.
        /// </summary>
        public enum SituacaoCaixa : short
        {
            Aberto = 0,
            Fechado = 1
        }

        #endregion

        #region CategoriaFinanceira

        /// <summary>
        /// Todas uses -1, which the signed short type allows. It is a filter meaning both
        /// receivable and payable, not a third kind of invoice. Enum.GetValues sorts by unsigned
        /// magnitude, so -1 (0xFFFF) comes after 1 and 2, and the list reads Receber, Pagar, Todas.
        /// </summary>
        public enum ExibirFaturas : short
        {
            [Description("Todas")]
            Todas = -1,
            [Description("Somente a Receber")]
            Receber = 1,
            [Description("Somente a Pagar")]
            Pagar = 2
        }

        #endregion

        #region CentroCusto

        /// <summary>
        /// Follows the same -1/1/2 pattern as ExibirFaturas. A filter built on it has to let -1
        /// match both 1 and 2, because an equality test against -1 would match neither.
        /// </summary>
        public enum FiltroTipoComercial : short
        {
            [Description("Todas")]
            Todas = -1,
            [Description("Vendas")]
            Vendas = 1,
            [Description("Compras")]
            Compras = 2
        }

        #endregion

        #region CodigoRegimeTributario

        /// <summary>
        /// The leading number in each Description equals the member value, so the shown code and
        /// the value agree. SimplesNacional = 1 displays as "1 - Simples Nacional".
        /// </summary>
        public enum CodigoRegimeTributario : short
        {
            [Description("1 - Simples Nacional")]
            SimplesNacional = 1,
            [Description("2 - Simples Nacional - excesso de sublimite de receita bruta")]
            SimplesNacionalSublimite = 2,
            [Description("3 - Regime Normal")]
            RegimeNormal = 3
        }

        #endregion

        #region CodigoEstado

        /// <summary>
        /// The numbering is not contiguous: it jumps from 17 to 21, 29 to 31, 33 to 35 and 43 to
        /// 50, then from 53 to 91 and 99. A cast of an in-between short such as 18 gives a value
        /// that matches no member, so check it with Enum.IsDefined. Each Description ends with the
        /// member's own two-letter name.
        /// </summary>
        public enum Tipo_Cod_Estados_IBGE : short
        {
            [Description("Rondônia - RO")]
            RO = 11,
            [Description("Acre - AC")]
            AC = 12,
            [Description("Amazonas - AM")]
            AM = 13,
            [Description("Roraima - RR")]
            RR = 14,
            [Description("Pará - PA")]
            PA = 15,
            [Description("Amapá - AP")]
            AP = 16,
            [Description("Tocantins - TO")]
            TO = 17,
            [Description("Maranhão - MA")]
            MA = 21,
            [Description("Piauí - PI")]
            PI = 22,
            [Description("Ceará - CE")]
            CE = 23,
            [Description("Rio Grande do Norte - RN")]
            RN = 24,
            [Description("Paraíba - PB")]
            PB = 25,
            [Description("Pernambuco - PE")]
            PE = 26,
            [Description("Alagoas - AL")]
            AL = 27,
            [Description("Sergipe - SE")]
            SE = 28,
            [Description("Bahia - BA")]
            BA = 29,
            [Description("Minas Gerais - MG")]
            MG = 31,
            [Description("Espírito Santo - ES")]
            ES = 32,
            [Description("Rio de Janeiro - RJ")]
            RJ = 33,
            [Description("São Paulo - SP")]
            SP = 35,
            [Description("Paraná - PR")]
            PR = 41,
            [Description("Santa Catarina - SC")]
            SC = 42,
            [Description("Rio Grande do Sul - RS")]
            RS = 43,
            [Description("Mato Grosso do Sul - MS")]
            MS = 50,
            [Description("Mato Grosso - MT")]
            MT = 51,
            [Description("Goiás - GO")]
            GO = 52,
            [Description("Distrito Federal - DF")]
            DF = 53,
            /// <summary>
            /// AN and EX are not states according to their descriptions. Code that walks the
            /// members to list states has to leave out 91 and 99.
            /// </summary>
            [Description("Ambiente Nascional - AN")]
            AN = 91,
            [Description("Exterior - EX")]
            EX = 99
        }

        #endregion

        #region ComandaConsumo

        /// <summary>
        /// Only 4 to 6 carry a Description, and the attribute lookup returns null for 1 to 3.
        /// Values 4, 5 and 6 split the invoiced state by what was billed: services, products, or
        /// both.
        /// </summary>
        public enum SituacaoComanda : short
        {
            Aberta = 1,
            Finalizada = 2,
            Cancelada = 3,
            [Description("Serviços Faturados")]
            Servicos_Faturados = 4,
            [Description("Produtos Faturados")]
            Produtos_Faturados = 5,
            [Description("Produtos e Serviços Faturados")]
            Produtos_Servicos_Faturados = 6
        }

        #endregion

        #region CriterioEscrituracaoApuracao

        /// <summary>
        /// The values are 1, 2 and 9, and 3 to 8 are undefined. The detailed competence option is
        /// therefore not the number after the consolidated one, and a cast of 3 matches nothing.
        /// </summary>
        public enum CriterioEscrituracaoApuracao : short
        {
            [Description("Regime de caixa - Escrituração consolidada")]
            RegimeCaixa = 1,
            [Description("Regime de competência - Escrituração consolidada")]
            RegimeCompetenciaConsolidada = 2,
            [Description("Regime de competência - Escrituração detalhada")]
            RegimeCompetenciaDetalhada = 9
        }

        #endregion

        #region CTe

        /// <summary>
        /// Normal is 0, so a default or unassigned value equals Normal, while the three special
        /// CT-e kinds take 1 to 3.
        /// </summary>
        public enum TipoConhecimentoTransporte : short
        {
            [Description("Normal")]
            Normal = 0,
            [Description("Complemento de valores")]
            ComplementoValores = 1,
            [Description("Anulação de valores")]
            AnulacaoValores = 2,
            [Description("Substituto")]
            Substituto = 3
        }

        #endregion

        #region CustoProducao

        /// <summary>
        /// Retail is 1 and wholesale 2 here, but TipoPrecoProduto and TipoValoracaoCme use 3 and 4
        /// for the same prices. Convert between them by name, not by casting the number.
        /// </summary>
        public enum TipoPrecoVenda : short
        {
            [Description("Preço Venda Varejo")]
            PrecoVendaVarejo = 1,
            [Description("Preço Venda Atacado")]
            PrecoVendaAtacado = 2,
        }

        #endregion

        #region DadosEmpresaAdministrativo

        /// <summary>
        /// The trailing number in each Description (103, 101, 102) is neither the member value (1,
        /// 2, 3) nor in the same order. ME = 1 shows 103, while EppIcmsSobFat = 2 shows 101, so
        /// that number can only be taken from the description text.
        /// </summary>
        public enum EnquadramentoSimplesNacional : short
        {
            [Description("Microempresa - 103")]
            ME = 1,
            [Description("Empresa Pequeno Porte - ICMS sob faturamento - 101")]
            EppIcmsSobFat = 2,
            [Description("Empresa Pequeno Porte - ICMS fixo - 102")]
            EppIcmsFixo = 3
        }

        #endregion

        #region DebitoCredito

        /// <summary>
        /// Names four dates a financial document carries. SituacaoDocumento combines a status with
        /// the due, issue and settlement dates (1, 2 and 4 here) into its own numbering.
        /// </summary>
        public enum TipoDataDocumentoFinanceiro : short
        {
            [Description("Vencimento")]
            Vencimento = 1,
            [Description("Emissão")]
            Emissao = 2,
            [Description("Cadastro")]
            Cadastro = 3,
            [Description("Quitação")]
            Quitacao = 4
        }

        /// <summary>
        /// Three states: 1 open, 2 settled, 3 reversed. SituacaoDocumento numbers its
        /// status-and-date combinations differently, so its values cannot be cast to this enum.
        /// </summary>
        public enum SituacaoDocFinanceiro : short
        {
            Aberto = 1,
            Quitado = 2,
            Estornado = 3
        }
            
        #endregion

        #region Declaração de importação DI

        /// <summary>
        /// Numbered 1 to 12 without gaps. Fluvial, Lacustre, Postal, Courier and HandCarry have no
        /// Description, so the attribute lookup returns null for them and only their identifiers
        /// are available.
        /// </summary>
        public enum TipoViaTransporteDI : short
        {
            [Description("Marítima")]
            Maritima = 1,
            Fluvial = 2,
            Lacustre = 3,
            [Description("Aérea")]
            Aerea = 4,
            Postal = 5,
            [Description("Ferroviária")]
            Ferroviaria = 6,
            [Description("Rodoviária")]
            Rodoviaria = 7,
            [Description("Conduto / Rede Transmissão")]
            Conduto = 8,
            [Description("Meios Próprios")]
            MeiosProprios = 9,
            [Description("Entrada / Saída ficta")]
            EntradaSaidaFicta = 10,
            Courier = 11,
            HandCarry = 12
        }

        /// <summary>
        /// Three ways an import is carried out, 1 to 3. Zero is undefined, like every other enum
        /// here that starts at 1.
        /// </summary>
        public enum TipoIntermedioDI : short
        {
            [Description("Importação por conta própria")]
            ImportacaoPorContaPropria = 1,
            [Description("Importação por conta e ordem")]
            ImportacaoPorContaEOrdem = 2,
            [Description("Importação por encomenda")]
            ImportacaoPorEncomenda = 3
        }

        #endregion

        #region DescontoOrdemServico

        /// <summary>
        /// Has the same names and numbers as TipoDescontoSubTotal: 1 final price, 2 percentage, 3
        /// discount amount. A numeric cast between the two keeps the meaning.
        /// </summary>
        public enum TipoDesconto : short
        {
            [Description("Preco final")]
            PrecoFinal = 1,
            [Description("Percentual")]
            Percentual = 2,
            [Description("Valor de desconto")]
            ValorDesconto = 3
        }

        #endregion

        #region DescontoPedVenda

        /// <summary>
        /// Mirrors TipoDesconto value for value, so a cast maps PrecoFinal to PrecoFinal,
        /// Percentual to Percentual and ValorDesconto to ValorDesconto.
        /// </summary>
        public enum TipoDescontoSubTotal : short
        {
            [Description("Pe")]
            PrecoFinal = 1,
            [Description("Percentual")]
            Percentual = 2,
            [Description("Valor de desconto")]
            ValorDesconto = 3
        }

        #endregion

        #region Documento EFD

        /// <summary>
        /// Here NotaFiscal is 3, while ModeloDocumentoFiscal.NotaFiscal is 1, so a value of one
        /// type cannot be cast into the other and keep its meaning.
        /// </summary>
        public enum TipoDocumento : short
        {
            CupomFiscal = 1,
            ComprovanteNaoFiscal = 2,
            NotaFiscal = 3
        }

        #endregion

        #region Documento Estoque

        /// <summary>
        /// Adds TransferenciaInterna = 3 to the entry/exit pair. OperacaoDocumentoEstoque shares 1
        /// and 2 but has no 3, so casting a transfer to it gives an undefined value.
        /// </summary>
        public enum TipoDocumentoEstoque : short
        {
            Entrada = 1,
            Saida = 2,
            TransferenciaInterna = 3
        }

        public enum OperacaoDocumentoEstoque : short
        {
            Entrada = 1,
            Saida = 2
        }

        /// <summary>
        /// EmCadastramento is 0, so a new or unassigned document defaults to the in-registration
        /// state. Processed is 1 and reversed is 2.
        /// </summary>
        public enum SituacaoDocumentoEstoque : short
        {
            [Description("Em cadastramento")]
            EmCadastramento = 0,
            [Description("Processado")]
            Processado = 1,
            [Description("Estornado")]
            Estornado = 2
        }

        #endregion

        #region DuplicataNotaFiscal

        /// <summary>
        /// Distinguishes a complementary-information message for the whole note (1) from one for a
        /// product (2). Neither member has a Description.
        /// </summary>
        public enum TipoMensagemInfoComplementarNota : short
        {
            Nota = 1,
            Produto = 2
        }

        #endregion

        #region Entidade

        /// <summary>
        /// 1 is a natural person and 2 a legal entity. Zero is undefined, so an unassigned value is
        /// neither.
        /// </summary>
        public enum TipoPessoa : short
        {
            PessoaFisica = 1, 
            PessoaJuridica = 2
        }

        public enum Sexo : short
        {
            Masculino = 1,
            Feminino = 2
        }

        /// <summary>
        /// This is the only enum declared with int as its underlying type; TipoDeValidacao gets int
        /// by default. Enum.GetUnderlyingType returns int here, which matters to code that converts
        /// through the underlying type. The values 1, 2 and 9 equal the digit at the start of each
        /// Description, and 3 to 8 are undefined.
        /// </summary>
        public enum Indicador_IE : int
        {
            [Description("1 - Contribuinte ICMS (informar a IE do destinatário)")]
            Contribuinte_ICMS = 1,
            [Description("2 - Contribuinte isento de Inscrição no cadastro de Contribuintes do ICMS")]
            Isento = 2,
            [Description("9 - Não Contribuinte, que pode ou não possuir Inscrição")]
            Nao_Contribuinte = 9
        }

        #endregion

        #region Fidelidade

        /// <summary>
        /// Three movements of loyalty points: 1 earned on a purchase, 2 spent on a redemption, 3
        /// reversal of a purchase.
        /// </summary>
        public enum TipoUsoFidelidade : short
        {
            [Description("Compra de mercadorias")]
            CompraCliente = 1,
            [Description("Resgate de pontos")]
            UsoPontosCliente = 2,
            [Description("Estorno de comrpa")]
            Estorno = 3
        }

        #endregion

        #region Finalizador

        /// <summary>
        /// Tender types run from 0 to 11, and 96 to 99 hold the cheque query, cash overage, cash
        /// shortage and adjustment, so value &gt;= 96 separates those four from the rest.
        /// Indefinido = 0 is the default. Card numbering differs from MeioPagamento: credit is 4
        /// here and 3 there.
        /// </summary>
        public enum Finalizador : short
        {
            [Description("Indefinido")]
            Indefinido = 0,
            [Description("Dinheiro")]
            Dinheiro = 1,
            [Description("Cheque")]
            Cheque = 2,
            [Description("Devolução")]
            Devolucao = 3,
            [Description("Cartão de crédito")]
            CartaoCredito = 4,
            [Description("Cartão de débito")]
            CartaoDebito = 5,
            [Description("Pendência")]
            Pendencia = 6,
            [Description("TEF")]
            TEF = 7,
            [Description("Vale crédito")]
            ValeCredito = 8,
            [Description("Ticket")]
            Ticket = 9,
            [Description("Pacote")]
            Pacote = 10,
            [Description("Transferência bancária")]
            TransferenciaBancaria = 11,
            [Description("Consulta cheque")]
            ConsultaCheque = 96,
            [Description("Sobra de caixa")]
            SobraCaixa = 97,
            [Description("Falta de caixa")]
            FaltaCaixa = 98,
            [Description("Ajuste")]
            Ajuste = 99
        }

        #endregion

        #region FormularioContinuo

        /// <summary>
        /// Two page orientations, 1 portrait and 2 landscape, with no zero member.
        /// </summary>
        public enum FormatoImpressao : short
        {
            [Description("Retrato")]
            Retrato = 1,
            [Description("Paisagem")]
            Paisagem = 2
        }

        #endregion

        #region Imposto IPI NF

        /// <summary>
        /// Value 3 stands for both regimes at once, and it is a plain value, not a flag
        /// combination. 1 | 2 equals 3 numerically, but the enum has no [Flags], so HasFlag or bit
        /// tests are not the way to read it.
        /// </summary>
        public enum RegimeIncidenciaTributaria : short
        {
            [Description("Incidência exclusivamente no regime não-cumulativo")]
            NaoCumulativo = 1,
            [Description("Incidência exclusivamente no regime cumulativo")]
            Cumulativo = 2,
            [Description("Incidência nos regimes não-cumulativo e cumulativo")]
            NaoCumulativoECumulativo = 3
        }

        #endregion

        #region Imposto IPI NF

        /// <summary>
        /// Two credit-apportionment methods, 1 direct and 2 proportional by gross revenue.
        /// </summary>
        public enum MetodoApropriacaoCreditos : short
        {
            [Description("Método de apropriação direta")]
            ApropriacaoDireta = 1,
            [Description("Método de rateio proporcional (receita bruta)")]
            RateioProporcional = 2
        }

        #endregion

        #region Imposto ISSQN NF

        /// <summary>
        /// 1 marks production on a relevant scale and 2 on a non-relevant one. Zero is undefined.
        /// </summary>
        public enum IndicadorEscala : short
        {
            [Description("Produzido em Escala Relevante")]
            ProduzidoEscalaRelevante = 1,
            [Description("Produzido em Escala NÃO Relevante")]
            ProduzidoEscalaNaoRelevante = 2
        }

        #endregion

        #region InformacaoComplementarProduto

        /// <summary>
        /// Ordered from the shortest window to the longest (1 week, 2 month, 3 year), so a numeric
        /// comparison agrees with period length. There is no member for a day or for no limit, and
        /// 0 is undefined.
        /// </summary>
        public enum PeriodoLimiteCompra : short
        {
            [Description("Semana")]
            Semana = 1,
            [Description("Mês")]
            Mes = 2,
            [Description("Ano")]
            Ano = 3
        }

        #endregion

        #region InformacaoComplementarNf = IndicadorOperacaoPresencial

        /// <summary>
        /// The values are 0 to 4 and 9, so 5 to 8 are undefined. NaoSeAplica = 0 is the default,
        /// and 4 is the only member restricted to NFC-e according to its description.
        /// </summary>
        public enum IndicadorPresencaNF : short
        {
            [Description("Não se aplica")]
            NaoSeAplica = 0,
            [Description("Operação presencial")]
            OperacaoPresencial = 1,
            [Description("Operação não presencial, pela Internet")]
            OperacaoNaoPresencialPelaInternet = 2,
            [Description("Operação não presencial, Teleatendimento")]
            OperacaoNaoPresencialTeleatendimento = 3,
            [Description("NFC-e em operação com entrega a domicílio")]
            NfceEntregaDomicilio = 4,
            [Description("Operação não presencial, outros")]
            OperacaoNaoPresencial = 9,
        }
        #endregion

        #region LancamentoBancario

        /// <summary>
        /// Credit is 1 and debit 2. Neither has a Description, so display relies on the
        /// identifiers.
        /// </summary>
        public enum OperacaoLancamentoBancario : short
        {
            Credito = 1,
            Debito = 2
        }

        #endregion

        #region Lote Comissão

        /// <summary>
        /// Three states of a commission lot, 1 to 3. A reversed lot (3) is numbered after a paid
        /// one (2).
        /// </summary>
        public enum SituacaoLoteComissao : short
        {
            [Description("Em aberto")]
            Aberto = 1,
            [Description("Pagamento concluído")]
            PagamentoConcluido = 2,
            [Description("Estornado")]
            Estornado = 3
        }

        /// <summary>
        /// Four kinds of commission recipient, 1 to 4, each with its own Description.
        /// </summary>
        public enum TipoGrupoComissao : short
        {
            [Description("Vendedor")]
            Vendedor = 1,
            [Description("Representante")]
            Representante = 2,
            [Description("Guia")]
            Guia = 3,
            [Description("Funcionário")]
            Funcionario = 4
        }

        #endregion

        #region MeioPagamento

        /// <summary>
        /// The numbering has gaps: 6 to 9, 14, 16 to 89 and 91 to 98 are undefined, so only the
        /// twelve listed numbers are valid. CartaoCredito is 3 here, while Finalizador uses 4 and
        /// TefTipoCartao uses 0 for a credit card.
        /// </summary>
        public enum MeioPagamento : short
        {
            Dinheiro = 1,
            Cheque = 2,
            [Description("Cartão de Crédito")]
            CartaoCredito = 3,
            [Description("Cartão de Débito")]
            CartaoDebio = 4,
            [Description("Crédito Loja")]
            CreditoLoja = 5,
            [Description("Vale Alimentação")]
            ValeAlimentacao = 10,
            [Description("Vale Refeição")]
            ValeRefeicao = 11,
            [Description("Vale Presente")]
            ValePresente = 12,
            [Description("Vale Combustível")]
            ValeCombustivel = 13,
            [Description("Boleto Bancário")]
            BoletoBancario = 15,
            [Description("Sem Pagamento")]
            SemPagamento = 90,
            [Description("Outros")]
            Outros = 99
        }

        #endregion

        #region ModeloImpressora

        /// <summary>
        /// NaoDefinada = 0 is the default. Values 1 to 4 name specific printers and 9 a generic
        /// 40-column PDF layout, leaving 5 to 8 unused. Elgin_i9 and Elgin_i9Nova are separate
        /// values that differ only by the version shown in the Description.
        /// </summary>
        public enum ModeloImpressora : short
        {
            [Description("Não definida")]
            NaoDefinada = 0,
            [Description("Bematech MP-4200-TH")]
            Bematech_MP4200 = 1,
            [Description("Epson TM-T20")]
            Epson_MT_T20 = 2,
            [Description("Elgin I9")]
            Elgin_i9 = 3,
            [Description("Elgin I9 V 1.1.0.4")]
            Elgin_i9Nova = 4,
            [Description("Genérica 40 colunas (PDF)")]
            Generica40Colunas = 9
        }

        #endregion

        #region Multiloja

        /// <summary>
        /// The values are 0, 1 and 9, so 2 to 8 are undefined. NaoDefinido = 0 is the default, and
        /// only 9 marks replication as done.
        /// </summary>
        public enum SituacaoReplicacaoMultiloja : short
        {
            NaoDefinido = 0,
            ReplicacaoPendente = 1,
            ReplicacaoEfetuada = 9
        }

        #endregion

        #region NFe

        /// <summary>
        /// 1 means the company issued the note itself and 2 that a third party issued it.
        /// </summary>
        public enum IndicacaoEmissaoNotaFiscal : short
        {
            [Description("Própria")]
            Propria = 1,
            [Description("Terceiros")]
            Terceiros = 2
        }


        /// <summary>
        /// Six freight arrangements, 1 to 6. TipoFretePedidoVenda uses only 1 and 2, with its own
        /// meanings, so casting between the two picks a member by number, not by meaning.
        /// </summary>
        public enum TipoFreteNotaFiscal : short
        {
            [Description("Por conta do emitente")]
            PorContaEmitente = 1,
            [Description("Por conta do destinatário ou remetente")]
            PorContaDestinatarioRemetente = 2,
            [Description("Por conta de terceiros")]
            PorContaTerceiros = 3,
            [Description("Sem cobrança de frete")]
            SemCobrancaFrete = 4,
            [Description("Transporte próprio por conta do remetente")]
            TransporteProprioPorContaRemetente = 5,
            [Description("Transporte próprio por conta do destinatário")]
            TransporteProprioPorContaDestinatario = 6
        }

        /// <summary>
        /// 1 is cash, 2 term and 9 no payment. IndicadorFormaPagamento encodes cash and term as 0
        /// and 1, so conversion has to go by name: AVista (1) corresponds to PagamentoAvista (0).
        /// </summary>
        public enum TipoPagamentoNotaFiscal : short
        {
            [Description("À vista")]
            AVista = 1,
            [Description("À prazo")]
            APrazo = 2,
            [Description("Sem pagamento")]
            SemPagamento = 9
        }

        /// <summary>
        /// PagamentoAvista is 0, so a default or unassigned value means a cash payment.
        /// </summary>
        public enum IndicadorFormaPagamento : short
        {
            [Description("Pagamento à Vista")]
            PagamentoAvista = 0,
            [Description("Pagamento à Prazo")]
            PagamentoAprazo = 1
        }

        /// <summary>
        /// Uses its own 1 to 10 numbering with one value per document model. It does not line up
        /// with TipoDocumento, where NotaFiscal is 3.
        /// </summary>
        public enum ModeloDocumentoFiscal : short
        {
            [Description("Nota fiscal")]
            NotaFiscal = 1,
            [Description("Nota fiscal eletrônica")]
            NotaFiscalEletronica = 2,
            [Description("Conhecimento de transporte")]
            ConhecimentoTransporte = 3,
            [Description("Conhecimento de transporte eletrônico")]
            ConhecimentoTransporteEletronico = 4,
            [Description("Energia elétrica")]
            EnergiaEletrica = 5,
            [Description("Telecomunicação")]
            Telecomunicacao = 6,
            [Description("Nota fiscal de venda a consumidor")]
            NotaFiscalConsumidor = 7,
            [Description("Cupom Fiscal Eletrônico")]
            CupomFiscalEletronico = 8,
            [Description("SAT / CF-e")]
            SAT = 9,
            [Description("Nota Fiscal de Serviço Eletrônica")]
            NotaFiscalServicoEletronica = 10
        }

        /// <summary>
        /// Shares names with TipoOrigemEmissaoNfe but not all numbers. Normal through OrdemServico
        /// (1 to 5), ConsignacaoRetorno (8) and ConsignacaoVenda (9) match, but Comanda is 7 here
        /// and 6 there, and ConsignacaoSaida is 10 here and 7 there. A numeric cast of Comanda (7)
        /// lands on TipoOrigemEmissaoNfe.ConsignacaoSaida, so map by name.
        /// </summary>
        public enum TipoEmissao : short
        {
            Normal = 1,
            FaturamentoPedido = 2,
            Faturamento = 3,
            DevolucaoVenda = 4,
            OrdemServico = 5,
            DevolucaoCompra = 6,
            Comanda = 7,
            ConsignacaoRetorno = 8,
            ConsignacaoVenda = 9,
            ConsignacaoSaida = 10
        }

        /// <summary>
        /// Indefinida = 0 is the default. Values 10 to 13 are origins with no TipoEmissao
        /// counterpart: XML import, PDV operation, product split and Flex operation.
        /// </summary>
        public enum TipoOrigemEmissaoNfe : short
        {
            [Description("Indefinido")]
            Indefinida = 0,
            [Description("Emissão normal")]
            Normal = 1,
            [Description("Pedido de venda")]
            FaturamentoPedido = 2,
            [Description("Faturamento")]
            Faturamento = 3,
            [Description("Devolução de venda")]
            DevolucaoVenda = 4,
            [Description("Ordem de Serviço")]
            OrdemServico = 5,
            [Description("Comanda")]
            Comanda = 6,
            [Description("Saída de consignação")]
            ConsignacaoSaida = 7,
            [Description("Retorno de consignação")]
            ConsignacaoRetorno = 8,
            [Description("Venda de consignação")]
            ConsignacaoVenda = 9,
            [Description("Por importação de XML")]
            ArquivoXml = 10,
            [Description("Operação de PDV")]
            OperacaoPdv = 11,
            [Description("Dedobramento de produto")]
            DesdobramentoProduto = 12,
            [Description("Operação Flex")]
            OperacaoPdvFlex = 13
        }

        /// <summary>
        /// 1 is internal, 2 interstate and 3 foreign. OperacaoNop uses the same 1 to 3 for entries
        /// and adds 4 for exits, so an exit value minus 4 gives this enum's number
        /// (SaidaInterEstadual 6 - 4 = 2).
        /// </summary>
        public enum IdentificacaoOperacaoNop : short
        {
            OperacaoInterna = 1,
            OperacaoInterestadual = 2,
            OperacaoComExterior = 3
        }

        #endregion

        #region Operação documento financeiro

        /// <summary>
        /// Same two values as OperacaoDevolucaoVenda, Mais = 1 and Menos = 2, so a cast between the
        /// two keeps the meaning.
        /// </summary>
        public enum OperacaoDocFinanceiro : short
        {
            Mais = 1,
            Menos = 2
        }

        #endregion

        #region Operadora Cartão

        /// <summary>
        /// Value 3 means both PDV and note. It equals 1 | 2, but the enum has no [Flags], so a
        /// check for PDV use has to accept 1 or 3 rather than test a bit.
        /// </summary>
        public enum TipoUtilizacaoOperadoraCartao : short
        {
            [Description("Apenas no PDV")]
            Pdv = 1,
            [Description("Apenas na nota fiscal")]
            NF = 2,
            [Description("PDV e nota fiscal")]
            PdvNF = 3
        }

        #endregion


        #region OperacaoItemNop

        /// <summary>
        /// Value 4 is skipped, so values below 4 are entries and values above it are exits. Within
        /// each group, the internal, interstate and international order matches
        /// IdentificacaoOperacaoNop.
        /// </summary>
        public enum OperacaoNop : short
        {
            EntradaInterna = 1,
            EntradaInterEstadual = 2,
            EntradaInternacional = 3,
            SaidaInterna = 5,
            SaidaInterEstadual = 6,
            SaidaInternacional = 7
        }

        /// <summary>
        /// Values 0 to 6 have the same order and numbers as TipoOperacaoNotaFiscal 0 to 6, so
        /// casting into that enum keeps the meaning. Venda = 0 is the default.
        /// </summary>
        public enum TipoNop : short
        {
            [Description("Venda")]
            Venda = 0,
            [Description("Devolução")]
            Devolucao = 1,
            [Description("Transferência")]
            Transferencia = 2,
            [Description("Remessa")]
            Remessa = 3,
            [Description("Demonstração")]
            Demonstracao = 4,
            [Description("Perdas")]
            Perdas = 5,
            [Description("Consignação")]
            Consignacao = 6
        }

        /// <summary>
        /// Entry is 1 and exit 2, while OperacaoNotaFiscal uses 0 and 1 for the same pair.
        /// </summary>
        public enum TipoOperacaoNop : short
        {
            Entrada = 1,
            Saida = 2
        }
        #endregion

        #region OperacaoNotaFiscal

        /// <summary>
        /// Entrada is 0, so an unassigned value reads as an entry. Converting from TipoOperacaoNop
        /// or OperacaoDocumentoEstoque means subtracting 1: Saida 2 becomes Saida 1.
        /// </summary>
        public enum OperacaoNotaFiscal : short
        {
            Entrada = 0,
            Saida = 1
        }

        /// <summary>
        /// Extends TipoNop: 0 to 6 carry the same numbers, and transfer at 2 is named as outbound
        /// here. Values 7 to 11 add inbound kinds and 99 covers anything else, so 12 to 98 are
        /// undefined. Members with underscores keep them in ToString().
        /// </summary>
        public enum TipoOperacaoNotaFiscal : short
        {
            [Description("Venda")]
            Venda = 0,
            [Description("Devolução")]
            Devolucao = 1,
            [Description("Transferência de saída")]
            Transferencia_Saida = 2,
            [Description("Remessa")]
            Remessa = 3,
            [Description("Demonstração")]
            Demonstracao = 4,
            [Description("Perdas")]
            Perdas = 5,
            [Description("Consignação")]
            Consignacao = 6,
            [Description("Compra")]
            Compra = 7,
            [Description("Devolução de vendas")]
            Devolucao_Venda = 8,
            [Description("Retorno de consignação")]
            Retorno_consignacao = 9,
            [Description("Transferência de entrada")]
            Transferencia_Entrada = 10,
            [Description("Entrada de Remessa")]
            Remessa_Entrada = 11,
            [Description("Outros")]
            Outros = 99
        }
        #endregion

        #region OperacaoPedidoVenda

        /// <summary>
        /// A quote is 1 and a sales order 2. Zero is undefined.
        /// </summary>
        public enum OperacaoPedidoVenda : short
        {
            [Description("Orçamento")]
            Orcamento = 1,
            [Description("Pedido de venda")]
            PedidoVenda = 2
        }

        #endregion

        #region OperacaoValeCredito

        /// <summary>
        /// Abertura (1) is a kind of its own, separate from the credit entry (3), so a voucher's
        /// opening and its later credits can be told apart.
        /// </summary>
        public enum TipoLancamentoValeCredito : short
        {
            Abertura = 1,
            LancamentoDebito = 2,
            LancamentoCredito = 3
        }

        /// <summary>
        /// Five states numbered 1 to 5. Saldo_em_aberto keeps its underscores in ToString(), so the
        /// Description is the readable label.
        /// </summary>
        public enum SituacaoValeCredito : short
        {
            [Description("Em edição")]
            EmEdicao = 1,
            [Description("Liberado")]
            Liberado = 2,
            [Description("Saldo em aberto")]
            Saldo_em_aberto = 3,
            [Description("Cancelado")]
            Cancelado = 4,
            [Description("Encerrado")]
            Encerrado = 5
        }

        #endregion

        #region OrigemPedidoVenda

        /// <summary>
        /// VendaFlex is 6 here and 18 in Aplicativo, and ForcaVendas is 3 here and 11 there, so
        /// these shared names do not share numbers.
        /// </summary>
        public enum OrigemPedidoVenda : short
        {
            [Description("Interna")]
            Interna = 1,
            [Description("Loja virtual")]
            LojaVirtual = 2,
            [Description("Força de vendas")]
            ForcaVendas = 3,
            [Description("Delivery")]
            Delivery = 4,
            [Description("Faturamento")]
            Faturamento = 5,
            [Description("Venda Flex")]
            VendaFlex = 6
        }

        #endregion

        #region OrigemProduto

        /// <summary>
        /// Each value equals the digit that opens its Description (0 to 7). Nacional = 0 is the
        /// default, so an unassigned origin reads as national.
        /// </summary>
        public enum OrigemProduto : short
        {
            [Description("0 - Nacional, exceto as indicadas nos códigos 3 a 5")]
            Nacional = 0,
            [Description("1 - Estrangeira – Importação direta, exceto a indicada no código 6")]
            EstrangeiraDireta = 1,
            [Description("2 - Estrangeira – Adquirida no mercado interno, exceto a indicada no código 7")]
            EstrangeiraInterna = 2,
            [Description("3 - Nacional, mercadoria ou bem com Conteúdo de Importação superior a 40%")]
            NacionalImportacaoSuperior40PC = 3,
            [Description("4 - Nacional, cuja produção tenha sido feita em conformidade com os processos produtivos básicos de que tratam o Decreto-Lei nº 288/67, e as Leis nºs 8.248/91, 8.387/91, 10.176/01 e 11.484/07")]
            NacionalProcProdutivoBasico = 4,
            [Description("5 - Nacional, mercadoria ou bem com Conteúdo de Importação inferior ou igual a 40%")]
            NacionalImportacaoInferior40PC = 5,
            [Description("6 - Estrangeira – Importação direta, sem similar nacional, constante em lista de Resolução CAMEX")]
            EstrangeiraImpDiretaSemSimilar = 6,
            [Description("7 - Estrangeira – Adquirida no mercado interno, sem similar nacional, constante em lista de Resolução CAMEX")]
            EstrangeiraInternaSemSimilar = 7
        }

        #endregion

        #region PagamentoLancamentoBancario

        /// <summary>
        /// Values 1 to 3 are named transfer types and Outros is 99, so 4 to 98 are undefined.
        /// </summary>
        public enum TipoTransferenciaBancaria : short
        {
            [Description("PIX")]
            Pix = 1,
            [Description("TED")]
            Ted = 2,
            [Description("DOC")]
            Doc = 3,
            [Description("Outros")]
            Outros = 99
        }

        #endregion

        #region PerfilSpedPis

        /// <summary>
        /// Three profiles, 1 to 3, labelled A to C in their descriptions.
        /// </summary>
        public enum PerfilSped : short
        {
            [Description("Perfil A")]
            PerfilA = 1,
            [Description("Perfil B")]
            PerfilB = 2,
            [Description("Perfil C")]
            PerfilC = 3
        }

        #endregion

        #region Permissão

        /// <summary>
        /// No member has a Description. Aplicativo here is a member name and is unrelated to the
        /// nested Aplicativo enum. The three Funcionalidade kinds differ in the shape of value
        /// their names describe: boolean, multi-value and free.
        /// </summary>
        public enum TipoPermissao : short
        {
            Aplicativo = 1,
            FuncionalidadeBooleana = 2,
            FuncionalidadeMultivalor = 3,
            FuncionalidadeLivre = 4
        }

        #endregion


        #region PreVenda

        /// <summary>
        /// PagamentoRealizado (3) is labelled Pago in its Description, and Cancelada is 4. Zero is
        /// undefined.
        /// </summary>
        public enum SituacaoPreVenda : short
        {
            [Description("Em edição")]
            EmEdicao = 1,
            [Description("Concluída")]
            Concluida = 2,
            [Description("Pago")]
            PagamentoRealizado = 3,
            [Description("Cancelada")]
            Cancelada = 4
        }

        #endregion

        #region Produto

        /// <summary>
        /// Uses the same 0 to 2 scale as TipoVariacaoProduto (none, simple, composite), so a cast
        /// between the two keeps the meaning. NaoPossui = 0 is the default.
        /// </summary>
        public enum TipoGradeProduto : short
        {
            [Description("Não possui")]
            NaoPossui = 0,
            [Description("Grade Simples")]
            GradeSimples = 1,
            [Description("Grade Composta")]
            GradeComposta = 2
        }

        /// <summary>
        /// Matches TipoGradeProduto number for number but has no Description on any member.
        /// </summary>
        public enum TipoVariacaoProduto : short
        {
            NaoPossui = 0,
            VariacaoSimples = 1,
            VariacaoComposta = 2
        }

        /// <summary>
        /// Two numbering styles, 1 reduced and 2 normal. Zero is undefined.
        /// </summary>
        public enum TipoSequenciaProduto : short
        {
            [Description("Sequência reduzida")]
            SequenciaReduzida = 1,
            [Description("Sequência normal")]
            SequenciaNormal = 2
        }

        /// <summary>
        /// Twelve item types numbered 1 to 12 without gaps, each with a Description.
        /// </summary>
        public enum TipoItem : short
        {
            [Description("Mercadoria para revenda")]
            MercadoriaRevenda = 1,
            [Description("Matéria-prima")]
            MateriaPrima = 2,
            [Description("Embalagem")]
            Embalagem = 3,
            [Description("Produto em processo")]
            ProdutoProcesso = 4,
            [Description("Produto acabado")]
            ProdutoAcabado = 5,
            [Description("Subproduto")]
            Subproduto = 6,
            [Description("Produto intermediário")]
            ProdutoIntermediario = 7,
            [Description("Material de uso e consumo")]
            MaterialUsoConsumo = 8,
            [Description("Ativo imobilizado")]
            AtivoImobilizado = 9,
            [Description("Serviços")]
            Servicos = 10,
            [Description("Outros insumos")]
            OutrosInsumos = 11,
            [Description("Outras")]
            Outras = 12
        }

        /// <summary>
        /// Names the unit only. A length recorded with Centimetro (1) is 100 times the same length
        /// in Metro (2), so switching units without rescaling changes the size by that factor.
        /// </summary>
        public enum UnidadeDimensaoProduto : short
        {
            [Description("Centímetro")]
            Centimetro = 1,
            [Description("Metro")]
            Metro = 2
        }

        /// <summary>
        /// Names the unit only. A weight in Grama (1) is 1000 times the same weight in Quilo (2).
        /// </summary>
        public enum UnidadePesoProduto : short
        {
            [Description("Grama")]
            Grama = 1,
            [Description("Quilo")]
            Quilo = 2
        }

        #endregion

        #region Produtos precos / TabelaProdPreco

        /// <summary>
        /// PrecoVenda = 3 is the retail price according to its Description, even though its name
        /// does not say so. The numbering matches TipoValoracaoCme.
        /// </summary>
        public enum TipoPrecoProduto : short
        {
            [Description("Preço de aquisição")]
            PrecoAquisicao = 1,
            [Description("Preço de custo")]
            PrecoCusto = 2,
            [Description("Preço de venda varejo")]
            PrecoVenda = 3,
            [Description("Preço de venda atacado")]
            PrecoVendaAtacado = 4
        }

        /// <summary>
        /// Only 3 (percentage on cost) has the same meaning in TipoTabelaPrecoProduto. Here 1 and 2
        /// are discount and surcharge, while there they are final price and percentage, so 1 and 2
        /// change meaning under a cast.
        /// </summary>
        public enum TipoTabelaPreco : short
        {
            [Description("Desconto")]
            Desconto = 1,
            [Description("Acréscimo")]
            Acrescimo = 2,
            [Description("Percentual sobre custo")]
            PercentualSobreCusto = 3
        }

        /// <summary>
        /// PrecoFinal and Percentual share numbers 1 and 2 with TipoDesconto, but 3 here is a
        /// percentage on cost, not a discount amount.
        /// </summary>
        public enum TipoTabelaPrecoProduto : short
        {
            [Description("Preco final")]
            PrecoFinal = 1,
            [Description("Percentual")]
            Percentual = 2,
            [Description("Percentual sobre custo")]
            PercentualCusto = 3
        }

        #endregion


        #region PromocaoProduto

        /// <summary>
        /// Geral (1) has no Description, while the store and PDV-coupon kinds (2 and 3) do.
        /// </summary>
        public enum TipoPromocao : short
        {
            Geral = 1,
            [Description("Loja Virtual")]
            LojaVirtual = 2,
            [Description("Cupom Desconto PDV")]
            CupomDescontoPdv = 3
        }
        #endregion

        #region RecebimentoPagamento

        /// <summary>
        /// Values 0 and 8 mark operations that were not concluded, a sale and a receipt.
        /// VendaNaoConcluida = 0 is the default, so an unassigned operation reads as an unfinished
        /// sale rather than a sale.
        /// </summary>
        public enum TipoOperacao : short
        {
            [Description("Venda não concluída")]
            VendaNaoConcluida = 0,
            [Description("Venda")]
            Venda = 1,
            [Description("Recebimento")]
            Recebimento = 2,
            [Description("Lançamento de pagamento")]
            LancamentoPagamento = 3,
            [Description("Lançamento de recebimento")]
            LancamentoRecebimento = 4,
            [Description("Recebimento de suprimento")]
            RecebimentoSuprimento = 5,
            [Description("Pagamento de suprimento")]
            PagamentoSuprimento = 6,
            [Description("Sangria")]
            Sangria = 7,
            [Description("Recebimento não concluído")]
            RecebimentoNaoConcluido = 8,
            [Description("Compra de vale crédito")]
            LancamentoValeCredito = 9,
            [Description("Emissão de Pedido de Venda")]
            EmissaoPedidoVenda = 10,
            [Description("Transferência entre contas")]
            TransferenciaEntreContas = 11,
            [Description("Aprovação de Pedido de Venda")]
            AprovarPedidoVenda = 12
        }

        /// <summary>
        /// 1 while the record is being typed and 2 once it is confirmed. Zero is undefined.
        /// </summary>
        public enum SituacaoRegistro : short
        {
            [Description("Em digitação")]
            EmDigitacao = 1,
            [Description("Registro confirmado")]
            RegistroConfirmado = 2
        }

        #endregion

        #region SessaoCaixa

        /// <summary>
        /// TEF is 1 and POS is 2. Finalizador also has a TEF member, with value 7, which is a
        /// different number in a different type.
        /// </summary>
        public enum TipoIntegracaoPagamento : short
        {
            TEF = 1,
            POS = 2
        }

        #endregion

        #region SituacaoDocFinanceiro

        /// <summary>
        /// Values 1 to 5 and 6 to 10 pair the same status sets with the due date and the issue
        /// date, so adding 5 moves a due-date filter to its issue-date twin (AbertosDataVencimento
        /// 1 + 5 = AbertosDataEmissao 6). Values 11 and 12 use the settlement and reversal dates
        /// instead.
        /// </summary>
        public enum SituacaoDocumento : short
        {
            [Description("Abertos por data de vencimento")]
            AbertosDataVencimento = 1,
            [Description("Quitados por data de vencimento")]
            QuitadosDataVencimento = 2,
            [Description("Estornados por data de vencimento")]
            EstornadosDataVencimento = 3,
            [Description("Abertos ou quitados por data de vencimento")]
            AbertosQuitadosDataVencimento = 4,
            [Description("Abertos, quitados ou estornados por data de vencimento")]
            AbertosQuitadosEstornadoDataVencimento = 5,
            [Description("Abertos por data de emissão")]
            AbertosDataEmissao = 6,
            [Description("Quitados por data de emissão")]
            QuitadosDataEmissao = 7,
            [Description("Estornados por data de emissão")]
            EstornadosDataEmissao = 8,
            [Description("Abertos ou quitados por data de emissão")]
            AbertosQuitadosDataEmissao = 9,
            [Description("Abertos, quitados ou estornados por data de emissão")]
            AbertosQuitadosEstornadosDataEmissao = 10,
            [Description("Quitados por data de quitação")]
            QuitadosDataQuitacao = 11,
            [Description("Estornados por data de estorno")]
            EstornadosDataEstorno = 12
        }

        #endregion

        #region SITUAÇÃO do DOCUMENTO FISCAL (SPED)
        /// <summary>
        /// Nine situations numbered 1 to 9, with no Description. Each late-bookkeeping variant is
        /// its base value plus 1: regular 1 and 2, cancelled 3 and 4, complementary 7 and 8.
        /// </summary>
        public enum SituacaoDocumentoFiscal : short
        {
            DocumentoRegular = 1,
            EscrituracaoExtemporaneaDocumentoRegular = 2,
            DocumentoCancelado = 3,
            EscrituracaoExtemporaneaDocumentoCancelado = 4,
            NfeCteDenegado = 5,
            NfeCteNumeracaoInutilizada = 6,
            DocumentoFiscalComplementar = 7,
            EscrituracaoExtemporaneaDocumentoComplementar = 8,
            DocumentoFiscalEmitidoBaseRegimeEspecialNormaEspecifica = 9
        }
        #endregion

        #region Situações

        /// <summary>
        /// Three states of a sales return, 1 to 3. Zero is undefined.
        /// </summary>
        public enum SituacaoDevolucaoVenda : short
        {
            [Description("Em edição")]
            EmEdicao = 1,
            [Description("Concluída")]
            Concluida = 2,
            [Description("Cancelada")]
            Cancelada = 3
        }

        /// <summary>
        /// NaoIntegrado = 0 is the default. Values 1 and 2 are the two pending states, and 3 means
        /// up to date.
        /// </summary>
        public enum SituacaoLojaVirtual : short
        {
            [Description("Não integrado")]
            NaoIntegrado = 0,
            [Description("Inclusão Pendente")]
            PendenteInclusao = 1,
            [Description("Atualização Pendente")]
            PendenteAtualizacao = 2,
            [Description("Atualizado")]
            Atualizado = 3
        }

        /// <summary>
        /// Four states of a package, 1 to 4, with no Description.
        /// </summary>
        public enum SituacaoPacoteEntidade : short
        {
            Aberto = 1,
            Liberado = 2,
            Encerrado = 3,
            Cancelado = 4
        }

        /// <summary>
        /// Value 4 is skipped: Bloqueado (3) is followed by Finalizado (5), so a cast of 4 gives an
        /// undefined state.
        /// </summary>
        public enum SituacaoPedidoVenda : short
        {
            [Description("Em cadastramento")]
            EmCadastramento = 1,
            [Description("Liberado")]
            Liberado = 2,
            [Description("Bloqueado")]
            Bloqueado = 3,
            [Description("Finalizado")]
            Finalizado = 5,
            [Description("Cancelado")]
            Cancelado = 6,
            [Description("Faturado")]
            Faturado = 7
        }

        /// <summary>
        /// Four progress states of a tab item, 1 to 4, with no Description.
        /// </summary>
        public enum SituacaoItemComanda : short
        {
            Aberto = 1,
            Andamento = 2,
            Concluido = 3,
            Entregue = 4,
        }

        /// <summary>
        /// Uses the same numbers as SituacaoProdutoVariacao (1 active, 2 inactive, 3 discontinued),
        /// so a cast between the two keeps the meaning.
        /// </summary>
        public enum SituacaoProduto : short
        {
            [Description("Ativo")]
            Ativo = 1,
            [Description("Inativo")]
            Inativo = 2,
            [Description("Fora de Linha")]
            ForaLinha = 3
        }

        /// <summary>
        /// Only ForaLinha carries a Description. Ativa and Inativa rely on their identifiers.
        /// </summary>
        public enum SituacaoProdutoVariacao : short
        {
            Ativa = 1,
            Inativa = 2,
            [Description("Fora de linha")]
            ForaLinha = 3
        }

        /// <summary>
        /// Three delivery stages, 1 to 3. Zero is undefined.
        /// </summary>
        public enum SituacaoEntregaPedido : short
        {
            [Description("Em Separação")]
            EmSeparacao = 1,
            [Description("Aguardando Entrega")]
            AguardandoEntrega = 2,
            [Description("Entregue")]
            Entregue = 3
        }
        #endregion

        #region SituacaoNFe

        /// <summary>
        /// SemAutorizacaoUso = 0 is the default, so an unassigned note reads as not authorized.
        /// EmProcessamento (8) marks a lot still being processed by SEFAZ.
        /// </summary>
        public enum StatusNfe : short
        {
            [Description("Sem autorização de uso")]
            SemAutorizacaoUso = 0,
            [Description("Aguardando autorizacao de uso")]
            AguardandoAutorizacaoUso = 1,
            [Description("Autorizacao rejeitada")]
            AutorizacaoRejeitada = 2,
            [Description("Denegada")]
            Denegada = 3,
            [Description("Uso autorizado")]
            UsoAutorizado = 4,
            [Description("Cancelada")]
            Cancelada = 5,
            [Description("Em contingência")]
            EmContingencia = 6,
            [Description("Inutilizada")]
            Inutilizada = 7,
            [Description("Lote em processamento pela SEFAZ")]
            EmProcessamento = 8
        }

        #endregion
        #region SituacaoNFSe

        /// <summary>
        /// Transmitida is 2 here and 3 in StatusNFSe. The two enums track different things, and
        /// their numbers do not line up.
        /// </summary>
        public enum SituacaoTransmissaoNFSe : short
        {
            [Description("Em Edição")]
            EmEdicao = 1,
            [Description("Transmitida")]
            Transmitida = 2,
            [Description("Finalizada")]
            Finalizada = 3
        }

        /// <summary>
        /// LoteEnviado = 0 is the default. Transmitida, Cancelada and Inutilizada (3 to 5) have no
        /// Description.
        /// </summary>
        public enum StatusNFSe : short
        {
            [Description("Lote enviado")]
            LoteEnviado = 0,
            [Description("Lote rejeitado")]
            LoteRejeitado = 1,
            [Description("Aguardando retorno")]
            Aguardando = 2,
            Transmitida = 3,
            Cancelada = 4,
            Inutilizada = 5,
            [Description("Retorno atualizado")]
            RetornoAtualizado = 6,
            [Description("Não transmitida")]
            NaoTransmitida = 7,
        }

        #endregion
        #region SituacaoTributariaIcms

        /// <summary>
        /// The member value is not the CST code. The code appears only in the Description, for
        /// example ReducaoBaseCalculo = 3 shows "20" and Outros = 11 shows "90", so anything that
        /// needs the CST has to take it from the description text.
        /// </summary>
        public enum SituacaoTributariaIcms : short
        {
            [Description("00 - Tributado integralmente")]
            TributadoIntegralmente = 1,
            [Description("10 - Tributado com cobrança de ICMS por ST")]
            TributadoComCobrancaIcmsSt = 2,
            [Description("20 - Redução de base de cálculo")]
            ReducaoBaseCalculo = 3,
            [Description("30 - Isento ou não tributado com cobrança de ICMS ST")]
            IsentoNaoTributadoComCobrancaIcmsSt = 4,
            [Description("40 - Isento")]
            Isento = 5,
            [Description("41 - Não tributado")]
            NaoTributado = 6,
            [Description("50 - Suspensão")]
            Suspensao = 7,
            [Description("51 - Diferido")]
            Diferido = 8,
            [Description("60 - ICMS cobrado anteriormente por ST")]
            IcmsCobradoAnteriormentePorSt = 9,
            [Description("70 - Redução na base de cálculo e cobrança do ICMS por ST")]
            ReducaoBaseCalculoCobrancaIcmsSt = 10,
            [Description("90 - Outros")]
            Outros = 11
        }

        #endregion

        #region TEF

        /// <summary>
        /// Credito = 0 is the default and Debito is 1. This is a third card encoding, beside
        /// MeioPagamento (3 and 4) and Finalizador (4 and 5).
        /// </summary>
        public enum TefTipoCartao : short
        {
            [Description("Crédito")]
            Credito = 0,
            [Description("Débito")]
            Debito = 1
        }

        #endregion

        #region TipoComunicacaoImpressora

        /// <summary>
        /// 1 means mapped printing and 2 direct communication. Zero is undefined.
        /// </summary>
        public enum TipoComunicacaoImpressora : short
        {
            [Description("Mapeada")]
            Mapeada = 1,
            [Description("Comunicação direta")]
            ComunicacaoDireta = 2
        }

        #endregion

        #region TipoFretePedidoVenda

        /// <summary>
        /// CIF is 1 and FOB is 2, with the payer of freight named in each Description.
        /// </summary>
        public enum TipoFretePedidoVenda : short
        {
            [Description("CIF - Por conta do fornecedor")]
            CIF = 1,
            [Description("FOB - Por conta do comprador")]
            FOB = 2
        }

        #endregion

        #region VersaoLayoutNfe

        /// <summary>
        /// The value is an ordinal, not the version number: Versao4_00 is 4, not 400. The version
        /// appears only in the name and the Description. TipoVersaoLayout uses the same 1 to 4, so
        /// a cast between the two keeps the meaning.
        /// </summary>
        public enum VersaoLayoutNfe : short
        {
            [Description("Versão 1.10")]
            Versao1_10 = 1,
            [Description("Versão 2.00")]
            Versao2_00 = 2,
            [Description("Versão 3.10")]
            Vesao3_10 = 3,
            [Description("Versão 4.00")]
            Versao4_00 = 4
        }

        /// <summary>
        /// Has the same ordinals as VersaoLayoutNfe but no Description, so display relies on the
        /// identifiers.
        /// </summary>
        public enum TipoVersaoLayout : short
        {
            Versao_100 = 1,
            Versao_200 = 2,
            Versao_310 = 3,
            Versao_400 = 4
        }
        #endregion

        #region XmlRetorno

        /// <summary>
        /// Values 1 to 5 name outgoing XML kinds, while 6 and 7 name return documents, a receipt
        /// query return and a cancellation return.
        /// </summary>
        public enum TipoXml : short
        {
            Envio = 1,
            Distribuicao = 2,
            Cancelamento = 3,
            Inutilizacao = 4,
            CartaCorrecao = 5,
            ConsultaReciboRet = 6,
            CancelamentoRet = 7
        }

        #endregion

        #region Validações

        /// <summary>
        /// Declares no underlying type, so it is int. It has no zero member either, so an
        /// unassigned value matches none of the four moments.
        /// </summary>
        public enum TipoDeValidacao
        {
            AoIncluir = 1,
            AoAtualizar = 2,
            AoExcluir = 3,
            AoExecutar = 4
        }

        #endregion

        #endregion

        #region Compartilhado em mais de uma entidade

        /// <summary>
        /// Mais = 1 and Menos = 2, the same as OperacaoDocFinanceiro.
        /// </summary>
        public enum OperacaoDevolucaoVenda : short
        {
            Mais = 1,
            Menos = 2
        }

        /// <summary>
        /// Outros is 2 although it is declared last, and Enum.GetValues returns members by value.
        /// The list therefore reads IndustrialEquiparadoIndustrial, Outros, PrestadorServicos,
        /// AtivComercio, AtivFinanceira, AtivImobiliaria, not the declaration order.
        /// </summary>
        public enum TipoAtividade : short
        {
            [Description("Industrial ou equiparado a industrial")]
            IndustrialEquiparadoIndustrial = 1,
            [Description("Prestador de Serviços")]
            PrestadorServicos = 3,
            [Description("Atividade de Comércio")]
            AtivComercio = 4,
            [Description("Atividade Financeira")]
            AtivFinanceira = 5,
            [Description("Atividade Imobiliária")]
            AtivImobiliaria = 6,
            [Description("Outros")]
            Outros = 2
        }

        /// <summary>
        /// Values 1 to 3 are legal-entity contacts and 4 to 6 natural-person contacts, so value
        /// &lt;= 3 identifies a PJ kind. This follows TipoPessoa only by meaning, not by number.
        /// </summary>
        public enum TipoContato : short
        {
            [Description("PJ-Comercial")]
            PjComercial = 1,
            [Description("PJ-Financeiro")]
            PjFinanceiro = 2,
            [Description("PJ-Logístico")]
            PJLogistico = 3,
            [Description("PF-Residencial")]
            PfResidencial = 4,
            [Description("PF-Comercial")]
            PfComercial = 5,
            [Description("PF-Recados")]
            PfRecados = 6
        }
        #endregion
    }
}
