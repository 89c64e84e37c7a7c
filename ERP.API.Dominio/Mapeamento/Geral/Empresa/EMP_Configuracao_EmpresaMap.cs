/*
 * Maps EMP_Configuracao_Empresa to configuracao_empresa, with one settings row per company id that
 * the application assigns. Five settings are true many-to-one references, which NHibernate loads
 * as LGT_Cme or FIS_Nop objects. The many other Id_* settings are stored only as raw id columns,
 * so callers must look up those records themselves. The rest are percentages, flags and day
 * counts.
 */
using FluentNHibernate;
using FluentNHibernate.Mapping;
using ERP.API.Dominio.Entidades;
using ERP.API.Dominio.Entidades.Logistica;
using ERP.API.Dominio.Entidades.Fiscal;

namespace ERP.API.Dominio.Mapeamento.Geral.Empresa
{
    public class EMP_Configuracao_EmpresaMap : ClassMap<EMP_Configuracao_Empresa>
    {
        public EMP_Configuracao_EmpresaMap()
        {
            Table("configuracao_empresa");

            // Assigned means Id_Empresa must be set before saving. The mapping declares no link to
            // the empresa table, so any match with an EMP_Empresa id depends on the calling code.
            Id(x => x.Id_Empresa).Column("id_empresa").GeneratedBy.Assigned();

            // Four references target the same LGT_Cme type through different columns. Each
            // property loads on its own and may point to the same row as another or to a different
            // one.
            References<LGT_Cme>(x => x.Cme_Venda).Column("id_cme_venda");
            References<LGT_Cme>(x => x.Cme_Devolucao).Column("id_cme_devolucao");
            References<LGT_Cme>(x => x.Cme_Entrada_Reserva_Estoque).Column("id_cme_entrada_reserva");
            References<LGT_Cme>(x => x.Cme_Saida_Para_Reserva_Estoque).Column("id_cme_saida_reserva");
            References<FIS_Nop>(x => x.Nop_Faturamento_Icms_Normal).Column("id_nop_faturamento_icms_normal");

            // Precision 12 with scale 3 allows nine integer digits and three decimals, for example
            // 123456789.125.
            Map(x => x.Qtd_Maxima_Movim_Estoque).Column("qtd_maxima_movim_estoque").Precision(12).Scale(3);

            // From here on, NOP and document ids are plain values. Changing one does not load or
            // validate the referenced record, unlike Nop_Faturamento_Icms_Normal above.
            Map(x => x.Id_Nop_Faturamento_Icms_St).Column("id_nop_faturamento_icms_st");
            Map(x => x.Id_Nop_Faturamento_Pdv_Icms_Normal).Column("id_nop_faturamento_pdv_icms_normal");
            Map(x => x.Id_Nop_Faturamento_Pdv_Icms_St).Column("id_nop_faturamento_pdv_icms_st");
            Map(x => x.Id_Tipo_Documento_Financeiro_Faturamento_Pedido_Venda).Column("id_tipo_documento_financeiro_faturamento_pedido_venda");
            Map(x => x.Id_Tipo_Documento_Financeiro_Cheque).Column("id_tipo_documento_financeiro_cheque");
            Map(x => x.Id_Tipo_Documento_Financeiro_Pendencia).Column("id_tipo_documento_financeiro_pendencia");
            Map(x => x.Id_Tipo_Documento_Financeiro_Cartao_Credito).Column("id_tipo_documento_financeiro_cartao_credito");
            Map(x => x.Id_Tipo_Documento_Financeiro_Comissao).Column("id_tipo_documento_financeiro_comissao");
            Map(x => x.Id_Nop_Devolucao_Venda).Column("id_nop_devolucao_venda");
            Map(x => x.Id_Nop_Devolucao_Compra).Column("id_nop_devolucao_compra");
            Map(x => x.Id_Potencial_Entidade_Padrao).Column("id_potencial_entidade_padrao");
            // Precision 5 with scale 2 holds values from -999.99 to 999.99, so 2.5 percent is
            // stored as 2.50.
            Map(x => x.Percentual_Juros_Receber).Column("percentual_juros_receber").Precision(5).Scale(2);
            Map(x => x.Percentual_Multa_Receber).Column("percentual_multa_receber").Precision(5).Scale(2);
            Map(x => x.Considerar_Sabado_Encargos_Receber).Column("considerar_sabado_encargos_receber");
            Map(x => x.Considerar_Domingo_Encargos_Receber).Column("considerar_domingo_encargos_receber");
            Map(x => x.Considerar_Feriado_Encargos_Receber).Column("considerar_feriado_encargos_receber");
            Map(x => x.Registrar_Contas_Pagar_Compromisso).Column("registrar_contas_pagar_compromisso");
            Map(x => x.Registrar_Contas_Pagar_Autorizado).Column("registrar_contas_pagar_autorizado");
            Map(x => x.Id_Nop_Venda_Ecf).Column("id_nop_venda_ecf");
            Map(x => x.Id_Tipo_Lancamento_Juro).Column("id_tipo_lancamento_juro");
            Map(x => x.Id_Tipo_Lancamento_Multa).Column("id_tipo_lancamento_multa");
            // These two ids are strings of at most 6 characters and, like the Id_* columns, are
            // not mapped as references.
            Map(x => x.IdCfopFaturamentoPdvIcmsNormal).Column("id_cfop_faturamento_pdv_icms_normal").Length(6);
            Map(x => x.IdCfopFaturamentoPdvIcmsST).Column("id_cfop_faturamento_pdv_icms_st").Length(6);
            Map(x => x.Id_Nop_Ordem_Servico_Dentro_Uf).Column("id_nop_ordem_servico_dentro_uf");
            Map(x => x.Id_Nop_Ordem_Servico_Fora_Uf).Column("id_nop_ordem_servico_fora_uf");
            Map(x => x.Id_Nop_Consignacao_Entrada).Column("id_nop_consignacao_entrada");
            Map(x => x.Id_Nop_Consignacao_Saida).Column("id_nop_consignacao_saida");
            Map(x => x.Id_Nop_Transferencia_Entrada).Column("id_nop_transferencia_entrada");
            Map(x => x.Id_Nop_Transferencia_Saida).Column("id_nop_transferencia_saida");
            Map(x => x.Id_Nop_Compra_ICMS_Normal).Column("id_nop_compra_icms_normal");
            Map(x => x.Id_Nop_Compra_ICMS_ST).Column("id_nop_compra_icms_st");
            Map(x => x.Id_Conta_Contabil_Pendencia).Column("id_conta_contabil_pendencia");
            Map(x => x.Id_Conta_Contabil_Cheque).Column("id_conta_contabil_cheque");
            Map(x => x.Id_Conta_Contabil_Cartao_Credito).Column("id_conta_contabil_cartao_credito");
            Map(x => x.Cod_Empresa_Ean_Padrao).Column("cod_empresa_ean_padrao");
            Map(x => x.Cod_Pais_Ean_Padrao).Column("cod_pais_ean_padrao");

            // Not.Nullable with Default("False") gives the generated column a false default, so
            // rows inserted outside NHibernate still get a value. Inserts made through NHibernate
            // send the property's own value.
            Map(x => x.Usar_Ean_Padrao).Column("usar_ean_padrao").Not.Nullable().Default("False");
            Map(x => x.Integrar_Cartao_Credito_Pdv_No_Financeiro).Column("integrar_cartao_credito_pdv_no_financeiro").Not.Nullable().Default("False");


            // These are day counts with no constraint, and the mapping allows them to be null.
            Map(x => x.Dias_Para_Multa).Column("dias_para_multa");
            Map(x => x.Dias_Para_Juros).Column("dias_para_juros");
        }
    }
}
