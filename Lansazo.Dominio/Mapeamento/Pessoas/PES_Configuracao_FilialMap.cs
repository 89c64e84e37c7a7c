/*
 * Maps the per-branch configuration entity onto one table with Fluent NHibernate, so each branch's
 * settings are loaded and saved as a single row keyed by the branch id. All the work happens in
 * the map's constructor. It declares the table, the assigned key, the scalar columns with their
 * schema hints (length, precision, nullability, default, SQL type), the enum columns, the binary
 * blobs, and the many-to-one links to other entities. NHibernate reads these declarations once,
 * when the session factory is built, not on each query. The hints shape generated DDL and
 * parameter sizes, while the entity's own property values are what get written.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Pessoas;

namespace Lansazo.Dominio.Mapeamento.Pessoas
{
    /// <summary>
    /// Fluent NHibernate mapping for PES_Configuracao_Filial; the generic argument ties each lambda
    /// below to that entity's properties, so a renamed property fails to compile here rather than
    /// at runtime.
    /// </summary>
    public class PES_Configuracao_FilialMap : ClassMap<PES_Configuracao_Filial>
    {
        /// <summary>
        /// The constructor is the whole mapping: it runs when this map is added to the Fluent
        /// configuration, and the order of the calls does not change the mapping.
        /// </summary>
        public PES_Configuracao_FilialMap()
        {
            // Every property below is read from and written to this one table.
            Table("configuracao_filial");
            // The key is assigned, so NHibernate never generates it and callers must set Id_Filial
            // before saving; a second row with the same id is rejected by the primary key, which
            // keeps one configuration row per branch.
            Id(x => x.Id_Filial, "id_filial").GeneratedBy.Assigned();

            // Mapped as a plain value, not through References, so the entity carries only the raw
            // key and NHibernate does no join, proxy or cascade for it; the same holds for
            // Id_Regra_Tributacao and the other Id_ columns mapped with Map.
            Map(x => x.Id_Endereco_Estoque_Vendas, "id_endereco_estoque_vendas");
            Map(x => x.Tipo_Preco_Venda, "tipo_preco_venda");
            Map(x => x.Codigo_Regime_Tributario, "codigo_regime_tributario");
            Map(x => x.Situacao_Tributaria_Pis, "situacao_tributaria_pis");
            // Precision 5 and scale 2 allow at most three integer digits and two decimals, so the
            // largest storable rate is 999.99; a rate such as 1.65 fits exactly, but one with
            // three decimals does not.
            Map(x => x.Aliquota_Pis, "aliquota_pis").Precision(5).Scale(2);
            Map(x => x.Situacao_Tributaria_Cofins, "situacao_tributaria_cofins");
            // Same 5,2 limit as the PIS rate above, up to 999.99.
            Map(x => x.Aliquota_Cofins, "aliquota_cofins").Precision(5).Scale(2);
            Map(x => x.Alterna_Preco_Varejo_Atacado, "alterna_preco_varejo_atacado");
            Map(x => x.Horario_Verao_Ativado, "horario_verao_ativado");
            // Length only sets the generated column size and the parameter size, here 80
            // characters; longer text is not cut by this mapping.
            Map(x => x.Mensagem_Cupom_Fiscal, "mensagem_cupom_fiscal").Length(80);
            Map(x => x.Id_Regra_Tributacao, "id_regra_tributacao");
            Map(x => x.Id_Situacao_Tributaria_Simples_Nacional, "id_situacao_tributaria_simples_nacional");
            // Shares the 5,2 range of the other rates, so values above 999.99 cannot be stored.
            Map(x => x.Aliquota_Icms_Simples_Nacional, "aliquota_icms_simples_nacional").Precision(5).Scale(2);
            Map(x => x.Tipo_Tef, "tipo_tef");
            Map(x => x.Cupom_Mania_Ativo, "cupom_mania_ativo");
            Map(x => x.Forcar_Identificacao_Cliente_Pdv, "forcar_identificacao_cliente_pdv");
            Map(x => x.Minas_Legal_Ativo, "minas_legal_ativo");
            Map(x => x.Cod_Regra_Inc_Tributaria, "cod_regra_inc_tributaria");
            Map(x => x.Cod_Metodo_Apropr_Credito, "cod_metodo_apropr_credito");
            Map(x => x.Cod_Tipo_Contrib_Apurada, "cod_tipo_contrib_apurada");
            Map(x => x.Cod_Criterio_Escrituracao, "cod_criterio_escrituracao");
            Map(x => x.Usar_Campo_Observacao, "usar_campo_observacao");
            // Observation text is bounded at 500 characters in the generated schema.
            Map(x => x.Texto_Campo_Observacao, "texto_campo_observacao").Length(500);
            Map(x => x.Tipo_Mensagem_Promocional, "tipo_mensagem_promocional");
            Map(x => x.ConcessaoCreditoDF, "ConcessaoCreditoDF");
            Map(x => x.Formato_Impressao, "formato_impressao");
            Map(x => x.Ambiente, "ambiente");
            Map(x => x.Arquivo_Certificado_Digital, "arquivo_certificado_digital");
            Map(x => x.Senha_Certificado_Digital, "senha_certificado_digital").Length(80);
            // BinaryBlobType stores the property as a large binary object, so the whole byte
            // content is read and written with the row rather than through a size-limited binary
            // column.
            Map(x => x.Certificado_Digital, "certificado_digital").CustomType<NHibernate.Type.BinaryBlobType>();
            // Property and column names differ here, so HQL and criteria queries must use
            // Versao_Layout_NFe while raw SQL uses the column name.
            Map(x => x.Versao_Layout_NFe, "versao");
            // Stored as a blob in the same way as the certificate bytes above.
            Map(x => x.Imagem_Logo, "imagem_logo").CustomType<NHibernate.Type.BinaryBlobType>();
            // Default only affects generated DDL; NHibernate still inserts the property's own
            // value, so the default matters only for rows written outside NHibernate or when the
            // column is added to a table that already has rows.
            Map(x => x.Email_Automatico_NFe, "email_nfe_automatico").Default("True");
            // The SQL type is overridden to text, so the generated column is unbounded instead of
            // a length-limited string column.
            Map(x => x.Mensagem_Padrao_Email_NFe, "texto_padrao_email_nfe").Default(string.Empty).CustomSqlType("text");
            Map(x => x.Texto_Observacao_Item_Icms_St, "texto_observacao_item_icms_st").Length(500);
            Map(x => x.Ambiente_Servico, "ambiente_servico");
            // NOT NULL plus a default lets schema generation add this column to a table that
            // already holds rows; the entity must still never send null, or the insert or update
            // fails.
            Map(x => x.Consultar_Num_Serie_PDV, "consultar_num_serie_pdv").Not.Nullable().Default("true");
            Map(x => x.Enquadramento_Simples_Nacional, "enquadramento_simples_nacional");
            Map(x => x.Aliquota_Servico, "aliquota_servico").Precision(5).Scale(2);
            Map(x => x.URL_N49, "url_n49");
            Map(x => x.Merchant_ID, "merchant_id");
            // Another property whose column name differs from it; queries go by the property name.
            Map(x => x.Token_Api_Ibpt, "token");
            Map(x => x.Ultimo_NSU_NFe_Destinada, "ultimo_nsu_nfe_destinada");
            Map(x => x.Ultima_Consulta_NFe_Destinada, "ultima_consulta_nfe_destinada");
            // 200-character bound applies only to schema generation and parameter sizing.
            Map(x => x.Token_Api_Umovme, "token_api_umovme").Length(200);
            Map(x => x.Url_Api_Umovme, "url_api_umovme ").Length(200);
            Map(x => x.Integrar_Forca_Vendas, "integrar_forca_vendas ").Length(200);
            Map(x => x.Integrar_Variacoes_Produto_Forca_Vendas, "integrar_variacoes_produto_forca_Vendas ").Length(200);
            Map(x => x.Tipo_Preco_Forca_Vendas, "tipo_preco_forca_vendas");
            Map(x => x.Controlar_Estoque_PDV, "").Not.Nullable().Default("True");
            Map(x => x.Login_Inicial, "").Not.Nullable().Default("False");

            // Required flag with a default for existing rows, like the other Not.Nullable
            // booleans.
            Map(x => x.Habilitar_Controle_Mesas, "habilitar_controle_mesas").Not.Nullable().Default("False");
            Map(x => x.Data_Hora_Alteracao, "data_hora_alteracao");
            Map(x => x.Codigo_Receita_Uf, "codigo_receita_uf").Length(100);
            // The three default observation texts each allow up to 5000 characters in the
            // generated schema.
            Map(x => x.Observacao_Padrao_Pedido, "observacao_padrao_pedido").Length(5000);
            Map(x => x.Observacao_Padrao_Consignacao, "observacao_consignacao").Length(5000);
            Map(x => x.Observacao_Padrao_Ordem_Servico, "observacao_ordem_servico").Length(5000);
            // Precision 7 and scale 4 give three integer digits and four decimals, up to 999.9999.
            Map(x => x.Percentual_Taxa_Servico, "percentual_taxa_servico").Precision(7).Scale(4);
            // Required with a default, so rows created outside NHibernate still receive a value.
            Map(x => x.Gerar_Numero_Comandas, "gerar_numero_comandas").Not.Nullable().Default("False");
            Map(x => x.Imprimir_Fechamento_Concluir, "imprimir_fechamento_concluir").Not.Nullable().Default("False");

            // Explicitly nullable, so a row may leave the purchase-limit period unset; the paired
            // value on the next line is nullable too.
            Map(x => x.Periodo_Limite_Compra, "periodo_limite_compra").Nullable();
            Map(x => x.Valor_Limite_Compra, "valor_limite_compra").Nullable();
            // The property name (Reajuste) and the column name (calculo_preco) differ, as they do
            // for the cost line that follows.
            Map(x => x.Tipo_Reajuste_Aquisicao, "tipo_calculo_preco_aquisicao");
            Map(x => x.Tipo_Reajuste_Custo, "tipo_calculo_preco_custo");
            Map(x => x.Numero_Maximo_Comanda, "numero_maximo_comanda");
            Map(x => x.Local_Entrega_Automatico_Delivery, "local_entrega_automatico_delivery");
            Map(x => x.Vendedor_Obrigatorio, "vendedor_obrigatorio");

            // CustomType with the enum type stores the enum's numeric value instead of its name,
            // and the column may hold null when no default print type is chosen.
            Map(x => x.Tipo_Impressao_Padrao_Pedido, "tipo_impr_padrao_pedido")
                .CustomType<Entidades.Enumerados.TipoImpressaoPedidoVenda>().Nullable();

            // Same numeric-enum storage as the order print type, with its own enum.
            Map(x => x.Tipo_Impressao_Padrao_Consignacao, "tipo_impr_padrao_consignacao")
                .CustomType<Entidades.Enumerados.TipoImpressaoConsignacao>().Nullable();

            // Precision 15 and scale 2 leave thirteen integer digits, enough for any money
            // threshold the screens are likely to use.
            Map(x => x.Valor_Exigir_Cpf_Pdv, "valor_exigir_cpf_pdv").Precision(15).Scale(2);

            Map(x => x.Id_Cliente_Padrao_Faturamento, "id_cliente_padrao_faturamento");
            Map(x => x.Data_Inicio_Envio_BlocoX, "data_inicio_envio_blocox");
            Map(x => x.Num_Serie_Multiplas_Vendas, "num_serie_multiplas_vendas");
            Map(x => x.Usuario_Caixa_Vendedor, "usuario_caixa_vendedor");

            Map(x => x.Permitir_Fechamento_Cego_Pdv, "permitir_fechamento_cego_pdv");
            Map(x => x.Tempo_Espera_Contingencia, "tempo_espera_contingencia");
            Map(x => x.Comprovante_Pendencia_Carne, "comprovante_pendencia_carne");
            Map(x => x.Sped_Codigo_Ajuste_Credito, "sped_codigo_ajuste_credito");
            Map(x => x.Sped_Descricao_Ajuste_Credito, "sped_descricao_ajuste_credito");
            Map(x => x.Sped_Codigo_Ajuste_Debito, "sped_codigo_ajuste_debito");
            Map(x => x.Sped_Descricao_Ajuste_Debito, "sped_descricao_ajuste_debito");
            Map(x => x.Sped_Codigo_Declaracao_Isento, "sped_codigo_declaracao_isento");
            Map(x => x.Sped_Descricao_Declaracao_Isento, "sped_descricao_declaracao_isento");
            Map(x => x.Sped_Codigo_Declaracao_Imune, "sped_codigo_declaracao_imune");
            Map(x => x.Sped_Descricao_Declaracao_Imune, "sped_descricao_declaracao_imune");
            Map(x => x.Sped_Codigo_Declaracao_Reducao, "sped_codigo_declaracao_reducao");
            Map(x => x.Sped_Descricao_Declaracao_Reducao, "sped_descricao_declaracao_reducao");
            Map(x => x.Sped_Contrib_Cod_Rec_Nao_Cumulativa_Pis, "sped_contrib_cod_rec_nao_cumulativa_pis");
            Map(x => x.Sped_Contrib_Cod_Rec_Cumulativa_Pis, "sped_contrib_cod_rec_cumulativa_pis");
            Map(x => x.Sped_Contrib_Cod_Rec_Nao_Cumulativa_Cofins, "sped_contrib_cod_rec_nao_cumulativa_cofins");
            Map(x => x.Sped_Contrib_Cod_Rec_Cumulativa_Cofins, "sped_contrib_cod_rec_cumulativa_cofins");
            Map(x => x.Usar_Difal_Icms_Custo_Produto, "usar_difal_icms_custo");
            Map(x => x.Usar_Recuperaveis_Icms_Custo_Produto, "usar_recuperaveis_icms_custo");
            Map(x => x.Usar_Recuperaveis_PisCofins_Custo_Produto, "usar_recuperaveis_piscofins_custo");

            Map(x => x.Estoque_Pdv_Endereco_Padrao, "estoque_pdv_endereco_padrao");
            Map(x => x.Validar_Est_Negativo_Pedido_Faturar, "validar_est_negativo_pedido_faturar");
            Map(x => x.Bloquear_Desconto_Subtotal_Promocao_Pdv, "bloquear_desconto_subtotal_promocao_pdv");
            Map(x => x.Tipo_Padrao_Trans_Bancaria, "tipo_padrao_trans_bancaria");
            Map(x => x.Percentual_Credito_Icms_Simples_Nacional, "percentual_credito_icms_simples_nacional");
            // References creates a many-to-one link through this foreign key column; by default
            // Fluent NHibernate loads the target lazily, so it is fetched only when the property
            // is first read.
            References(x => x.ModeloDocumentoServico, "id_modelo_documento_servico");
            Map(x => x.Permitir_Imp_Servico_Os_Pdv, "permitir_imp_servico_os_pdv");
            Map(x => x.Migrate_Access_Token, "migrate_access_token");
            Map(x => x.Migrate_Refresh_Token, "migrate_refresh_token");
            Map(x => x.Migrate_Access_Token_Validade, "migrate_access_token_validade");
            Map(x => x.Migrate_Refresh_Token_Validade, "migrate_refresh_token_validade");
            Map(x => x.Integrar_Nota_Fiscal_Servico, "integrar_nota_fiscal_servico");
            Map(x => x.Token_Api_Migrate, "token_nota_fiscal_servico");
            Map(x => x.Url_Api_Migrate, "url_api_migrate");
            Map(x => x.Chave_Parceiro_Migrate, "migrate_chave_parceiro");
            Map(x => x.Indicador_Local_Prestacao_Servico, "indicador_local_prestacao_servico");
            Map(x => x.Vale_Credito_Desc_Subtotal, "vale_credito_desc_subtotal");
            Map(x => x.Perc_Max_Vale_Credito_Desc_Subtotal, "perc_max_vale_credito_desc_subtotal");
            Map(x => x.Url_Envio_Imagem, "url_envio_imagem").Length(200);
            Map(x => x.Codigo_Produto_Anymarket_Integracoes, "codigo_produto_anymarket_integracoes");
            Map(x => x.Nao_Descontar_Icms_Desonerado_Nota_Fiscal, "nao_descontar_icms_desonerado_nota_fiscal");
            // Numeric enum storage, nullable like the order and consignment print types.
            Map(x => x.Tipo_Impressao_Padrao_Ordem_Servico, "tipo_impr_padrao_ordem_servico")
               .CustomType<Entidades.Enumerados.TipoImpressaoOrdemServico>().Nullable();
            Map(x => x.Tipo_Impressao_Padrao_Ordem_Compra, "tipo_impr_padrao_ordem_compra")
               .CustomType<Entidades.Enumerados.TipoImpressaoOrdemCompra>().Nullable();
            // The e-mail default for orders reuses the print enum, so print and e-mail defaults
            // share the same set of values.
            Map(x => x.Tipo_Email_Padrao_Pedido, "tipo_padrao_email_pedido")
               .CustomType<Entidades.Enumerados.TipoImpressaoPedidoVenda>().Nullable();
            // The e-mail defaults for consignment, service order and purchase order likewise reuse
            // their matching print enums.
            Map(x => x.Tipo_Email_Padrao_Consignacao, "tipo_padrao_email_consignacao")
               .CustomType<Entidades.Enumerados.TipoImpressaoConsignacao>().Nullable();
            Map(x => x.Tipo_Email_Padrao_Ordem_Servico, "tipo_padrao_email_ordem_servico")
               .CustomType<Entidades.Enumerados.TipoImpressaoOrdemServico>().Nullable();
            Map(x => x.Tipo_Email_Padrao_Ordem_Compra, "tipo_padrao_email_ordem_compra")
               .CustomType<Entidades.Enumerados.TipoImpressaoOrdemCompra>().Nullable();

            // Purchase-order observation shares the 5000-character bound of the other default
            // observations.
            Map(x => x.Observacao_Padrao_Ordem_Compra, "observacao_ordem_compra").Length(5000);
            Map(x => x.Usar_Vendedor_Filial_Autorizada_Pdv, "usar_vendedor_filial_autorizada_pdv");
            Map(x => x.Imprimir_Segunda_Via_Nfce_Contingencia, "imprimir_segunda_via_nfce_contingencia");
            Map(x => x.Manter_Contingencia_Manual_Ativa_Nfce, "manter_contingencia_manual_ativa_nfce");

            // Many-to-one link through its foreign key column, loaded lazily by default like the
            // other References.
            References(x => x.Servico_Exigibildiade, "id_exigilidade_nf_servico");
            Map(x => x.Destacar_Iss_Fora_Municipio, "destacar_iss_fora_municipio");
            Map(x => x.Destinarios_Emails, "emails_destinatarios_nfe");
            Map(x => x.Tipo_Comprovante_Finalizacao_Pdv, "tipo_comprovante_finalizacao_pdv");
            Map(x => x.Incentivador_Cultural, "incentivador_cultural");
            References(x => x.Conta_Bancaria_Mov_Caixa, "id_conta_bancaria_mov_caixa");
            Map(x => x.Codigo_Regime_Tributario_Especial_NFSe, "codigo_regime_tributario_especial_nfse");
            Map(x => x.Comprovante_Recebimento_Pendentes, "comprovante_recebimento_pendentes");
            // Each of these References is a separate nullable foreign key; setting the property to
            // another entity changes only this row's key column and does not save the target.
            References(x => x.Etiqueta_Produto_Padrao, "id_etiqueta_produto_padrao");
            References(x => x.Etiqueta_Pdv_Padrao, "id_etiqueta_pdv_padrao");
            References(x => x.Configuracao_Boleto_Padrao, "id_configuracao_boleto_padrao");
            References(x => x.Serie_Padrao_Faturamento, "id_serie_padrao_faturamento");
            References(x => x.Serie_Padrao_Nfs_Faturamento, "id_serie_padrao_nfs_faturamento");
            Map(x => x.Forca_Vendas_Preco_Desc_Produto, "forca_vendas_preco_desc_prod");
            Map(x => x.Emitir_Boleto_Apos_Nota, "emitir_boleto_apos_nota");
            Map(x => x.Integrar_Sac_Fiscal, "integrar_sac_fiscal");
            Map(x => x.Url_Sac_Fiscal, "url_sac_fiscal");
            Map(x => x.Cancelar_Pre_Vendas_Pendentes, "cancelar_prevendas_pendentes");
            Map(x => x.Horas_Tolerancia_Cancelar_Prevendas, "horas_tolerancia_cancelar_prevendas");
            // The default pre-sale customer and salesperson are full entity links, not raw ids, so
            // code can navigate to them directly.
            References(x => x.Cliente_Padrao_PreVenda, "id_cliente_padrao_pre_venda");
            References(x => x.Vendedor_Padrao_PreVenda, "id_vendedor_padrao_pre_venda");

            Map(x => x.Integrar_Classificacao_Fiscal, "integrar_classificacao_fiscal");
            Map(x => x.Url_Classificacao_Fiscal, "url_classificacao_fiscal");
            Map(x => x.Sped_Gerar_Registro_C170_Notas_Saida, "sped_gerar_registro_c170_notas_saida");
            Map(x => x.Sped_Gerar_Registro_C170_Notas_Entrada, "sped_gerar_registro_c170_notas_entrada");
            Map(x => x.Compartilhar_Nota_Whatsapp, "compartilhar_nota_whatsapp");
            Map(x => x.Url_Imendes, "url_imendes");
            Map(x => x.Integrar_Imendes, "integrar_imendes");
            Map(x => x.Usuario_Imendes, "usuario_imendes");
            Map(x => x.Senha_Imendes, "senha_imendes");
            Map(x => x.Pedido_Faturamento_Finalizar_Direto, "pedido_faturamento_finalizar_direto");
            Map(x => x.Pedido_Faturamento_Abrir_Pedido, "pedido_faturamento_abrir_pedido");
            Map(x => x.Solicitar_Lote_Validade, "solicitar_lote_validade");
            Map(x => x.Incluir_Nf_Arquivos_Fiscais, "incluir_nf_arquivos_fiscais");
            // Overridden to text like the default e-mail message, so the generated column has no
            // fixed length.
            Map(x => x.Texto_Confissao_Divida, "texto_confissao_divida").Default(string.Empty).CustomSqlType("text");
            Map(x => x.Imprimir_Via_Filial_Parcelas, "imprimir_via_filial_parcelas");
            // Same 7,4 range as the service-fee percentage, up to 999.9999.
            Map(x => x.Percentual_Base_Difal_Custo, "percentual_base_difal_custo").Precision(7).Scale(4);
            Map(x => x.Sped_Gerar_Registro_C170_Todas_Notas, "sped_gerar_registro_c170_todas_notas");
            Map(x => x.Solicitar_Dados_Consumidor_Nfce, "solicitar_dados_consumidor_nfce");
            Map(x => x.Sped_Gerar_Registro_C170_Entrada_Terceiros, "sped_registro_c170_entrada_terceiros");
            Map(x => x.Sped_Gerar_Registro_1601, "sped_gerar_registro_1601");
            Map(x => x.Cancelar_Operacao_Nfce_Rejeitada, "cancelar_operacao_nfce_rejeitada");
            // Precision 11 and scale 2 allow nine integer digits, up to 999,999,999.99.
            Map(x => x.Percentual_Lucro_Minimo_Pedido, "percentual_lucro_minimo_pedido").Precision(11).Scale(2);
            Map(x => x.Autorizar_Operacao_Codigo_Autorizacao, "autorizar_operacao_codigo_autorizacao");
            Map(x => x.Permite_Alterar_Tipo_Autorizacao, "permite_alterar_tipo_autorizacao");
            Map(x => x.Imprimir_Segunda_Via_Comp_Recebimento, "imprimir_segunda_via_comp_recebimento");
            Map(x => x.Sped_Contrib_Gerar_Registro_C100_Todos_Cst, "sped_contrib_gerar_registro_c100_todos_cst");
            Map(x => x.Sped_Gerar_Registro_C110, "sped_gerar_registro_c110");
            // Required with a default, so rows that existed before the column was added still read
            // a defined value.
            Map(x => x.Integrar_Dominio_Contabil, "integrar_dominio_contabil").Not.Nullable().Default("False");
            Map(x => x.Dominio_Chave_Contabilidade, "dominio_chave_contabilidade");
            Map(x => x.Dominio_Token, "dominio_token");
            Map(x => x.Dominio_Data_Expiracao_Token, "dominio_data_expiracao_token");
            Map(x => x.Dominio_Chave_Integracao, "dominio_chave_integracao");
            Map(x => x.Nao_Fechar_Caixa_Operacoes_Abertas, "nao_fechar_caixa_operacoes_abertas");
            Map(x => x.Comprovante_Recebimento_Reduzido, "comprovante_recebimento_reduzido");
            Map(x => x.Integrar_Scanntech, "integrar_scanntech");
            Map(x => x.Url1_Scanntech, "url1_scanntech");
            Map(x => x.Url2_Scanntech, "url2_scanntech");
            Map(x => x.Url3_Scanntech, "url3_scanntech");
            Map(x => x.Usuario_Scanntech, "usuario_scanntech");
            Map(x => x.Senha_Scanntech, "senha_scanntech");
            Map(x => x.Empresa_Scanntech, "empresa_scanntech");
            Map(x => x.Local_Scanntech, "local_scanntech");
            Map(x => x.Itervalo_Scanntech, "itervalo_scanntech");
            Map(x => x.DataInicio_Scanntech, "datainicio_scanntech");
            Map(x => x.Validar_Prazo_Nfe_Destinada, "validar_prazo_nfe_destinada");
            Map(x => x.Emitir_Cobranca_Pix_Apos_Nota, "emitir_cobranca_pix_apos_nota");
            Map(x => x.Operacao_Nf_Incluir_Sped, "operacao_nf_incluir_sped");
            Map(x => x.Sempre_Incluir_Cest_Xml, "sempre_incluir_cest_xml");
            // These reservation flags are independent columns, one per kind of sales document, so
            // each can be enabled on its own.
            Map(x => x.Reservar_Estoque_Pedido_Venda, "reservar_estoque_pedido_venda");
            Map(x => x.Reservar_Estoque_Ordem_Servico, "reservar_estoque_ordem_servico");
            Map(x => x.Reservar_Estoque_Loja_Virtual, "reservar_estoque_loja_virtual");
            Map(x => x.Reservar_Estoque_Venda_Flex, "reservar_estoque_venda_flex");
            Map(x => x.Reservar_Estoque_Orcamento, "reservar_estoque_orcamento");
            // The defaults per operation type are each a separate many-to-one link with its own
            // key column; loading the configuration does not load them until each property is
            // read.
            References(x => x.Nop_Venda_Geral, "id_nop_venda_geral");
            References(x => x.Nop_Devolucao_Compra, "id_nop_devolucao_compra");
            References(x => x.Nop_Venda_Ecf, "id_nop_venda_ecf");
            References(x => x.Nop_Saida_Consignacao, "id_nop_saida_consignacao");
            References(x => x.Nop_Saida_Transferencia, "id_nop_saida_transferencia");
            References(x => x.Nop_Compra_Geral, "id_nop_compra_geral");
            References(x => x.Nop_Devolucao_Venda, "id_nop_devolucao_venda");
            References(x => x.Nop_Entrada_Consignacao, "id_nop_entrada_consignacao");
            References(x => x.Nop_Entrada_Transferencia, "id_nop_entrada_transferencia");
            References(x => x.Nop_Entrada_Desdobramento, "id_nop_entrada_desdobramento");
            References(x => x.Nop_Saida_Desdobramento, "id_nop_saida_desdobramento");
            References(x => x.Nop_Saida_Perda_Desdobramento, "id_nop_saida_perda_desdobramento");
            References(x => x.Nop_Saida_Remessa, "id_nop_saida_remessa");
            References(x => x.Nop_Entrada_Remessa, "id_nop_entrada_remessa");
            References(x => x.Nop_Venda_Exportacao, "id_nop_venda_exportacao");
            // Further default links for price, bank accounts and charge configuration, each stored
            // as its own foreign key.
            References(x => x.Configuracao_Preco_Padrao, "id_configuracao_preco_padrao");
            References(x => x.Conta_Bancaria_Padrao_Tranf_Bancaria, "id_conta_bancaria_padrao_transf_bancaria");
            References(x => x.Conta_Bancaria_Padrao_Pix_Tef, "id_conta_bancaria_padrao_pix_tef");
            References(x => x.Configuracao_Cobranca_Pix_Padrao, "id_configuracao_cobranca_pix_padrao");
            // Last default operation link; it follows the same lazy many-to-one rules as the ones
            // above.
            References(x => x.Nop_Saida_Entrega_Venda_Futura, "id_nop_saida_entrega_venda_futura");
        }
    }
}
