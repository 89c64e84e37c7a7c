/*
 * Describes a branch of a company: identity, tax registrations, address, contact data, certificate
 * and CSC references, and a nested ConfiguracaoFilialModel with branch-level settings. Every
 * property is mapped to a camelCase JSON name through Newtonsoft attributes, and several JSON
 * names differ from the C# names, so the attribute, not the property name, decides the wire field.
 * Id_Empresa links the branch to a company by id only; nothing here loads or checks that company.
 * The configuration class repeats some NOP ids that the company settings also carry, under the
 * same JSON names.
 */
namespace ERP.API.Dominio.Models.Geral.Filial
{
    using Newtonsoft.Json;
    using System;
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// Classe QuickDTO responsável pelo vínculo das filiais associadas a uma entidade
    /// </summary>
    public class FilialModel : ModelBase
    {
        #region Propriedades 

        [JsonProperty("idFilial")]
        public Int16 Id_Filial { get; set; }

        /// <summary>
        /// Only the numeric company id, plus a separate Empresa string; this class does not keep
        /// the two in step.
        /// </summary>
        [JsonProperty("idEmpresa")]
        public Int16 Id_Empresa { get; set; }

        [JsonProperty("empresa")]
        public string Empresa { get; set; }

        [JsonProperty("codigo")]
        public Int16 Codigo { get; set; }

        [JsonProperty("razaoSocial")]
        public String RazaoSocial { get; set; }

        [JsonProperty("nomeFantasia")]
        public String NomeFantasia { get; set; }

        [JsonProperty("apelido")]
        public String Apelido { get; set; }

        [JsonProperty("cnpj")]
        public String Cnpj { get; set; }

        [JsonProperty("ie")]
        public String Ie { get; set; }

        /// <summary>
        /// JSON field "endereco" maps to Logradouro, so renaming the property leaves the payload
        /// unchanged, while changing the attribute breaks it.
        /// </summary>
        [JsonProperty("endereco")]
        public string Logradouro { get; set; }

        [JsonProperty("enderecoNumero")]
        public String Endereco_Numero { get; set; }

        [JsonProperty("complemento")]
        public String Complemento { get; set; }

        [JsonProperty("bairro")]
        public String Bairro { get; set; }

        [JsonProperty("cep")]
        public String Cep { get; set; }

        /// <summary>
        /// City is an integer id, not a name; non-nullable, so an absent key gives 0.
        /// </summary>
        [JsonProperty("cidade")]
        public Int32 Cidade { get; set; }

        [JsonProperty("fone1")]
        public String Fone1 { get; set; }

        [JsonProperty("fone2")]
        public String Fone2 { get; set; }

        [JsonProperty("site")]
        public String Site { get; set; }

        [JsonProperty("email")]
        public String Email { get; set; }

        [JsonProperty("im")]
        public String Im { get; set; }

        [JsonProperty("suframa")]
        public String Suframa { get; set; }

        /// <summary>
        /// Non-nullable Int16 codes with no enum or range check: any short value is accepted and a
        /// missing key yields 0.
        /// </summary>
        [JsonProperty("perfilSped")]
        public Int16 PerfilSped { get; set; }

        [JsonProperty("tipoAtividade")]
        public Int16 TipoAtividade { get; set; }

        [JsonProperty("cnpjPortal")]
        public Boolean Cnpj_Portal { get; set; }

        [JsonProperty("nomeCertificado")]
        public String Nome_Certificado { get; set; }

        [JsonProperty("idCsc")]
        public String Id_CSC { get; set; }

        [JsonProperty("csc")]
        public String CSC { get; set; }

        /// <summary>
        /// Service hours are plain strings; no time format is enforced here.
        /// </summary>
        [JsonProperty("horarioAtendimentoInicio")]
        public String Hora_Atendimento_Inicio { get; set; }

        [JsonProperty("horarioAtendimentoFim")]
        public String Hora_Atendimento_Fim { get; set; }

        [JsonProperty("imagemLogo")]
        public String Imagem_Logo { get; set; }

        /// <summary>
        /// JSON "entidade" fills Id_Entidade; because the type is a non-nullable Int32, a JSON null
        /// here fails deserialization.
        /// </summary>
        [JsonProperty("entidade")]
        public Int32 Id_Entidade { get; set; }

        /// <summary>
        /// Nested object that stays null when the payload omits "configFilial", so readers must
        /// check it before dereferencing.
        /// </summary>
        [JsonProperty("configFilial")]
        public ConfiguracaoFilialModel ConfiguracaoFilial { get; set; }

        /// <summary>
        /// Absent means false, so a branch counts as active unless the flag is sent.
        /// </summary>
        [JsonProperty("inativa")]
        public Boolean Inativa { get; set; }



        #endregion
    }

    /// <summary>
    /// Plain settings bag, not derived from ModelBase. Nullable members keep 'not set' apart from
    /// zero or false. The non-nullable ones (Alterna_Preco_Varejo_Atacado, Email_Automatico_NFe,
    /// ModeloDocumentoServico, Consultar_Num_Serie_PDV, Aliquota_Servico, Ultimo_NSU_NFe_Destinada
    /// and the four flags near the end) default to 0 or false when omitted.
    /// </summary>
    public class ConfiguracaoFilialModel
    {

        #region Propriedades

        [JsonProperty("idLocalEstoque")]
        public Nullable<Int16> Id_Local_Estoque { get; set; }

        [JsonProperty("idEnderecoEstoqueVendas")]
        public Nullable<Int32> Id_Endereco_Estoque_Vendas { get; set; }

        [JsonProperty("tipoPrecoVenda")]
        public Nullable<Int16> Tipo_Preco_Venda { get; set; }

        [JsonProperty("codigoRegimeTributario")]
        public Nullable<Int16> Codigo_Regime_Tributario { get; set; }

        [JsonProperty("situacaoTributariaPis")]
        public Nullable<Int16> Situacao_Tributaria_Pis { get; set; }

        /// <summary>
        /// PIS and COFINS rates are nullable decimals sitting next to their situation codes;
        /// nothing here ties a rate to its code or bounds it.
        /// </summary>
        [JsonProperty("aliquotaPis")]
        public Nullable<decimal> Aliquota_Pis { get; set; }

        [JsonProperty("situacaoTributariaCofins")]
        public Nullable<Int16> Situacao_Tributaria_Cofins { get; set; }

        [JsonProperty("aliquotaCofins")]
        public Nullable<decimal> Aliquota_Cofins { get; set; }

        /// <summary>
        /// JSON "alteraPrecoVarejoAtacado" maps to a property spelled Alterna_..., so search by the
        /// JSON name when tracing this flag.
        /// </summary>
        [JsonProperty("alteraPrecoVarejoAtacado")]
        public bool Alterna_Preco_Varejo_Atacado { get; set; }

        [JsonProperty("horarioVeraoAtivado")]
        public Nullable<bool> Horario_Verao_Ativado { get; set; }

        [JsonProperty("mensagemCupomFiscal")]
        public string Mensagem_Cupom_Fiscal { get; set; }

        [JsonProperty("idRegraTributacao")]
        public Nullable<short> Id_Regra_Tributacao { get; set; }

        [JsonProperty("idSituacaoTributariaSimplesNacional")]
        public Nullable<Int16> Id_Situacao_Tributaria_Simples_Nacional { get; set; }

        [JsonProperty("aliquotaIcmsSimplesNacional")]
        public Nullable<decimal> Aliquota_Icms_Simples_Nacional { get; set; }

        [JsonProperty("tipoTef")]
        public Nullable<Int16> Tipo_Tef { get; set; }

        [JsonProperty("cupomManiaAtivo")]
        public Nullable<bool> Cupom_Mania_Ativo { get; set; }

        [JsonProperty("forcarIdentificacaoClientePdv")]
        public Nullable<bool> Forcar_Identificacao_Cliente_Pdv { get; set; }

        [JsonProperty("minasLegalAtivo")]
        public Nullable<bool> Minas_Legal_Ativo { get; set; }

        [JsonProperty("codRegraIncTributaria")]
        public Nullable<Int16> Cod_Regra_Inc_Tributaria { get; set; }

        [JsonProperty("codMetodoAproprCredito")]
        public Nullable<Int16> Cod_Metodo_Apropr_Credito { get; set; }
        
        [JsonProperty("codTipoContribApurada")]
        public Nullable<Int16> Cod_Tipo_Contrib_Apurada { get; set; }

        [JsonProperty("codCriterioEscrituracao")]
        public Nullable<Int16> Cod_Criterio_Escrituracao { get; set; }
        
        [JsonProperty("usarCampoObservacao")]
        public Nullable<bool> Usar_Campo_Observacao { get; set; }

        [JsonProperty("textoCampoObservacao")]
        public string Texto_Campo_Observacao { get; set; }

        [JsonProperty("tipoMensagemPromocional")]
        public Nullable<Int16> Tipo_Mensagem_Promocional { get; set; }

        [JsonProperty("concessaoCreditoDf")]
        public Nullable<bool> ConcessaoCreditoDF { get; set; }

        [JsonProperty("formatoImpressao")]
        public Nullable<Int16> Formato_Impressao { get; set; }

        [JsonProperty("ambiente")]
        public Nullable<Int16> Ambiente { get; set; }

        /// <summary>
        /// Maps to "imagemLogoNfe", distinct from FilialModel.Imagem_Logo under "imagemLogo"; the
        /// two share a C# name but are separate fields.
        /// </summary>
        [JsonProperty("imagemLogoNfe")]
        public string Imagem_Logo { get; set; }

        /// <summary>
        /// Certificate file, password and data are all strings; none carries JsonIgnore, so each is
        /// serialized along with the rest of the settings.
        /// </summary>
        [JsonProperty("arquivoCertificadoDigital")]
        public string Arquivo_Certificado_Digital { get; set; }

        [JsonProperty("senhaCertificadoDigital")]
        public string Senha_Certificado_Digital { get; set; }

        [JsonProperty("certificadoData")]
        public string CertificadoData { get; set; }

        /// <summary>
        /// Nullable short layout version; no set of allowed values is checked here.
        /// </summary>
        [JsonProperty("versaoLayoutNfe")]
        public Nullable<short> Versao_Layout_NFe { get; set; }

        [JsonProperty("emailAutomaticoNfe")]
        public Boolean Email_Automatico_NFe { get; set; }

        [JsonProperty("mensagemPadraoEmailNfe")]
        public string Mensagem_Padrao_Email_NFe { get; set; }

        [JsonProperty("textoObservacaoItemIcmsSt")]
        public string Texto_Observacao_Item_Icms_St { get; set; }

        [JsonProperty("ambienteServico")]
        public Nullable<Int16> Ambiente_Servico { get; set; }

        /// <summary>
        /// Non-nullable, unlike Ambiente_Servico above: an omitted key gives 0.
        /// </summary>
        [JsonProperty("modeloDocumentoServico")]
        public Int16 ModeloDocumentoServico { get; set; }

        [JsonProperty("consultarNumSeriePdv")]
        public Boolean Consultar_Num_Serie_PDV { get; set; }

        [JsonProperty("enquadramentoSimplesNacional")]
        public Nullable<Int16> Enquadramento_Simples_Nacional { get; set; }

        [JsonProperty("idLocalEstoqueConsignacao")]
        public Nullable<Int16> Id_Local_Estoque_Consignacao { get; set; }

        [JsonProperty("idLocalEstoqueLojaVirtual")]
        public Nullable<Int16> Id_Local_Estoque_Loja_Virtual { get; set; }

        [JsonProperty("idLocalEstoquePedidoVenda")]
        public Nullable<Int16> Id_Local_Estoque_Pedido_Venda { get; set; }

        [JsonProperty("idLocalEstoqueOrdemServico")]
        public Nullable<Int16> Id_Local_Estoque_Ordem_Servico { get; set; }

        /// <summary>
        /// Non-nullable decimal: an omitted key gives 0, and a JSON null raises an error during
        /// deserialization.
        /// </summary>
        [JsonProperty("aliquotaServico")]
        public decimal Aliquota_Servico { get; set; }

        [JsonProperty("urlN49")]
        public string URL_N49 { get; set; }

        [JsonProperty("merchantId")]
        public string Merchant_ID { get; set; }

        [JsonProperty("tokenApiIbpt")]
        public string Token_Api_Ibpt { get; set; }

        /// <summary>
        /// Int64, so the sequence number can go past the Int32 range; defaults to 0 when absent.
        /// </summary>
        [JsonProperty("ultimoNsuNfeDestinada")]
        public Int64 Ultimo_NSU_NFe_Destinada { get; set; }

        [JsonProperty("tokenApiUmovme")]
        public string Token_Api_Umovme { get; set; }

        [JsonProperty("urlApiUmovme")]
        public string Url_Api_Umovme { get; set; }

        [JsonProperty("integrarForcaVendas")]
        public Boolean Integrar_Forca_Vendas { get; set; }

        [JsonProperty("controlarEstoquePdv")]
        public Boolean Controlar_Estoque_PDV { get; set; }

        [JsonProperty("loginInicial")]
        public Boolean Login_Inicial { get; set; }

        [JsonProperty("habilitarControleMesa")]
        public Boolean Habilitar_Controle_Mesas { get; set; }

        /// <summary>
        /// The NOP ids from here on include idNopDevolucaoCompra, idNopVendaEcf and
        /// idNopDevolucaoVenda, the same JSON names used in ConfiguracaoEmpresaModel. The classes
        /// are separate, so a value set on one is not seen by the other.
        /// </summary>
        [JsonProperty("idNopVendaGeral")]
        public Nullable<Int16> IdNopVendaGeral { get; set; }

        [JsonProperty("idNopDevolucaoCompra")]
        public Nullable<Int16> IdNopDevolucaoCompra { get; set; }

        [JsonProperty("idNopVendaEcf")]
        public Nullable<Int16> IdNopVendaEcf { get; set; }

        [JsonProperty("idNopSaidaConsignacao")]
        public Nullable<Int16> IdNopSaidaConsignacao { get; set; }

        [JsonProperty("idNopSaidaTransferencia")]
        public Nullable<Int16> IdNopSaidaTransferencia { get; set; }

        [JsonProperty("idNopCompraGeral")]
        public Nullable<Int16> IdNopCompraGeral { get; set; }

        [JsonProperty("idNopDevolucaoVenda")]
        public Nullable<Int16> IdNopDevolucaoVenda { get; set; }

        [JsonProperty("idNopEntradaConsignacao")]
        public Nullable<Int16> IdNopEntradaConsignacao { get; set; }

        [JsonProperty("idNopEntradaTransferencia")]
        public Nullable<Int16> IdNopEntradaTransferencia { get; set; }

        [JsonProperty("idNopSaidaRemessa")]
        public Nullable<Int16> IdNopSaidaRemessa { get; set; }

        [JsonProperty("idNopEntradaRemessa")]
        public Nullable<Int16> IdNopEntradaRemessa { get; set; }

        [JsonProperty("idNopEntradaDesdobramento")]
        public Nullable<Int16> IdNopEntradaDesdobramento { get; set; }

        [JsonProperty("idNopSaidaDesdobramento")]
        public Nullable<Int16> IdNopSaidaDesdobramento { get; set; }

        [JsonProperty("idNopSaidaPerdaDesdobramento")]
        public Nullable<Int16> IdNopSaidaPerdaDesdobramento { get; set; }

        /// <summary>
        /// Kept as a string, so codes with leading zeros survive as sent.
        /// </summary>
        [JsonProperty("codigoReceitaUf")]
        public string CodigoReceitaUf { get; set; }

        #endregion
    }
}
