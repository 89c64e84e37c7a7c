/*
 * Maps the billing entries of a service note to table fatura_nota_fiscal_servico. Each row holds a
 * sequence number, amount and due date, and payment details such as indicator, means, card fees
 * and PIX data. Receivable and payable documents are kept as plain ids. The owning service note
 * and the accounting, bank, card operator and billing configuration records are many-to-one
 * references.
 */
namespace Lansazo.Dominio.Mapeamento.Fiscal
{
    using Entidades.Financeiro;
    using FluentNHibernate.Mapping;
    using Lansazo.Dominio.Entidades.Fiscal;
    using Lansazo.Dominio.Entidades.PDV;

    public class FIS_Fatura_Nota_Fiscal_ServicoMap : ClassMap<FIS_Fatura_Nota_Fiscal_Servico>
    {
        public FIS_Fatura_Nota_Fiscal_ServicoMap()
        {
            Table("fatura_nota_fiscal_servico");
            Id(x => x.Id_Fatura, "id_fatura").GeneratedBy.Native();

            Map(x => x.Sequencia_Fatura_Nota_Fiscal_Servico, "sequencia_fatura_nota_fiscal_servico").Not.Nullable();
            Map(x => x.Data_Vencimento, "data_vencimento");
            // Precision 12 with scale 2 leaves 10 integer digits, so the largest amount is
            // 9999999999.99.
            Map(x => x.Valor, "valor").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Numero_Fatura, "numero_fatura").Length(40);
            Map(x => x.Pago, "pago");
            // These documents are stored as raw ids rather than references, so NHibernate does not
            // load the linked records through this mapping.
            Map(x => x.Id_Documento_Receber, "id_documento_receber");
            Map(x => x.Id_Documento_Pagar, "id_documento_pagar");
            Map(x => x.Id_Tipo_Documento_Financeiro, "id_tipo_documento_financeiro");
            Map(x => x.Indicador_Pagamento, "indicador_pagamento");
            Map(x => x.Meio_Pagamento, "meio_pagamento");
            Map(x => x.Cnpj_Credenciadora_Cartao, "cnpj_credenciadora_cartao");
            Map(x => x.Valor_Acrescimo, "valor_acrescimo").Precision(15).Scale(2);
            Map(x => x.Tipo_Transferencia_Bancaria, "tipo_transferencia_bancaria");
            Map(x => x.Id_Pix, "id_pix");
            Map(x => x.Valor_Taxa_Cartao, "valor_taxa_cartao").Precision(15).Scale(2);
            // Scale 4 keeps fractional rates such as 2.3750, and precision 7 leaves three integer
            // digits, up to 999.9999.
            Map(x => x.Percentual_Taxa_Cartao, "percentual_taxa_cartao").Precision(7).Scale(4);
            Map(x => x.Gerar_Fatura, "gerar_fatura");

            // This is the only reference declared not-null, so each entry must belong to a service
            // note. The other references may stay empty.
            References(x => x.Nota_Fiscal_Servico, "id_nota_fiscal_servico").Not.Nullable();
            References(x => x.Conta_Contabil, "id_conta_contabil");
            References(x => x.Centro_Custo, "id_centro_custo");
            References(x => x.Operadora_Cartao, "id_operadora_cartao");
            References(x => x.Banco, "id_banco");
            References(x => x.Conta_Bancaria, "id_conta_bancaria");
            References(x => x.Configuracao_Cobranca_Pix, "id_configuracao_cobranca_pix");
            References(x => x.Configuracao_Boleto, "id_config_boleto");
        }
    }
}
