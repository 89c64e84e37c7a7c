/*
 * Maps FIS_Fatura_Nota_Fiscal to table fatura_nota_fiscal with FluentNHibernate. Scalar columns
 * are mapped as plain values, while the invoice, account and payment are loaded as references
 * through their foreign key columns. Sequence, due date, value and invoice are required; the rest
 * may be null.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Financeiro;
using Lansazo.Dominio.Entidades.Fiscal;

namespace Lansazo.Dominio.Mapeamento.Fiscal
{
    public class FIS_Fatura_Nota_FiscalMap : ClassMap<FIS_Fatura_Nota_Fiscal>
    {
        public FIS_Fatura_Nota_FiscalMap()
        {
            Table("fatura_nota_fiscal");

            // Native lets NHibernate use the database's own key generator, chosen by the dialect.
            Id(x => x.Id_Fatura).Column("id_fatura").GeneratedBy.Native();
            Map(x => x.Sequencia_Fatura_Nota_Fiscal).Column("sequencia_fatura_nota_fiscal").Not.Nullable();
            Map(x => x.Data_Vencimento).Column("data_vencimento").Not.Nullable();
            // Precision 12 and scale 2 allow up to 10 integer digits and 2 decimals, for example
            // 9999999999.99.
            Map(x => x.Valor).Column("valor").Precision(12).Scale(2).Not.Nullable();
            Map(x => x.Id_Documento_Receber).Column("id_documento_receber");
            Map(x => x.Id_Documento_Pagar).Column("id_documento_pagar");
            Map(x => x.Id_Tipo_Documento_Financeiro).Column("id_tipo_documento_financeiro");
            Map(x => x.Id_Centro_Custo).Column("id_centro_custo").Length(64);
            Map(x => x.Numero_Fatura).Column("numero_fatura").Length(40);
            Map(x => x.Pago).Column("pago");
            Map(x => x.Desconto_Fatura).Column("desconto_fatura").Precision(15).Scale(2);

            // This is the only required reference; Conta_Contabil and Pagamento_Nota_Fiscal may be
            // null.
            References<FIS_Nota_Fiscal>(x => x.Nota_Fiscal).Column("id_nota_fiscal").Not.Nullable();
            References<FIN_Plano_De_Contas>(x => x.Conta_Contabil).Column("id_conta_contabil");
            References<FIS_Pagamento_Nota_Fiscal>(x => x.Pagamento_Nota_Fiscal).Column("id_pagamento_nota_fiscal");
        }
    }
}
