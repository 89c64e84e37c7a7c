/*
 * Carries a company's id and name together with a nested block of company-wide settings, both
 * shaped for JSON through Newtonsoft attributes. EmpresaModel holds the configuration as a child
 * object under "configEmpresa", so it serializes as a nested JSON object and stays null when that
 * key is absent. The settings class is a plain bag of ids, percentages and flags with no logic of
 * its own. Most of its fields are nullable, so a missing or null JSON value stays distinguishable
 * from zero or false.
 */
namespace ERP.API.Dominio.Models.Geral.Empresa
{
    using Newtonsoft.Json;
    using System;
    using System.ComponentModel.DataAnnotations;

    public class EmpresaModel : ModelBase
    {
        #region Propriedades 

        [JsonProperty("idEmpresa")]
        public Int16 IdEmpresa { get; set; }

        [JsonProperty("nomeEmpresa")]
        public string NomeEmpresa { get; set; }

        [JsonProperty("configEmpresa")]
        public ConfiguracaoEmpresaModel ConfiguracaoEmpresa { get; set; }



        #endregion
    }

    /// <summary>
    /// Not derived from ModelBase; it exists only as the nested settings payload. The non-nullable
    /// members (the two day counts and the two plain booleans) fall back to 0 or false when their
    /// key is absent, and Newtonsoft raises an error if the JSON gives them null.
    /// </summary>
    public class ConfiguracaoEmpresaModel
    {

        #region Propriedades

        [JsonProperty("idCmeVenda")]
        public Nullable<Int16> IdCmeVenda { get; set; }

        [JsonProperty("idCmeDevolucao")]
        public Nullable<Int16> IdCmeDevolucao { get; set; }

        [JsonProperty("idCmeEntradaReservaEstoque")]
        public Nullable<Int16> IdCmeEntradaReservaEstoque { get; set; }

        [JsonProperty("idCmeSaidaParaReservaEstoque")]
        public Nullable<Int16> IdCmeSaidaParaReservaEstoque { get; set; }

        /// <summary>
        /// Decimal rather than integer, so fractional quantities pass through unchanged; null
        /// leaves it unset.
        /// </summary>
        [JsonProperty("qtdMaximaMovimEstoque")]
        public Nullable<Decimal> QtdMaximaMovimEstoque { get; set; }

        [JsonProperty("idNopFaturamentoIcmsNormal")]
        public Nullable<short> IdNopFaturamentoIcmsNormal { get; set; }

        [JsonProperty("idNopFaturamentoIcmsSt")]
        public Nullable<Int16> IdNopFaturamentoIcmsSt { get; set; }

        [JsonProperty("idNopFaturamentoPdvIcmsNormal")]
        public Nullable<Int16> IdNopFaturamentoPdvIcmsNormal { get; set; }

        [JsonProperty("idNopFaturamentoPdvIcmsSt")]
        public Nullable<Int16> IdNopFaturamentoPdvIcmsSt { get; set; }
        
        [JsonProperty("idTipoDocumentoFinanceiroFaturamentoPedidoVenda")]
        public Nullable<Int16> IdTipoDocumentoFinanceiroFaturamentoPedidoVenda { get; set; }

        [JsonProperty("idTipoDocumentoFinanceiroCheque")]
        public Nullable<Int16> IdTipoDocumentoFinanceiroCheque { get; set; }

        /// <summary>
        /// Declared as Int32 while the sibling document-type ids are Int16, so this one also
        /// accepts values above 32767.
        /// </summary>
        [JsonProperty("idTipoDocumentoFinanceiroPendencia")]
        public Nullable<Int32> IdTipoDocumentoFinanceiroPendencia { get; set; }

        /// <summary>
        /// The JSON name comes from the attribute, so the lower-case C# name does not change the
        /// wire format; code reading it must use the property name exactly as written.
        /// </summary>
        [JsonProperty("idTipoDocumentoFinanceiroCartaoCredito")]
        public Nullable<Int16> idTipoDocumentoFinanceiroCartaoCredito { get; set; }

        [JsonProperty("idTipoDocumentoFinanceiroComissao")]
        public Nullable<Int16> IdTipoDocumentoFinanceiroComissao { get; set; }

        [JsonProperty("idNopDevolucaoVenda")]
        public Nullable<Int16> IdNopDevolucaoVenda { get; set; }

        [JsonProperty("idNopDevolucaoCompra")]
        public Nullable<Int16> IdNopDevolucaoCompra { get; set; }

        [JsonProperty("idPotencialEntidadePadrao")]
        public Nullable<Int16> IdPotencialEntidadePadrao { get; set; }

        /// <summary>
        /// Nullable decimals with no range check here; any value, negatives included, deserializes
        /// as given.
        /// </summary>
        [JsonProperty("percentualJurosReceber")]
        public Nullable<Decimal> PercentualJurosReceber { get; set; }

        [JsonProperty("percentualMultaReceber")]
        public Nullable<Decimal> PercentualMultaReceber { get; set; }

        /// <summary>
        /// Non-nullable: a missing key yields 0, which cannot be told apart from an explicit 0.
        /// </summary>
        [JsonProperty("diasParaJuros")]
        public Int16 DiasParaJuros { get; set; }

        [JsonProperty("diasParaMulta")]
        public Int16 DiasParaMulta { get; set; }

        /// <summary>
        /// Three-state flags: true, false, or null when not provided.
        /// </summary>
        [JsonProperty("considerarSabadoEncargosReceber")]
        public Nullable<Boolean> ConsiderarSabadoEncargosReceber { get; set; }

        [JsonProperty("considerarDomingoEncargosReceber")]
        public Nullable<Boolean> ConsiderarDomingoEncargosReceber { get; set; }
        
        [JsonProperty("considerarFeriadoEncargosReceber")]
        public Nullable<Boolean> ConsiderarFeriadoEncargosReceber { get; set; }
        
        [JsonProperty("registrarContasPagarCompromisso")]
        public Nullable<Boolean> RegistrarContasPagarCompromisso { get; set; }

        [JsonProperty("registrarContasPagarAutorizado")]
        public Nullable<Boolean> RegistrarContasPagarAutorizado { get; set; }

        [JsonProperty("idNopVendaEcf")]
        public Nullable<Int16> IdNopVendaEcf { get; set; }
        
        [JsonProperty("idTipoLancamentoJuro")]
        public Nullable<Int16> IdTipoLancamentoJuro { get; set; }
        
        [JsonProperty("idTipoLancamentoMulta")]
        public Nullable<Int16> IdTipoLancamentoMulta { get; set; }

        /// <summary>
        /// CFOP ids are held as strings, unlike the numeric NOP ids beside them, so their text
        /// passes through as received.
        /// </summary>
        [JsonProperty("idCfopFaturamentoPdvIcmsNormal")]
        public string IdCfopFaturamentoPdvIcmsNormal { get; set; }

        [JsonProperty("idCfopFaturamentoPdvIcmsST")]
        public string IdCfopFaturamentoPdvIcmsST { get; set; }
        
        [JsonProperty("idNopOrdemServicoDentroUf")]
        public Nullable<Int16> IdNopOrdemServicoDentroUf { get; set; }

        [JsonProperty("idNopOrdemServicoForaUf")]
        public Nullable<Int16> IdNopOrdemServicoForaUf { get; set; }

        [JsonProperty("idNopConsignacaoEntrada")]
        public Nullable<Int16> IdNopConsignacaoEntrada { get; set; }

        [JsonProperty("idNopConsignacaoSaida")]
        public Nullable<Int16> IdNopConsignacaoSaida { get; set; }

        [JsonProperty("idContaContabilPendencia")]
        public Nullable<Int32> IdContaContabilPendencia { get; set; }

        [JsonProperty("idContaContabilCheque")]
        public Nullable<Int32> IdContaContabilCheque { get; set; }

        [JsonProperty("idContaContabilCartaoCredito")]
        public Nullable<Int32> IdContaContabilCartaoCredito { get; set; }

        /// <summary>
        /// Plain bools: an absent key means false.
        /// </summary>
        [JsonProperty("integrarCartaoCreditoPdvNoFinanceiro")]
        public Boolean IntegrarCartaoCreditoPdvNoFinanceiro { get; set; }
        
        [JsonProperty("usarEanPadrao")]
        public Boolean UsarEanPadrao { get; set; }

        /// <summary>
        /// EAN country and company prefixes are strings, keeping any leading zeros; nothing here
        /// checks their length or that UsarEanPadrao is set.
        /// </summary>
        [JsonProperty("codPaisEanPadrao")]
        public string CodPaisEanPadrao { get; set; }
        
        [JsonProperty("codEmpresaEanPadrao")]
        public string CodEmpresaEanPadrao { get; set; }

        #endregion
    }
}
