/*
 * Defines the JSON shapes of an operation. OperacaoModel holds header data, OperacaoItemModel
 * holds line items with their tax figures, and OperacaoPagamentoModel holds payments.
 * OperacaoRecebimentoModel holds amounts against an Id_Documento_Receber, and
 * OperacaoVendedorModel holds a flattened listing row. These classes link to one another only
 * through an int Id_Operacao under the key idOperacao, with no navigation properties, so grouping
 * items, payments and receipts under their header is up to the caller. Apart from
 * Data_Vencimento_Str and the ListOperacaoRecebimentoModel constructor, every member is a plain
 * auto-property with no validation, so totals, taxes and string renderings must be filled
 * consistently by whoever builds them.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace ERP.API.Dominio.Models.Operacao
{
    /// <summary>
    /// One line of an operation, tied to its header only through Id_Operacao. Sequencia is a plain
    /// short, and nothing here checks that it is unique or contiguous within an operation.
    /// </summary>
    public class OperacaoItemModel : ModelBase
    {
        /// <summary>
        /// Declared virtual, as is Valor_Bc_Fundo_Pobreza_St, so a derived class may override the
        /// accessors of either property.
        /// </summary>
        [JsonProperty("idOperacaoItem")]
        public virtual int Id_Operacao_Item { get; set; }

        [JsonProperty("idOperacao")]
        public int Id_Operacao { get; set; }

        [JsonProperty("sequencia")]
        public short Sequencia { get; set; }

        [JsonProperty("idProduto")]
        public int Id_Produto { get; set; }

        [JsonProperty("nomeProduto")]
        public string Nome_Produto { get; set; }

        [JsonProperty("idVariacao")]
        public short Id_Variacao { get; set; }

        [JsonProperty("nomeVariacao")]
        public string Nome_Variacao { get; set; }

        /// <summary>
        /// Commercial and taxable quantities travel separately, each with its own unit sigla. This
        /// class does no conversion between them, so changing one leaves the other untouched.
        /// </summary>
        [JsonProperty("quantidadeComercial")]
        public decimal Quantidade_Comercial { get; set; }

        [JsonProperty("siglaUnidadeComercial")]
        public string Sigla_Unidade_Comercial { get; set; }

        [JsonProperty("quantidadeTributavel")]
        public decimal Quantidade_Tributavel { get; set; }

        [JsonProperty("siglaUnidadeTributavel")]
        public string Sigla_Unidade_Tributavel { get; set; }

        /// <summary>
        /// Sent as a number rather than true or false, unlike Produto_Balanca below, so JSON
        /// clients must use numeric values for this key.
        /// </summary>
        [JsonProperty("produtoPesavel")]
        public short Produto_Pesavel { get; set; }

        [JsonProperty("produtoBalanca")]
        public bool Produto_Balanca { get; set; }

        [JsonProperty("idNop")]
        public short Id_Nop { get; set; }

        [JsonProperty("codigoNop")]
        public string Codigo_Nop { get; set; }

        [JsonProperty("nomeNop")]
        public string Nome_Nop { get; set; }

        /// <summary>
        /// Each tax block (ICMS, ICMS ST, IPI, PIS, COFINS) stores a CST id, a base, a rate and a
        /// value as independent fields. The model derives none of them from the others, so updating
        /// a base or a rate leaves the stored value as it was.
        /// </summary>
        [JsonProperty("idCstIcms")]
        public short Id_Cst_Icms { get; set; }

        [JsonProperty("valorBcIcms")]
        public decimal Valor_Bc_Icms { get; set; }

        [JsonProperty("aliquotaIcms")]
        public decimal Aliquota_Icms { get; set; }

        [JsonProperty("percentualReducaoBaseCalculoIcms")]
        public decimal Percentual_Reducao_Base_Calculo_Icms { get; set; }

        [JsonProperty("valorIcms")]
        public decimal Valor_Icms { get; set; }

        /// <summary>
        /// ICMS ST adds an interstate rate and Mva beside its own base, rate and value, again with
        /// no computation linking them.
        /// </summary>
        [JsonProperty("valorBcIcmsSt")]
        public decimal Valor_Bc_Icms_St { get; set; }

        [JsonProperty("aliquotaIcmsSt")]
        public decimal Aliquota_Icms_St { get; set; }

        [JsonProperty("aliquotaInterestadualIcmsSt")]
        public decimal Aliquota_Interestadual_Icms_St { get; set; }

        [JsonProperty("valorIcmsSt")]
        public decimal Valor_Icms_St { get; set; }

        [JsonProperty("mva")]
        public decimal Mva { get; set; }

        [JsonProperty("idCstIpi")]
        public short Id_Cst_Ipi { get; set; }

        [JsonProperty("valorBcIpi")]
        public decimal Valor_Bc_Ipi { get; set; }

        [JsonProperty("aliquotaIpi")]
        public decimal Aliquota_Ipi { get; set; }

        [JsonProperty("valorIpi")]
        public decimal Valor_Ipi { get; set; }

        [JsonProperty("codigoEnquadramentoIpi")]
        public string Codigo_Enquadramento_Ipi { get; set; }

        [JsonProperty("idCstPis")]
        public short Id_Cst_Pis { get; set; }

        [JsonProperty("valorBcPis")]
        public decimal Valor_Bc_Pis { get; set; }

        [JsonProperty("aliquotaPis")]
        public decimal Aliquota_Pis { get; set; }

        [JsonProperty("valorPis")]
        public decimal Valor_Pis { get; set; }

        [JsonProperty("idCstCofins")]
        public short Id_Cst_Cofins { get; set; }

        [JsonProperty("valorBcCofins")]
        public decimal Valor_Bc_Cofins { get; set; }

        [JsonProperty("aliquotaCofins")]
        public decimal Aliquota_Cofins { get; set; }

        [JsonProperty("valorCofins")]
        public decimal Valor_Cofins { get; set; }

        [JsonProperty("valorFrete")]
        public decimal Valor_Frete { get; set; }

        [JsonProperty("valorSeguro")]
        public decimal Valor_Seguro { get; set; }

        [JsonProperty("valorOutros")]
        public decimal Valor_Outros { get; set; }

        [JsonProperty("informacoesAdicionais")]
        public string Informacoes_Adicionais { get; set; }

        /// <summary>
        /// Unit and total prices come in gross and net forms for both the commercial and the
        /// taxable unit, eight fields in all. None of them is computed from the quantities or from
        /// Valor_Total_Desconto.
        /// </summary>
        [JsonProperty("valorUnitarioBrutoComercial")]
        public decimal Valor_Unitario_Bruto_Comercial { get; set; }

        [JsonProperty("valorUnitarioBrutoTributavel")]
        public decimal Valor_Unitario_Bruto_Tributavel { get; set; }

        [JsonProperty("valorUnitarioLiquidoComercial")]
        public decimal Valor_Unitario_Liquido_Comercial { get; set; }

        [JsonProperty("valorUnitarioLiquidoTributavel")]
        public decimal Valor_Unitario_Liquido_Tributavel { get; set; }

        [JsonProperty("valorTotalBrutoComercial")]
        public decimal Valor_Total_Bruto_Comercial { get; set; }

        [JsonProperty("valorTotalBrutoTributavel")]
        public decimal Valor_Total_Bruto_Tributavel { get; set; }

        [JsonProperty("valorTotalLiquidoComercial")]
        public decimal Valor_Total_Liquido_Comercial { get; set; }

        [JsonProperty("valorTotalLiquidoTributavel")]
        public decimal Valor_Total_Liquido_Tributavel { get; set; }

        [JsonProperty("valorTotalDesconto")]
        public decimal Valor_Total_Desconto { get; set; }

        /// <summary>
        /// Three parallel groups (plain, St and Ret) each hold a percentage, a value and a base for
        /// Fundo_Pobreza. Like the other tax fields, they are stored, not derived.
        /// </summary>
        [JsonProperty("percentualFundoPobreza")]
        public decimal Percentual_Fundo_Pobreza { get; set; }

        [JsonProperty("valorFundoPobreza")]
        public decimal Valor_Fundo_Pobreza { get; set; }

        [JsonProperty("valorBcFundoPobreza")]
        public decimal Valor_Bc_Fundo_Pobreza { get; set; }

        [JsonProperty("percentualFundoPobrezaSt")]
        public decimal Percentual_Fundo_Pobreza_St { get; set; }

        [JsonProperty("valorFundoPobrezaSt")]
        public decimal Valor_Fundo_Pobreza_St { get; set; }

        [JsonProperty("valorBcFundoPobrezaSt")]
        public virtual decimal Valor_Bc_Fundo_Pobreza_St { get; set; }

        [JsonProperty("percentualFundoPobrezaRet")]
        public decimal Percentual_Fundo_Pobreza_Ret { get; set; }

        [JsonProperty("valorFundoPobrezaRet")]
        public decimal Valor_Fundo_Pobreza_Ret { get; set; }

        [JsonProperty("valorBcFundoPobrezaRet")]
        public decimal Valor_Bc_Fundo_Pobreza_Ret { get; set; }

        /// <summary>
        /// A bool on the item, whereas OperacaoVendedorModel.Cancelado is a short and OperacaoModel
        /// uses Cancelada, so each model spells and types this flag on its own.
        /// </summary>
        [JsonProperty("cancelado")]
        public bool Cancelado { get; set; }

        [JsonProperty("foto")]
        public string Foto { get; set; }

        [JsonProperty("marcado")]
        public bool Marcado { get; set; }

        [JsonProperty("idPromocao")]
        public short Id_Promocao { get; set; }

        /// <summary>
        /// The property name is the lowercase kit, and its JsonProperty key matches it.
        /// </summary>
        [JsonProperty("kit")]
        public bool kit { get; set; }

        [JsonProperty("tipoPrecoUtilizado")]
        public short Tipo_Preco_Utilizado { get; set; }
    }

    /// <summary>
    /// A flat row for listing operations with seller, customer, branch and cancellation data. Dates
    /// and the total appear twice, once as typed values and once as Str strings. The strings are
    /// ordinary settable properties, not computed like Data_Vencimento_Str, so a caller must fill
    /// both to keep them in step.
    /// </summary>
    public class OperacaoVendedorModel : ModelBase
    {
        [JsonProperty("idOperacao")]
        public int Id_Operacao { get; set; }

        [JsonProperty("nomeUsuario")]
        public string Nome_Usuario { get; set; }

        [JsonProperty("idFilial")]
        public int Id_Filial { get; set; }

        [JsonProperty("chaveNotaFiscal")]
        public string Chave_Nota_Fiscal { get; set; }

        [JsonProperty("numeroNotaFiscal")]
        public int Numero_Nota_Fiscal { get; set; }

        [JsonProperty("dataMovimentoStr")]
        public string Data_MovimentoStr { get; set; }

        [JsonProperty("dataMovimento")]
        public DateTime Data_Movimento { get; set; }

        [JsonProperty("operacao")]
        public short Operacao { get; set; }

        [JsonProperty("operacaoStr")]
        public string OperacaoStr { get; set; }

        [JsonProperty("situacao")]
        public string Situacao { get; set; }

        [JsonProperty("nomeUsuarioVendedor")]
        public string Nome_Usuario_Vendedor { get; set; }

        [JsonProperty("idPedido")]
        public int Id_Pedido { get; set; }

        [JsonProperty("valorTotal")]
        public decimal Valor_Total { get; set; }

        [JsonProperty("valorTotalStr")]
        public string Valor_TotalStr { get; set; }

        [JsonProperty("motivoCancelamento")]
        public string Motivo_Cancelamento { get; set; }

        [JsonProperty("dataCancelamentoStr")]
        public string Data_CancelamentoStr { get; set; }

        /// <summary>
        /// Nullable, so an operation with no cancellation can carry null here, while Data_Movimento
        /// holds DateTime.MinValue when never set.
        /// </summary>
        [JsonProperty("dataCancelamento")]
        public DateTime? Data_Cancelamento { get; set; }

        [JsonProperty("nomeCliente")]
        public string Nome_Cliente { get; set; }

        [JsonProperty("nomeUsuarioCancelamento")]
        public string Nome_Usuario_Cancelamento { get; set; }

        [JsonProperty("nomeFilial")]
        public string Nome_Filial { get; set; }

        /// <summary>
        /// A short here, not a bool, so senders must use a number for cancelado in this model.
        /// </summary>
        [JsonProperty("cancelado")]
        public short Cancelado { get; set; }

        /// <summary>
        /// This pair has no JsonProperty, so the serializer's own naming applies instead of a fixed
        /// camelCase key. With Newtonsoft defaults, the keys are the property names
        /// Data_Hora_FimStr and Data_Hora_Fim.
        /// </summary>
        public string Data_Hora_FimStr { get; set; }

        public DateTime Data_Hora_Fim { get; set; }

        [JsonProperty("observacao")]
        public string Observacao { get; set; }
    }

    /// <summary>
    /// The operation header, with branch, person, seller, price table, fiscal document model and
    /// series, transport data and print payloads. Data_Hora_Cadastro is a string while
    /// Data_Hora_Entrada_Saida is a nullable DateTime, so the first passes through as text and the
    /// second is parsed as a date.
    /// </summary>
    public class OperacaoModel : ModelBase
    {
        [JsonProperty("idOperacao")]
        public int Id_Operacao { get; set; }

        [JsonProperty("tipo")]
        public short Tipo { get; set; }

        [JsonProperty("idFilial")]
        public short Id_Filial { get; set; }

        [JsonProperty("idPessoa")]
        public int Id_Pessoa { get; set; }

        [JsonProperty("nomePessoa")]
        public string Nome_Pessoa { get; set; }

        [JsonProperty("nomeVendedor")]
        public string Nome_Vendedor { get; set; }

        [JsonProperty("dataHoraCadastro")]
        public string Data_Hora_Cadastro { get; set; }

        [JsonProperty("idUsuarioCadastro")]
        public short Id_Usuario_Cadastro { get; set; }

        [JsonProperty("idUsuarioVendedor")]
        public short Id_Usuario_Vendedor { get; set; }

        [JsonProperty("idTabelaPreco")]
        public short Id_Tabela_Preco { get; set; }

        [JsonProperty("tabelaPrecoStr")]
        public string Tabela_Preco_Str { get; set; }

        [JsonProperty("idModeloDocumentoFiscal")]
        public short Id_Modelo_Documento_Fiscal { get; set; }

        [JsonProperty("idSerieDocumentoFiscal")]
        public short Id_Serie_Documento_Fiscal { get; set; }

        [JsonProperty("idPessoaTransportadora")]
        public int Id_Pessoa_Transportadora { get; set; }

        [JsonProperty("dataHoraEntradaSaida")]
        public DateTime? Data_Hora_Entrada_Saida { get; set; }

        [JsonProperty("placaVeiculo")]
        public string Placa_Veiculo { get; set; }

        [JsonProperty("ufPlacaVeiculo")]
        public string Uf_Placa_Veiculo { get; set; }

        [JsonProperty("valorFrete")]
        public decimal Valor_Frete { get; set; }

        /// <summary>
        /// The C# name is Valor_Serguro but the wire key is valorSeguro, so code must use the C#
        /// spelling while JSON clients use the key.
        /// </summary>
        [JsonProperty("valorSeguro")]
        public decimal Valor_Serguro { get; set; }

        [JsonProperty("valorDespesasAcessorias")]
        public decimal Valor_Despesas_Acessorias { get; set; }

        [JsonProperty("descricaoNaturezaOperacao")]
        public string Descricao_Natureza_Operacao { get; set; }

        [JsonProperty("consumidorFinal")]
        public bool Consumidor_Final { get; set; }

        /// <summary>
        /// Nullable shorts, so an absent key stays null rather than 0, and a reader can tell an
        /// unset value from a zero code.
        /// </summary>
        [JsonProperty("indicadorPresenca")]
        public short? Indicador_Presenca { get; set; }

        [JsonProperty("tipoNotaFiscal")]
        public short? Tipo_Nota_Fiscal { get; set; }

        [JsonProperty("motivoLancamento")]
        public string Motivo_Lancamento { get; set; }

        [JsonProperty("cancelada")]
        public bool Cancelada { get; set; }

        /// <summary>
        /// These lists start uninitialized, so they are null until assigned or present in the JSON.
        /// Callers must check for null before adding, unlike with
        /// ListOperacaoRecebimentoModel.Recebimentos.
        /// </summary>
        [JsonProperty("impressao")]
        public List<string> Impressao { get; set; }

        [JsonProperty("impCompParcelamento")]
        public List<string> ImpCompParcelamento { get; set; }

        [JsonProperty("impCompRecebimento")]
        public List<string> ImpCompRecebimento { get; set; }

        /// <summary>
        /// ImprimirGertec is a plain flag. Nothing here ties it to the three report objects below,
        /// which stay null unless set.
        /// </summary>
        [JsonProperty("imprimirGertec")]
        public bool ImprimirGertec { get; set; }

        /// <summary>
        /// These are types from the Relatorios namespaces, so serializing this model also
        /// serializes whatever those objects hold.
        /// </summary>
        [JsonProperty("nfceGertec")]
        public Relatorios.Fiscal.MV_Danfe NFCeGertec { get; set; }

        [JsonProperty("compParcelamentoGertec")]
        public Relatorios.Comercial.MV_Comp_Parcelamento CompParcelamentoGertec { get; set; }

        [JsonProperty("compRecebimentoGertec")]
        public Relatorios.Comercial.MV_Comp_Recebimento CompRecebimentoGertec { get; set; }

        /// <summary>
        /// The three price-mode fields are independent. The permission flag does not stop
        /// Alternar_Preco_Varejo_Atacado from being true, and Tipo_Preco_Venda is a bare short
        /// code.
        /// </summary>
        [JsonProperty("permiteAlternarPrecoVarejoAtacado")]
        public bool Permite_Alternar_Preco_Varejo_Atacado { get; set; }

        [JsonProperty("tipoPrecoVenda")]
        public short Tipo_Preco_Venda { get; set; }

        [JsonProperty("alternarPrecoVarejoAtacado")]
        public bool Alternar_Preco_Varejo_Atacado { get; set; }

        [JsonProperty("tipoDescontoSubTotal")]
        public short Tipo_Desconto_Sub_Total { get; set; }

        /// <summary>
        /// Stored as sent, not summed from any item list.
        /// </summary>
        [JsonProperty("valorSubTotal")]
        public decimal Valor_Sub_Total { get; set; }

        [JsonProperty("permitirFechamentoCegoPdv")]
        public bool Permitir_Fechamento_Cego_Pdv { get; set; }

        [JsonProperty("nsuPedidoVenda")]
        public int Nsu_Pedido_Venda { get; set; }
    }

    /// <summary>
    /// One payment of an operation. The indicator, the means of payment, the integration type and
    /// the card operator are nullable shorts, so null marks an absent value. The cheque and bank
    /// fields are non-nullable and fall back to null strings or 0.
    /// </summary>
    public class OperacaoPagamentoModel : ModelBase
    {
        [JsonProperty("idOperacaoPagamento")]
        public int Id_Operacao_Pagamento { get; set; }

        [JsonProperty("idOperacao")]
        public int Id_Operacao { get; set; }

        [JsonProperty("indicadorPagamento")]
        public short? Indicador_Pagamento { get; set; }

        [JsonProperty("idMeioPagamento")]
        public short? Id_Meio_Pagamento { get; set; }

        [JsonProperty("nomeMeioPagamento")]
        public string Nome_Meio_Pagamento { get; set; }

        [JsonProperty("valor")]
        public decimal Valor { get; set; }

        /// <summary>
        /// Valor and Valor_Pago are independent decimals, and nothing here works out change or a
        /// remainder from them.
        /// </summary>
        [JsonProperty("valorPago")]
        public decimal Valor_Pago { get; set; }

        [JsonProperty("tipoIntegracao")]
        public short? Tipo_Integracao { get; set; }

        [JsonProperty("idOperadoraCartao")]
        public short? Id_Operadora_Cartao { get; set; }

        [JsonProperty("codigoAutorizacao")]
        public string Codigo_Autorizacao { get; set; }

        /// <summary>
        /// Parcela is a numeric short while Parcelamento is free text, and neither is derived from
        /// the other.
        /// </summary>
        [JsonProperty("parcela")]
        public short Parcela { get; set; }

        [JsonProperty("parcelamento")]
        public string Parcelamento { get; set; }

        [JsonProperty("dataVencimento")]
        public DateTime Data_Vencimento { get; set; }

        /// <summary>
        /// Read-only and recomputed on every get from Data_Vencimento, so it is written to JSON but
        /// ignored when reading because it has no setter. The custom format pads day and month to
        /// two digits and adds a four-digit year. The slash is the current culture's date
        /// separator, because string.Format is called without a format provider, so a culture that
        /// uses dots produces dots. An unset Data_Vencimento renders DateTime.MinValue as
        /// 01/01/0001.
        /// </summary>
        [JsonProperty("dataVencimentoStr")]
        public string Data_Vencimento_Str
        {
            get { return string.Format("{0:dd/MM/yyyy}", Data_Vencimento); }
        }

        [JsonProperty("agenciaCheque")]
        public string Agencia_Cheque { get; set; }

        [JsonProperty("contaCheque")]
        public string Conta_Cheque { get; set; }

        [JsonProperty("tipoTransferenciaBancaria")]
        public short Tipo_Transferencia_Bancaria { get; set; }

        [JsonProperty("idBanco")]
        public short Id_Banco { get; set; }

        [JsonProperty("idContaBancaria")]
        public short Id_Conta_Bancaria { get; set; }
    }

    /// <summary>
    /// Amounts recorded against the document identified by Id_Documento_Receber. Valor_Total is
    /// stored as sent, not computed from Valor_Multa, Valor_Juros and Valor_Desconto.
    /// </summary>
    public class OperacaoRecebimentoModel : ModelBase
    {
        [JsonProperty("idOperacao")]
        public int Id_Operacao { get; set; }

        [JsonProperty("idDocumentoReceber")]
        public int Id_Documento_Receber { get; set; }

        [JsonProperty("valorMulta")]
        public decimal Valor_Multa { get; set; }

        [JsonProperty("valorJuros")]
        public decimal Valor_Juros { get; set; }

        [JsonProperty("valorDesconto")]
        public decimal Valor_Desconto { get; set; }

        [JsonProperty("valorTotal")]
        public decimal Valor_Total { get; set; }
    }

    /// <summary>
    /// A wrapper that carries several OperacaoRecebimentoModel entries under the single key
    /// recebimentos.
    /// </summary>
    public class ListOperacaoRecebimentoModel : ModelBase
    {
        /// <summary>
        /// Starts Recebimentos empty so callers can Add without a null check. Newtonsoft's default
        /// object-creation handling reuses this list and appends deserialized items to it, but an
        /// explicit JSON null for recebimentos still replaces it with null.
        /// </summary>
        public ListOperacaoRecebimentoModel()
        {
            Recebimentos = new List<OperacaoRecebimentoModel>();
        }

        [JsonProperty("recebimentos")]
        public List<OperacaoRecebimentoModel> Recebimentos { get; set; }
    }
}
