/*
 * Maps the company configuration entity onto table configuracao_empresa, keyed by id_empresa. It
 * holds default ids for stock movement, fiscal operations, financial document types, posting types
 * and ledger accounts, plus receivables charges, EAN defaults and connection fields. Nearly all
 * the ids are plain scalar columns rather than References, so NHibernate neither joins nor loads
 * the rows they point to. Every column is nullable except the two flags at the end.
 */
using System;
using FluentNHibernate.Mapping;
using ERP.API.Dominio.Entidades.Pessoas;

namespace ERP.API.Dominio.Mapeamento.Pessoas
{
    class PES_Configuracao_EmpresaMap : ClassMap<PES_Configuracao_Empresa>
    {
        public PES_Configuracao_EmpresaMap()
        {
            Table("configuracao_empresa");
            // Increment makes NHibernate take the highest existing id_empresa and add one itself
            // instead of letting the database assign it; with a current maximum of 3, the next new
            // row gets 4.
            Id(x => x.Id_Empresa, "id_empresa").GeneratedBy.Increment();
            Map(x=> x.Id_Cme_Venda, "id_cme_venda");
            Map(x => x.Id_Cme_Devolucao, "id_cme_devolucao");
            Map(x => x.Id_Cme_Entrada_Reserva_Estoque, "id_cme_entrada_reserva");
            Map(x => x.Id_Cme_Saida_Para_Reserva_Estoque, "id_cme_saida_reserva");
            // Precision 12 with scale 3 allows nine digits before the point and three after, up to
            // 999999999.999.
            Map(x => x.Qtd_Maxima_Movim_Estoque, "qtd_maxima_movim_estoque").Precision(12).Scale(3);
            Map(x => x.Id_Nop_Faturamento_Icms_Normal, "id_nop_faturamento_icms_normal");
            Map(x => x.Id_Nop_Faturamento_Icms_St, "id_nop_faturamento_icms_st");
            Map(x => x.Id_Nop_Faturamento_Pdv_Icms_Normal, "id_nop_faturamento_pdv_icms_normal");
            Map(x => x.Id_Nop_Faturamento_Pdv_Icms_St, "id_nop_faturamento_pdv_icms_st");
            Map(x => x.Id_Tipo_Documento_Financeiro_Faturamento_Pedido_Venda, "id_tipo_documento_financeiro_faturamento_pedido_venda");
            Map(x => x.Id_Tipo_Documento_Financeiro_Cheque, "id_tipo_documento_financeiro_cheque");
            Map(x => x.Id_Tipo_Documento_Financeiro_Pendencia, "id_tipo_documento_financeiro_pendencia");
            Map(x => x.Id_Tipo_Documento_Financeiro_Cartao_Credito, "id_tipo_documento_financeiro_cartao_credito");
            // These four connection strings are limited to 60 characters each in the generated
            // schema; Porta_Unife is mapped without a length.
            Map(x => x.Ip_Host_Unife).Length(60).Column("ip_host_unife");
            Map(x => x.Database_Unife).Length(60).Column("database_unife");
            Map(x => x.Usuario_Unife).Length(60).Column("usuario_unife");
            Map(x => x.Senha_Unife).Length(60).Column("senha_unife");
            Map(x => x.Porta_Unife, "porta_unife");
            Map(x => x.Id_Tipo_Documento_Financeiro_Comissao, "id_tipo_documento_financeiro_comissao");
            Map(x => x.Id_Nop_Devolucao_Venda, "id_nop_devolucao_venda");
            Map(x => x.Id_Nop_Devolucao_Compra, "id_nop_devolucao_compra");
            Map(x => x.Id_Potencial_Entidade_Padrao, "id_potencial_entidade_padrao");
            // Precision 5 with scale 2 caps the interest and fine percentages at 999.99, with two
            // decimal places.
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
            // Both CFOP fields carry a 6-character length limit, unlike the Id_Nop fields around
            // them, which are mapped without one.
            Map(x => x.IdCfopFaturamentoPdvIcmsNormal).Length(6).Column("id_cfop_faturamento_pdv_icms_normal");
            Map(x => x.IdCfopFaturamentoPdvIcmsST).Length(6).Column("id_cfop_faturamento_pdv_icms_st");
            Map(x => x.Id_Nop_Ordem_Servico_Dentro_Uf, "id_nop_ordem_servico_dentro_uf");
            Map(x => x.Id_Nop_Ordem_Servico_Fora_Uf, "id_nop_ordem_servico_fora_uf");
            Map(x => x.Id_Nop_Consignacao_Entrada, "id_nop_consignacao_entrada");
            Map(x => x.Id_Nop_Consignacao_Saida, "id_nop_consignacao_saida");
            Map(x => x.Id_Conta_Contabil_Pendencia, "id_conta_contabil_pendencia");
            Map(x => x.Id_Conta_Contabil_Cheque, "id_conta_contabil_cheque");
            Map(x => x.Id_Conta_Contabil_Cartao_Credito, "id_conta_contabil_cartao_credito");
            Map(x => x.Cod_Empresa_Ean_Padrao, "cod_empresa_ean_padrao");
            Map(x => x.Cod_Pais_Ean_Padrao, "cod_pais_ean_padrao");
            // Not.Nullable with Default("False") makes schema generation emit a NOT NULL column
            // defaulting to False, so rows inserted without this value read as false.
            Map(x => x.Usar_Ean_Padrao, "usar_ean_padrao").Not.Nullable().Default("False");
            Map(x => x.Integrar_Cartao_Credito_Pdv_No_Financeiro, "integrar_cartao_credito_pdv_no_financeiro").Not.Nullable().Default("False");
        }
    }
}
