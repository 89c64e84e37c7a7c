/*
 * Maps FIS_Pagamento_Nota_Fiscal to the pagamento_nota_fiscal table. Each row is one payment of a
 * note, with required indicator and means fields, optional card, transfer and Pix details, and
 * foreign keys to the note and to the card operator, bank, account and Pix configuration.
 */
namespace Lansazo.Dominio.Mapeamento.Fiscal
{
    using FluentNHibernate.Mapping;
    using static Lansazo.Dominio.Entidades.Enumerados;
    using Lansazo.Dominio.Entidades.Fiscal;

    public class FIS_Pagamento_Nota_FiscalMap : ClassMap<FIS_Pagamento_Nota_Fiscal>
    {
        public FIS_Pagamento_Nota_FiscalMap()
        {
            Table("pagamento_nota_fiscal");

            this.Id(x => x.Id_Pagamento_Nota_Fiscal, "id_pagamento_nota_fiscal").GeneratedBy.Native();

            // The property name differs from the column indicador_pagamento. Together with
            // meio_pagamento, this column must hold a value on every insert.
            this.Map(x => x.Indicador_Forma_Pagamento, "indicador_pagamento").Not.Nullable();
            this.Map(x => x.Meio_Pagamento, "meio_pagamento").Not.Nullable();
            this.Map(x => x.Valor_Pagamento, "valor_pagamento");
            // CustomType maps the value through the named enum type, and Nullable allows payments
            // with no integration type.
            this.Map(x => x.Tipo_Integracao, "tipo_integracao").CustomType<TipoIntegracaoPagamento>().Nullable();
            this.Map(x => x.Cnpj_Credenciadora_Cartao, "cnpj_credenciadora_cartao");
            this.Map(x => x.Codigo_Autorizacao, "codigo_autorizacao");
            this.Map(x => x.Valor_Acrescimo, "valor_acrescimo").Precision(15).Scale(2);
            this.Map(x => x.Tipo_Transferencia_Bancaria, "tipo_transferencia_bancaria").CustomType<TipoTransferenciaBancaria>().Nullable();
            this.Map(x => x.Data_Vencimento, "data_vencimento");
            this.Map(x => x.Id_Pix, "id_pix");
            this.Map(x => x.Valor_Taxa_Cartao, "valor_taxa_cartao").Nullable().Precision(15).Scale(2);
            // Precision 7 with scale 4 leaves three integer digits, for example 999.9999.
            this.Map(x => x.Percentual_Taxa_Cartao, "percentual_taxa_cartao").Nullable().Precision(7).Scale(4);

            // Not.Nullable makes every payment point at a note. The second argument names the
            // foreign key column.
            this.References(x => x.Nota_Fiscal, "id_nota_fiscal").Not.Nullable();
            this.References(x => x.Operadora_Cartao, "id_operadora_cartao");
            this.References(x => x.Banco, "id_banco");
            this.References(x => x.Conta_Bancaria, "id_conta_bancaria");
            this.References(x => x.Configuracao_Cobranca_Pix, "id_configuracao_cobranca_pix");
        }
    }
}
