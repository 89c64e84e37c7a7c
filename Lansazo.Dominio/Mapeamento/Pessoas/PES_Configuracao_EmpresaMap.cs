/*
 * Maps the company configuration entity onto the table configuracao_empresa, with one row per
 * company keyed by id_empresa. Most settings are plain columns holding raw ids, flags, rates and
 * connection details, so no related entity is loaded from them automatically. The References
 * entries at the end instead bind foreign key columns to related entities that NHibernate loads as
 * objects. NHibernate reads this mapping when the session factory is built, and the column names
 * here must match the database schema exactly.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Pessoas;

namespace Lansazo.Dominio.Mapeamento.Pessoas
{
    public class PES_Configuracao_EmpresaMap : ClassMap<PES_Configuracao_Empresa>
    {
        public PES_Configuracao_EmpresaMap()
        {
            Table("configuracao_empresa");
            // Increment makes NHibernate assign keys itself by reading the current maximum
            // id_empresa and adding one, without a database generator; if the highest id is 3, the
            // next saved row gets 4.
            Id(x => x.Id_Empresa, "id_empresa").GeneratedBy.Increment();
            Map(x => x.Id_Cme_Venda, "id_cme_venda");
            Map(x => x.Id_Cme_Devolucao, "id_cme_devolucao");
            Map(x => x.Id_Cme_Entrada_Reserva_Estoque, "id_cme_entrada_reserva");
            Map(x => x.Id_Cme_Saida_Para_Reserva_Estoque, "id_cme_saida_reserva");
            // Precision 12 with scale 3 allows nine integer digits and three decimals, so the
            // largest value is 999999999.999.
            Map(x => x.Qtd_Maxima_Movim_Estoque, "qtd_maxima_movim_estoque").Precision(12).Scale(3);
            Map(x => x.Id_Nop_Faturamento_Icms_Normal, "id_nop_faturamento_icms_normal");
            Map(x => x.Id_Nop_Faturamento_Icms_St, "id_nop_faturamento_icms_st");
            Map(x => x.Id_Nop_Faturamento_Pdv_Icms_Normal, "id_nop_faturamento_pdv_icms_normal");
            Map(x => x.Id_Nop_Faturamento_Pdv_Icms_St, "id_nop_faturamento_pdv_icms_st");
            // These are host, database, user, password and port columns for a separate connection;
            // the text columns are capped at 60 characters each.
            Map(x => x.Ip_Host_Unife, "ip_host_unife").Length(60);
            Map(x => x.Database_Unife, "database_unife").Length(60);
            Map(x => x.Usuario_Unife, "usuario_unife").Length(60);
            Map(x => x.Senha_Unife, "senha_unife").Length(60);
            Map(x => x.Porta_Unife, "porta_unife");
            Map(x => x.Id_Tipo_Documento_Financeiro_Comissao, "id_tipo_documento_financeiro_comissao");
            Map(x => x.Id_Nop_Devolucao_Venda, "id_nop_devolucao_venda");
            Map(x => x.Id_Nop_Devolucao_Compra, "id_nop_devolucao_compra");
            Map(x => x.Id_Potencial_Entidade_Padrao, "id_potencial_entidade_padrao");
            // Precision 5 with scale 2 caps these percentages at 999.99, with two decimal places.
            Map(x => x.Percentual_Juros_Receber, "percentual_juros_receber").Precision(5).Scale(2);
            Map(x => x.Percentual_Multa_Receber, "percentual_multa_receber").Precision(5).Scale(2);
            Map(x => x.Considerar_Sabado_Encargos_Receber, "considerar_sabado_encargos_receber");
            Map(x => x.Considerar_Domingo_Encargos_Receber, "considerar_domingo_encargos_receber");
            Map(x => x.Considerar_Feriado_Encargos_Receber, "considerar_feriado_encargos_receber");
            Map(x => x.Registrar_Contas_Pagar_Compromisso, "registrar_contas_pagar_compromisso");
            Map(x => x.Registrar_Contas_Pagar_Autorizado, "registrar_contas_pagar_autorizado");
            Map(x => x.Id_Nop_Venda_Ecf, "id_nop_venda_ecf");
            Map(x => x.Id_Tipo_Lancamento_Juro, "id_tipo_lancamento_juro");
            Map(x => x.Id_Tipo_Lancamento_Multa, "id_tipo_lancamento_multa");
            // Length 6 marks these two columns as short text rather than numeric ids like the
            // other Id_ columns.
            Map(x => x.IdCfopFaturamentoPdvIcmsNormal, "id_cfop_faturamento_pdv_icms_normal").Length(6);
            Map(x => x.IdCfopFaturamentoPdvIcmsST, "id_cfop_faturamento_pdv_icms_st").Length(6);
            Map(x => x.Id_Nop_Ordem_Servico_Dentro_Uf, "id_nop_ordem_servico_dentro_uf");
            Map(x => x.Id_Nop_Ordem_Servico_Fora_Uf, "id_nop_ordem_servico_fora_uf");
            Map(x => x.Id_Nop_Consignacao_Entrada, "id_nop_consignacao_entrada");
            Map(x => x.Id_Nop_Consignacao_Saida, "id_nop_consignacao_saida");
            Map(x => x.Id_Nop_Transferencia_Entrada, "id_nop_transferencia_entrada");
            Map(x => x.Id_Nop_Transferencia_Saida, "id_nop_transferencia_saida");
            Map(x => x.Id_Nop_Compra_ICMS_Normal, "id_nop_compra_icms_normal");
            Map(x => x.Id_Nop_Compra_ICMS_ST, "id_nop_compra_icms_st");
            Map(x => x.Id_Conta_Contabil_Pendencia, "id_conta_contabil_pendencia");
            Map(x => x.Id_Conta_Contabil_Cheque, "id_conta_contabil_cheque");
            Map(x => x.Id_Conta_Contabil_Cartao_Credito, "id_conta_contabil_cartao_credito");
            Map(x => x.Cod_Empresa_Ean_Padrao, "cod_empresa_ean_padrao");
            Map(x => x.Cod_Pais_Ean_Padrao, "cod_pais_ean_padrao");
            // Both flags are required. Default only writes a column default of False into the
            // generated schema; it does not set the property on new objects.
            Map(x => x.Usar_Ean_Padrao, "usar_ean_padrao").Not.Nullable().Default("False");
            Map(x => x.Integrar_Cartao_Credito_Pdv_No_Financeiro, "integrar_cartao_credito_pdv_no_financeiro").Not.Nullable().Default("False");
            Map(x => x.Dias_Para_Multa, "dias_para_multa");
            Map(x => x.Dias_Para_Juros, "dias_para_juros");
            Map(x => x.Integrar_Shipay, "integrar_shipay");
            // The key pair and base URL used with the integration flag above are mapped with no
            // explicit length.
            Map(x => x.Access_Key, "access_key");
            Map(x => x.Secret_Key, "secret_key");
            Map(x => x.Base_Url_Shipay, "base_url_shipay");
            Map(x => x.Descontar_Tx_Cartao_Financeiro, "descontar_tx_cartao_financeiro");
            Map(x => x.Gerar_Doc_Cartao_Quit_Automatica, "gerar_doc_cartao_quit_automatica");
            // From here on, References maps many-to-one links: each named column holds the foreign
            // key, and the property returns the related entity. None of these is marked
            // Not.Nullable, so each link may be empty.
            References(x => x.Tipo_Documento_Financeiro_Faturamento_Pedido_Venda, "id_tipo_documento_financeiro_faturamento_pedido_venda");
            References(x => x.Tipo_Documento_Financeiro_Cheque, "id_tipo_documento_financeiro_cheque");
            References(x => x.Tipo_Documento_Financeiro_Pendencia, "id_tipo_documento_financeiro_pendencia");
            References(x => x.Tipo_Documento_Financeiro_Cartao_Credito, "id_tipo_documento_financeiro_cartao_credito");
            References(x => x.Cme_Entrada_Producao, "id_cme_entrada_producao");
            References(x => x.Cme_Saida_Producao, "id_cme_saida_producao");
            References(x => x.Tipo_Lancamento_Taxa_Cartao, "id_tipo_lanc_taxa_cartao");
        }
    }
}
