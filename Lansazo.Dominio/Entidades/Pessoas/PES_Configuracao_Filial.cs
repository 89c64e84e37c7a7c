/*
 * Holds the settings kept for one Id_Filial as an entity with no logic: a flat set of virtual
 * auto-properties grouped by regions. Scalar settings are plain or nullable values. Links to
 * fiscal operations, document models and series, bank accounts, billet and Pix setups, labels,
 * users and people are references to other entity classes. Every member is virtual so that the
 * FluentNHibernate mapping brought in above can place proxies over it. Nothing here validates
 * values or ties one member to another, so the code that reads these settings decides what each
 * combination means.
 */
using FluentNHibernate.Automapping;
using Lansazo.Framework.Util;
using Lansazo.Dominio.Entidades.Fiscal;
using Lansazo.Dominio.Entidades.Financeiro;
using Lansazo.Dominio.Entidades.Logistica;
using Lansazo.Dominio.Entidades.OrdemServico;
using Lansazo.Dominio.Entidades.GER;
using Lansazo.Dominio.Entidades.Sistema;
using System;

/// <summary>
/// Nome: PES_Configuracao_Filial
/// Descrição: ClasSe referente a tabela TB_PES_Configuracao_Filial
/// </summary>

namespace Lansazo.Dominio.Entidades.Pessoas
{
    public class PES_Configuracao_Filial : IEntidade
    {
        /// <summary>
        /// Id_Filial is a non-nullable short, so a newly built instance holds 0 until the key is
        /// assigned.
        /// </summary>
        public virtual short Id_Filial { get; set; }
        /// <summary>
        /// Id_Endereco_Estoque_Vendas is a bare nullable int rather than an entity reference. Null
        /// means no address is set, and no related object is loaded with it.
        /// </summary>
        public virtual int? Id_Endereco_Estoque_Vendas { get; set; }
        /// <summary>
        /// The tax codes and rates that follow are nullable. An unset value stays null instead of
        /// reading as zero, so callers must handle null before any arithmetic; for example,
        /// Aliquota_Pis null and Aliquota_Pis 0.00 are different states.
        /// </summary>
        public virtual short? Tipo_Preco_Venda { get; set; }
        public virtual short? Codigo_Regime_Tributario { get; set; }
        public virtual short? Situacao_Tributaria_Pis { get; set; }
        public virtual decimal? Aliquota_Pis { get; set; }
        public virtual short? Situacao_Tributaria_Cofins { get; set; }
        public virtual decimal? Aliquota_Cofins { get; set; }
        /// <summary>
        /// Alterna_Preco_Varejo_Atacado is a plain bool that starts false. Horario_Verao_Ativado
        /// and the other bool? members also have a third, unset state.
        /// </summary>
        public virtual bool Alterna_Preco_Varejo_Atacado { get; set; }
        public virtual bool? Horario_Verao_Ativado { get; set; }
        public virtual string Mensagem_Cupom_Fiscal { get; set; }
        /// <summary>
        /// Id_Regra_Tributacao and Id_Situacao_Tributaria_Simples_Nacional hold bare ids, unlike
        /// the FIS_Nop members below, which hold whole entities.
        /// </summary>
        public virtual short? Id_Regra_Tributacao { get; set; }
        public virtual short? Id_Situacao_Tributaria_Simples_Nacional { get; set; }
        public virtual decimal? Aliquota_Icms_Simples_Nacional { get; set; }
        public virtual short? Tipo_Tef { get; set; }
        public virtual bool? Cupom_Mania_Ativo { get; set; }
        public virtual bool? Forcar_Identificacao_Cliente_Pdv { get; set; }
        public virtual bool? Minas_Legal_Ativo { get; set; }

        /// <summary>
        /// The four Cod_ members are independent nullable short codes, and the class does not check
        /// that they form a consistent combination.
        /// </summary>
        public virtual short? Cod_Regra_Inc_Tributaria { get; set; }
        public virtual short? Cod_Metodo_Apropr_Credito { get; set; }
        public virtual short? Cod_Tipo_Contrib_Apurada { get; set; }
        public virtual short? Cod_Criterio_Escrituracao { get; set; }
        /// <summary>
        /// The flag and its text are stored separately, so Texto_Campo_Observacao keeps its value
        /// even while Usar_Campo_Observacao is false or null.
        /// </summary>
        public virtual bool? Usar_Campo_Observacao { get; set; }
        public virtual string Texto_Campo_Observacao { get; set; }
        public virtual short? Tipo_Mensagem_Promocional { get; set; }
        public virtual bool? ConcessaoCreditoDF { get; set; }
        public virtual short? Formato_Impressao { get; set; }

        #region Coniguracao nfe
        /// <summary>
        /// Ambiente is nullable and separate from Ambiente_Servico further down, so the two
        /// environments can hold different values.
        /// </summary>
        public virtual short? Ambiente { get; set; }
        /// <summary>
        /// Binary content is held as byte arrays on the entity itself, so whatever loads the row
        /// also gets the logo bytes.
        /// </summary>
        public virtual byte[] Imagem_Logo { get; set; }
        /// <summary>
        /// The certificate is kept twice, as the Arquivo_Certificado_Digital string and as the
        /// Certificado_Digital bytes, with its password as a string between them. The class does
        /// not keep the two forms in step.
        /// </summary>
        public virtual string Arquivo_Certificado_Digital { get; set; }
        public virtual string Senha_Certificado_Digital { get; set; }
        public virtual byte[] Certificado_Digital { get; set; }

        public virtual short? Versao_Layout_NFe { get; set; }
        /// <summary>
        /// Email_Automatico_NFe defaults to false. Destinarios_Emails is a single string, so any
        /// split into several addresses is done by the code that reads it.
        /// </summary>
        public virtual bool Email_Automatico_NFe { get; set; }
        public virtual string Destinarios_Emails { get; set; }
        public virtual string Mensagem_Padrao_Email_NFe { get; set; }
        public virtual string Texto_Observacao_Item_Icms_St { get; set; }
        #endregion

        #region Configuração nfse
        public virtual short? Ambiente_Servico { get; set; }
        /// <summary>
        /// ModeloDocumentoServico is null when no FIS_Modelo_Documento_Fiscal is linked.
        /// </summary>
        public virtual FIS_Modelo_Documento_Fiscal ModeloDocumentoServico { get; set; }
        public virtual bool Consultar_Num_Serie_PDV { get; set; }
        #endregion

        public virtual short? Enquadramento_Simples_Nacional { get; set; }
        /// <summary>
        /// Aliquota_Servico is a non-nullable decimal, so an unset rate reads as 0 rather than
        /// null, unlike the nullable rates above.
        /// </summary>
        public virtual decimal Aliquota_Servico { get; set; }
        public virtual string URL_N49 { get; set; }
        public virtual string Merchant_ID { get; set; }
        public virtual string Token_Api_Ibpt { get; set; }

        #region NFe Destinada

        /// <summary>
        /// Ultimo_NSU_NFe_Destinada starts at 0 and Ultima_Consulta_NFe_Destinada starts null. The
        /// class keeps no rule that ties the two together.
        /// </summary>
        public virtual long Ultimo_NSU_NFe_Destinada { get; set; }
        public virtual Nullable<DateTime> Ultima_Consulta_NFe_Destinada { get; set; }

        #endregion

        /// <summary>
        /// Integration tokens and URLs are plain strings, and null or empty has no meaning to the
        /// class itself.
        /// </summary>
        public virtual string Token_Api_Umovme { get; set; }
        public virtual string Url_Api_Umovme { get; set; }

        #region Forca De Vendas
        public virtual bool Integrar_Forca_Vendas { get; set; }
        public virtual bool Integrar_Variacoes_Produto_Forca_Vendas { get; set; }
        /// <summary>
        /// Tipo_Preco_Forca_Vendas can be null, while the two integration flags above it default to
        /// false.
        /// </summary>
        public virtual Nullable<short> Tipo_Preco_Forca_Vendas { get; set; }
        #endregion

        public virtual bool Controlar_Estoque_PDV { get; set; }

        public virtual bool Login_Inicial { get; set; }
        public virtual bool Habilitar_Controle_Mesas { get; set; }


        #region Notas de Operações
        /// <summary>
        /// Each Nop_ member is an independent reference to a FIS_Nop. Any of them may be null, and
        /// one FIS_Nop may be assigned to several members. Nop_Venda_Exportacao and
        /// Nop_Saida_Entrega_Venda_Futura further down are of the same kind.
        /// </summary>
        public virtual FIS_Nop Nop_Venda_Geral { get; set; }
        public virtual FIS_Nop Nop_Devolucao_Compra { get; set; }
        public virtual FIS_Nop Nop_Venda_Ecf { get; set; }
        public virtual FIS_Nop Nop_Saida_Consignacao { get; set; }
        public virtual FIS_Nop Nop_Saida_Transferencia { get; set; }
        public virtual FIS_Nop Nop_Compra_Geral { get; set; }
        public virtual FIS_Nop Nop_Devolucao_Venda { get; set; }
        public virtual FIS_Nop Nop_Entrada_Consignacao { get; set; }
        public virtual FIS_Nop Nop_Entrada_Transferencia { get; set; }
        public virtual FIS_Nop Nop_Saida_Remessa { get; set; }
        public virtual FIS_Nop Nop_Entrada_Remessa { get; set; }
        public virtual FIS_Nop Nop_Entrada_Desdobramento { get; set; }
        public virtual FIS_Nop Nop_Saida_Desdobramento { get; set; }
        public virtual FIS_Nop Nop_Saida_Perda_Desdobramento { get; set; }
        #endregion

        /// <summary>
        /// Nothing here updates Data_Hora_Alteracao when other members change, so the code that
        /// saves the row has to set it.
        /// </summary>
        public virtual DateTime? Data_Hora_Alteracao { get; set; }
        public virtual string Observacao_Padrao_Pedido { get; set; }
        public virtual string Observacao_Padrao_Consignacao { get; set; }
        public virtual string Observacao_Padrao_Ordem_Servico { get; set; }
        public virtual decimal Percentual_Taxa_Servico { get; set; }
        public virtual bool Gerar_Numero_Comandas { get; set; }
        public virtual bool Imprimir_Fechamento_Concluir { get; set; }
        /// <summary>
        /// Periodo_Limite_Compra is nullable but Valor_Limite_Compra is not, so a missing period is
        /// null while a missing amount reads as 0. PES_Entidade holds the same pair.
        /// </summary>
        public virtual short? Periodo_Limite_Compra { get; set; }
        public virtual decimal Valor_Limite_Compra { get; set; }
        /// <summary>
        /// These non-nullable shorts default to 0 on a new instance, so 0 has to be a valid value
        /// or be treated as unset by callers.
        /// </summary>
        public virtual short Tipo_Reajuste_Aquisicao { get; set; }
        public virtual short Tipo_Reajuste_Custo { get; set; }
        public virtual short Numero_Maximo_Comanda { get; set; }
        public virtual short Local_Entrega_Automatico_Delivery { get; set; }
        public virtual bool Vendedor_Obrigatorio { get; set; }
        /// <summary>
        /// Print and e-mail defaults use nullable Enumerados types, where null means no default is
        /// chosen. Tipo_Email_Padrao_Pedido further down reuses this same TipoImpressaoPedidoVenda
        /// enum.
        /// </summary>
        public virtual Enumerados.TipoImpressaoPedidoVenda? Tipo_Impressao_Padrao_Pedido { get; set; }
        public virtual Enumerados.TipoImpressaoConsignacao? Tipo_Impressao_Padrao_Consignacao { get; set; }


        public virtual decimal Valor_Exigir_Cpf_Pdv { get; set; }
        /// <summary>
        /// Id_Cliente_Padrao_Faturamento is a bare int id, whereas Cliente_Padrao_PreVenda further
        /// down is a full PES_Entidade reference.
        /// </summary>
        public virtual int Id_Cliente_Padrao_Faturamento { get; set; }

        public virtual LGT_Configuracao_Preco_Produto Configuracao_Preco_Padrao { get; set; }
        public virtual DateTime? Data_Inicio_Envio_BlocoX { get; set; }

        public virtual bool Num_Serie_Multiplas_Vendas { get; set; }
        public virtual bool Usuario_Caixa_Vendedor { get; set; }
        public virtual bool Permitir_Fechamento_Cego_Pdv { get; set; }
        /// <summary>
        /// Tempo_Espera_Contingencia is an int defaulting to 0. No unit or range is stated by the
        /// class.
        /// </summary>
        public virtual int Tempo_Espera_Contingencia { get; set; }
        public virtual bool Comprovante_Pendencia_Carne { get; set; }
        public virtual bool Usar_Difal_Icms_Custo_Produto { get; set; }
        public virtual bool Usar_Recuperaveis_Icms_Custo_Produto { get; set; }
        public virtual bool Usar_Recuperaveis_PisCofins_Custo_Produto { get; set; }
        public virtual bool Estoque_Pdv_Endereco_Padrao { get; set; }
        public virtual bool Validar_Est_Negativo_Pedido_Faturar { get; set; }
        public virtual bool Bloquear_Desconto_Subtotal_Promocao_Pdv { get; set; }
        /// <summary>
        /// This member, Conta_Bancaria_Mov_Caixa and Conta_Bancaria_Padrao_Pix_Tef are separate
        /// FIN_Conta_Bancaria references. They may point to the same account or stay null.
        /// </summary>
        public virtual FIN_Conta_Bancaria Conta_Bancaria_Padrao_Tranf_Bancaria { get; set; }
        public virtual short? Tipo_Padrao_Trans_Bancaria { get; set; }


        public virtual decimal Percentual_Credito_Icms_Simples_Nacional { get; set; }

        public virtual bool Permitir_Imp_Servico_Os_Pdv { get; set; }

        public virtual ORS_Servico_Exigibilidade Servico_Exigibildiade { get; set; }

        #region Migrate 
        /// <summary>
        /// The Migrate tokens each have a nullable validity DateTime. Nothing in the class compares
        /// a validity with the current time, so refreshing is left to callers.
        /// </summary>
        public virtual string Migrate_Access_Token { get; set; }
        public virtual string Migrate_Refresh_Token { get; set; }

        public virtual DateTime? Migrate_Access_Token_Validade { get; set; }
        public virtual DateTime? Migrate_Refresh_Token_Validade { get; set; }

        public virtual bool Integrar_Nota_Fiscal_Servico { get; set; }
        public virtual string Token_Api_Migrate { get; set; }
        public virtual int Indicador_Local_Prestacao_Servico { get; set; }
        public virtual string Url_Api_Migrate { get; set; }
        public virtual string Chave_Parceiro_Migrate { get; set; } 
        #endregion

        public virtual bool Destacar_Iss_Fora_Municipio { get; set; }
        public virtual bool Incentivador_Cultural { get; set; }

        public virtual short? Codigo_Regime_Tributario_Especial_NFSe { get; set; }
        public virtual bool Vale_Credito_Desc_Subtotal { get; set; }
        /// <summary>
        /// Perc_Max_Vale_Credito_Desc_Subtotal keeps its value regardless of
        /// Vale_Credito_Desc_Subtotal, and it is not reset when the flag is false.
        /// </summary>
        public virtual decimal Perc_Max_Vale_Credito_Desc_Subtotal { get; set; }

        public virtual bool Nao_Descontar_Icms_Desonerado_Nota_Fiscal { get; set; }


        public virtual Enumerados.TipoImpressaoOrdemServico? Tipo_Impressao_Padrao_Ordem_Servico { get; set; }
        public virtual Enumerados.TipoImpressaoOrdemCompra? Tipo_Impressao_Padrao_Ordem_Compra { get; set; }

        public virtual Enumerados.TipoImpressaoPedidoVenda? Tipo_Email_Padrao_Pedido { get; set; }
        public virtual Enumerados.TipoImpressaoConsignacao? Tipo_Email_Padrao_Consignacao { get; set; }
        public virtual Enumerados.TipoImpressaoOrdemServico? Tipo_Email_Padrao_Ordem_Servico { get; set; }
        public virtual Enumerados.TipoImpressaoOrdemCompra? Tipo_Email_Padrao_Ordem_Compra { get; set; }

        public virtual string Observacao_Padrao_Ordem_Compra { get; set; }

        public virtual bool Usar_Vendedor_Filial_Autorizada_Pdv { get; set; }

        public virtual bool Imprimir_Segunda_Via_Nfce_Contingencia { get; set; }
        public virtual bool Manter_Contingencia_Manual_Ativa_Nfce { get; set; }

        public virtual short Tipo_Comprovante_Finalizacao_Pdv { get; set; }
        
        public virtual bool Comprovante_Recebimento_Pendentes { get; set; }
        public virtual bool Comprovante_Recebimento_Reduzido { get; set; }

        public virtual FIN_Conta_Bancaria Conta_Bancaria_Mov_Caixa { get; set; }

        public virtual bool Forca_Vendas_Preco_Desc_Produto { get; set; }

        public virtual FIS_Nop Nop_Venda_Exportacao { get; set; }

        /// <summary>
        /// Both members reference GER_Etiquetas_Termicas, so they can name different labels or the
        /// same one.
        /// </summary>
        public virtual GER_Etiquetas_Termicas Etiqueta_Produto_Padrao { get; set; }
        public virtual GER_Etiquetas_Termicas Etiqueta_Pdv_Padrao { get; set; }

        /// <summary>
        /// The flag and Configuracao_Boleto_Padrao are independent, so the flag may be true while
        /// the configuration is null. Emitir_Cobranca_Pix_Apos_Nota and its Pix configuration are
        /// paired the same way.
        /// </summary>
        public virtual bool Emitir_Boleto_Apos_Nota { get;set; }
        public virtual FIN_Configuracao_Boleto Configuracao_Boleto_Padrao { get; set; }

        public virtual FIS_Serie_Documento_Fiscal Serie_Padrao_Faturamento { get; set; }
        public virtual FIS_Serie_Documento_Fiscal Serie_Padrao_Nfs_Faturamento { get; set; }
        public virtual bool Cancelar_Pre_Vendas_Pendentes { get; set; }
        /// <summary>
        /// Horas_Tolerancia_Cancelar_Prevendas keeps its value even while
        /// Cancelar_Pre_Vendas_Pendentes is false.
        /// </summary>
        public virtual short Horas_Tolerancia_Cancelar_Prevendas { get; set; }

        public virtual FIS_Nop Nop_Saida_Entrega_Venda_Futura { get; set; }
        public virtual bool Compartilhar_Nota_Whatsapp { get; set; }

        /// <summary>
        /// The two Pedido_Faturamento_ flags are independent bools, and the class allows both to be
        /// true at once.
        /// </summary>
        public virtual bool Pedido_Faturamento_Finalizar_Direto { get; set; }
        public virtual bool Pedido_Faturamento_Abrir_Pedido { get; set; }

        /// <summary>
        /// The default seller is a SIS_Usuario, while the default customer below is a PES_Entidade.
        /// </summary>
        public virtual SIS_Usuario Vendedor_Padrao_PreVenda { get; set; }

        public virtual PES_Entidade Cliente_Padrao_PreVenda { get; set; }

        public virtual bool Solicitar_Lote_Validade { get; set; }
        public virtual bool Incluir_Nf_Arquivos_Fiscais { get;set; }
        public virtual string Texto_Confissao_Divida { get; set; }
        public virtual bool Imprimir_Via_Filial_Parcelas { get; set; }

        public virtual decimal Percentual_Base_Difal_Custo { get; set; }

        public virtual bool Solicitar_Dados_Consumidor_Nfce { get; set; }
        public virtual bool Cancelar_Operacao_Nfce_Rejeitada { get; set; }

        public virtual decimal Percentual_Lucro_Minimo_Pedido { get; set; }

        public virtual bool Autorizar_Operacao_Codigo_Autorizacao { get; set; }
        public virtual bool Permite_Alterar_Tipo_Autorizacao { get; set; }

        public virtual bool Imprimir_Segunda_Via_Comp_Recebimento { get; set; }
        public virtual bool Nao_Fechar_Caixa_Operacoes_Abertas { get; set; }

        public virtual FIN_Conta_Bancaria Conta_Bancaria_Padrao_Pix_Tef { get; set; }

        public virtual bool Validar_Prazo_Nfe_Destinada { get; set; }

        public virtual short? Operacao_Nf_Incluir_Sped { get; set; }

        public virtual bool Sempre_Incluir_Cest_Xml { get; set; }

        public virtual FIN_Configuracao_Cobranca_Pix Configuracao_Cobranca_Pix_Padrao { get; set; }
        public virtual bool Emitir_Cobranca_Pix_Apos_Nota { get;set; }

        /// <summary>
        /// The five Reservar_Estoque_ flags are independent, one per kind of operation, and each
        /// defaults to false.
        /// </summary>
        public virtual bool Reservar_Estoque_Pedido_Venda { get; set; }
        public virtual bool Reservar_Estoque_Ordem_Servico { get; set; }
        public virtual bool Reservar_Estoque_Loja_Virtual { get; set; }
        public virtual bool Reservar_Estoque_Venda_Flex { get; set; }
        public virtual bool Reservar_Estoque_Orcamento { get; set; }

        public virtual string Url_Envio_Imagem { get; set; }

        public virtual int Codigo_Produto_Anymarket_Integracoes { get; set;}

        public virtual string Codigo_Receita_Uf { get; set; }

        #region Sped Fiscal

        /// <summary>
        /// The SPED codes and descriptions are stored in pairs of free strings, and nothing checks
        /// that a description matches its code.
        /// </summary>
        public virtual string Sped_Codigo_Ajuste_Credito { get; set; }

        public virtual string Sped_Descricao_Ajuste_Credito { get; set; }

        public virtual string Sped_Codigo_Ajuste_Debito { get; set; }

        public virtual string Sped_Descricao_Ajuste_Debito { get; set; }

        public virtual string Sped_Codigo_Declaracao_Isento { get; set; }

        public virtual string Sped_Descricao_Declaracao_Isento { get; set; }

        public virtual string Sped_Codigo_Declaracao_Imune { get; set; }

        public virtual string Sped_Descricao_Declaracao_Imune { get; set; }

        public virtual string Sped_Codigo_Declaracao_Reducao { get; set; }

        public virtual string Sped_Descricao_Declaracao_Reducao { get; set; }
        #endregion

        #region Sped Contrib
        public virtual string Sped_Contrib_Cod_Rec_Cumulativa_Pis {get;set;}

        public virtual string Sped_Contrib_Cod_Rec_Nao_Cumulativa_Pis { get; set; }

        public virtual string Sped_Contrib_Cod_Rec_Cumulativa_Cofins { get; set; }

        public virtual string Sped_Contrib_Cod_Rec_Nao_Cumulativa_Cofins { get; set; }

        /// <summary>
        /// Sped_Gerar_Registro_C170_Todas_Notas sits beside the per-direction C170 flags, and the
        /// class does not derive any one of them from the others.
        /// </summary>
        public virtual bool Sped_Gerar_Registro_C170_Notas_Saida { get; set; }

        public virtual bool Sped_Gerar_Registro_C170_Notas_Entrada { get; set; }

        public virtual bool Sped_Gerar_Registro_C170_Todas_Notas { get; set; }

        public virtual bool Sped_Gerar_Registro_C170_Entrada_Terceiros { get; set; }

        public virtual bool Sped_Gerar_Registro_1601 { get; set; }

        public virtual bool Sped_Contrib_Gerar_Registro_C100_Todos_Cst { get; set; }

        public virtual bool Sped_Gerar_Registro_C110 { get; set; }
        #endregion

        /// <summary>
        /// Each integration keeps its flag and URL separately, so the URL survives when the flag is
        /// false.
        /// </summary>
        public virtual bool Integrar_Sac_Fiscal { get; set; }

        public virtual string Url_Sac_Fiscal { get; set; }

        public virtual bool Integrar_Classificacao_Fiscal { get; set; }

        public virtual string Url_Classificacao_Fiscal { get; set; }

        public virtual bool Integrar_Imendes { get; set; }
        public virtual string Url_Imendes { get; set; }
        public virtual string Usuario_Imendes { get; set; }
        public virtual string Senha_Imendes { get; set; }

        public virtual bool Integrar_Dominio_Contabil { get; set; }
        public virtual string Dominio_Chave_Contabilidade { get; set; }
        public virtual string Dominio_Token { get; set; }
        public virtual DateTime? Dominio_Data_Expiracao_Token { get; set; }

        public virtual string Dominio_Chave_Integracao { get; set; }

        /// <summary>
        /// The Scanntech settings hold three separate URL strings plus credentials.
        /// Itervalo_Scanntech defaults to 0, and DataInicio_Scanntech stays null until set.
        /// </summary>
        public virtual bool Integrar_Scanntech { get; set; }
        public virtual string Url1_Scanntech { get; set; }
        public virtual string Url2_Scanntech { get; set; }
        public virtual string Url3_Scanntech { get; set; }
        public virtual string Usuario_Scanntech { get; set; }
        public virtual string Senha_Scanntech { get; set; }
        public virtual string Empresa_Scanntech { get; set; }
        public virtual string Local_Scanntech { get; set; }
        public virtual int Itervalo_Scanntech { get; set; }
        public virtual DateTime? DataInicio_Scanntech { get; set; }
    }
}
