/*
 * Fiscal note header carried as JSON by Newtonsoft, with each property bound to the camelCase key
 * in its attribute. It groups totals, tax bases and amounts, freight and transport data, address
 * fields, cancellation data and electronic-note status into one flat object with no nested types.
 * Most value-type fields are non-nullable, so a missing key yields 0, false or DateTime.MinValue,
 * which cannot be told apart from a real zero.
 */
using System;
using Newtonsoft.Json;

namespace ERP.API.Dominio.Models.Fiscal
{
    public class NotaFiscalModel: ModelBase
    {
        [JsonProperty("idNotaFiscal")]
        public int Id_Nota_Fiscal { get; set; }
        [JsonProperty("idFilial")]
        public short Id_Filial { get; set; }
        [JsonProperty("operacao")]
        public short Operacao { get; set; }
        [JsonProperty("indicacaoEmitente")]
        public short Indicacao_Emitente { get; set; }
        [JsonProperty("idPessoa")]
        public int Id_Pessoa { get; set; }
        [JsonProperty("idModeloDocumentoFiscal")]
        public short Id_Modelo_Documento_Fiscal { get; set; }
        [JsonProperty("situacaoDocumentoFiscal")]
        public short Situacao_Documento_Fiscal { get; set; }
        [JsonProperty("idSerieDocumentoFiscal")]
        public short Id_Serie_Documento_Fiscal { get; set; }
        [JsonProperty("numeroDocumentoFiscal")]
        public int Numero_Documento_Fiscal { get; set; }
        /// <summary>
        /// Both dates are non-nullable and fall back to DateTime.MinValue when absent from the
        /// JSON.
        /// </summary>
        [JsonProperty("dataHoraEmissao")]
        public DateTime Data_Hora_Emissao { get; set; }
        [JsonProperty("dataEntradaSaida")]
        public DateTime Data_Entrada_Saida { get; set; }
        /// <summary>
        /// The model does not compute Valor_Total from items, discount, freight or taxes; each
        /// amount is stored exactly as received.
        /// </summary>
        [JsonProperty("valorTotal")]
        public decimal Valor_Total { get; set; }
        [JsonProperty("valorTotalDesconto")]
        public decimal Valor_Total_Desconto { get; set; }
        [JsonProperty("valorTotalItens")]
        public decimal Valor_Total_Itens { get; set; }
        [JsonProperty("tipoFrete")]
        public short Tipo_Frete { get; set; }
        [JsonProperty("idEntidadeTransportadora")]
        public int Id_Entidade_Transportadora { get; set; }
        [JsonProperty("valorFrete")]
        public decimal Valor_Frete { get; set; }
        [JsonProperty("valorSeguro")]
        public decimal Valor_Seguro { get; set; }
        [JsonProperty("valorDespesasAcessorias")]
        public decimal Valor_Despesas_Acessorias { get; set; }
        /// <summary>
        /// The ICMS, ICMS ST and IPI values are plain decimals set independently; nothing here
        /// links a base to its amount.
        /// </summary>
        [JsonProperty("valorBaseCalculoIcms")]
        public decimal Valor_Base_Calculo_Icms { get; set; }
        [JsonProperty("valorIcms")]
        public decimal Valor_Icms { get; set; }
        [JsonProperty("valorBaseCalculoIcmsSt")]
        public decimal Valor_Base_Calculo_Icms_St { get; set; }
        [JsonProperty("valorIcmsSt")]
        public decimal Valor_Icms_St { get; set; }
        [JsonProperty("valorIpi")]
        public decimal Valor_Ipi { get; set; }
        /// <summary>
        /// The cancellation id and time are non-nullable, so unless set they hold 0 and
        /// DateTime.MinValue, which serializes as 0001-01-01T00:00:00.
        /// </summary>
        [JsonProperty("idUsuarioCancelamento")]
        public int Id_Usuario_Cancelamento { get; set; }
        [JsonProperty("dataHoraCancelamento")]
        public DateTime Data_Hora_Cancelamento { get; set; }
        [JsonProperty("nsu")]
        public int Nsu { get; set; }
        /// <summary>
        /// Address fields are strings, including Cep and Numero_Endereco, so their text is kept as
        /// sent; Cidade alone is an int.
        /// </summary>
        [JsonProperty("logradouro")]
        public string Logradouro { get; set; }
        [JsonProperty("numeroEndereco")]
        public string Numero_Endereco { get; set; }
        [JsonProperty("complemento")]
        public string Complemento { get; set; }
        [JsonProperty("bairro")]
        public string Bairro { get; set; }
        [JsonProperty("cep")]
        public string Cep { get; set; }
        [JsonProperty("cidade")]
        public int Cidade { get; set; }
        [JsonProperty("fone")]
        public string Fone { get; set; }
        /// <summary>
        /// A short, so a value above 32767 fails to deserialize.
        /// </summary>
        [JsonProperty("quantidade")]
        public short Quantidade { get; set; }
        [JsonProperty("especie")]
        public string Especie { get; set; }
        [JsonProperty("marca")]
        public string Marca { get; set; }
        [JsonProperty("numero")]
        public string Numero { get; set; }
        /// <summary>
        /// Weights are decimal, so fractional values round-trip without binary floating-point
        /// error.
        /// </summary>
        [JsonProperty("pesoBruto")]
        public decimal Peso_Bruto { get; set; }
        [JsonProperty("pesoLiquido")]
        public decimal Peso_Liquido { get; set; }
        [JsonProperty("placaVeiculo")]
        public string Placa_Veiculo { get; set; }
        [JsonProperty("idUfPlacaVeiculo")]
        public int Id_Uf_Placa_Veiculo { get; set; }
        [JsonProperty("idUsuarioEmissao")]
        public short Id_Usuario_Emissao { get; set; }
        [JsonProperty("idLocalEstoque")]
        public short Id_Local_Estoque { get; set; }
        [JsonProperty("idNfeUnife")]
        public int Id_Nfe_Unife { get; set; }
        [JsonProperty("idLoteUnife")]
        public int Id_Lote_Unife { get; set; }
        /// <summary>
        /// Protocol values are strings, so any leading zeros or long digit runs are kept exactly.
        /// </summary>
        [JsonProperty("protocoloAutorizacaoNfe")]
        public string Protocolo_Autorizacao_Nfe { get; set; }
        [JsonProperty("protocoloCancelamentoNfe")]
        public string Protocolo_Cancelamento_Nfe { get; set; }
        [JsonProperty("statusNfe")]
        public short Status_Nfe { get; set; }
        [JsonProperty("motivoCancelamento")]
        public string Motivo_Cancelamento { get; set; }
        [JsonProperty("serieDocumentoFiscalTerceiros")]
        public string Serie_Documento_Fiscal_Terceiros { get; set; }
        [JsonProperty("subSerieDocumentoFiscalTerceiros")]
        public string Subserie_Documento_Fiscal_Terceiros { get; set; }
        [JsonProperty("idNopCabecalho")]
        public int Id_Nop_Cabecalho { get; set; }
        [JsonProperty("idSituacaoTributariaIcmsCabecalho")]
        public short Id_Situacao_Tributaria_Icms_Cabecalho { get; set; }
        /// <summary>
        /// Kept as a string, so a long numeric key is not limited by the range of int or long.
        /// </summary>
        [JsonProperty("chaveDocumentoFiscal")]
        public string Chave_Documento_Fiscal { get; set; }
        [JsonProperty("tipoConhecimentoTransporte")]
        public short Tipo_Conhecimento_Transporte { get; set; }
        /// <summary>
        /// These short codes have no enum behind them, so any short value round-trips unchecked.
        /// </summary>
        [JsonProperty("tipoPagamento")]
        public short Tipo_Pagamento { get; set; }
        [JsonProperty("situacaoRegistro")]
        public short Situacao_Registro { get; set; }
        [JsonProperty("situacaoReplicacaoMultiloja")]
        public short Situacao_Replicacao_Multiloja { get; set; }
        [JsonProperty("tipoEmissao")]
        public short Tipo_Emissao { get; set; }
        [JsonProperty("idUsuarioVendedor")]
        public int Id_Usuario_Vendedor { get; set; }
        /// <summary>
        /// NFe_Cod_Motivo is a string, so the code is stored as text rather than as a number.
        /// </summary>
        [JsonProperty("nfeCodMotivo")]
        public string NFe_Cod_Motivo { get; set; }
        [JsonProperty("nfeMotivo")]
        public string NFe_Motivo { get; set; }
        /// <summary>
        /// The only nullable field in this class, so an absent or null idSelreNex stays null
        /// instead of becoming 0.
        /// </summary>
        [JsonProperty("idSelreNex")]
        public int? Id_SELRENEX { get; set; }
    }
}
