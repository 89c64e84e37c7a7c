/*
 * Maps each payment of an edited fiscal note to table pagamento_nota_fiscal_edicao. Every row must
 * point at its Nota_Fiscal_Edicao through chave_nota_fiscal and must carry a payment indicator and
 * a payment means. The card operator, bank, bank account and Pix charge configuration are optional
 * many-to-ones, and two enum properties are stored through custom types.
 */
using Lansazo.Dominio.Entidades.Fiscal;
using FluentNHibernate.Mapping;

namespace Lansazo.Dominio.Mapeamento.Fiscal
{
    public class FIS_Pagamento_Nota_Fiscal_EdicaoMap : ClassMap<FIS_Pagamento_Nota_Fiscal_Edicao>
    {
        public FIS_Pagamento_Nota_Fiscal_EdicaoMap()
        {

            this.Table("pagamento_nota_fiscal_edicao");
            // The id property lives in column id_pagamento_nota_fiscal, which is not named after
            // the property, so hand-written SQL must use that column name.
            this.Id(x => x.Id_Pagamento_Nota_Fiscal_Edicao)
                .Column("id_pagamento_nota_fiscal")
                .GeneratedBy.Native();
            this.Map(x => x.Indicador_Forma_Pagamento)
                .Column("indicador_pagamento")
                .Not.Nullable();
            this.Map(x => x.Meio_Pagamento)
                .Column("meio_pagamento")
                .Not.Nullable();
            this.Map(x => x.Valor_Pagamento)
                .Column("valor_pagamento");
            // Using the enum itself as the custom type stores its numeric value, and Nullable lets
            // a payment be saved without an integration type.
            this.Map(x => x.Tipo_Integracao)
                .Column("tipo_integracao")
                .CustomType<Lansazo.Dominio.Entidades.Enumerados.TipoIntegracaoPagamento>()
                .Nullable();

            this.Map(x => x.Cnpj_Credenciadora_Cartao)
                .Column("cnpj_credenciadora_cartao");
            this.Map(x => x.Codigo_Autorizacao)
                .Column("codigo_autorizacao");
            this.Map(x => x.Id_Pix)
                .Column("id_pix");
            // Precision 15 with scale 2 allows 13 digits before the decimal point, for example
            // 1234567890123.45.
            this.Map(x => x.Valor_Acrescimo)
                .Column("valor_acrescimo")
                .Precision(15)
                .Scale(2);

            this.Map(x => x.Tipo_Transferencia_Bancaria)
                .Column("tipo_transferencia_bancaria")
                .CustomType<Lansazo.Dominio.Entidades.Enumerados.TipoTransferenciaBancaria>()
                .Nullable();

            this.References(x => x.Nota_Fiscal_Edicao)
                .Column("chave_nota_fiscal")
                .Not.Nullable();
            this.References(x => x.Operadora_Cartao)
                .Column("id_operadora_cartao");
            this.References(x => x.Banco)
                .Column("id_banco");
            this.References(x => x.Conta_Bancaria)
                .Column("id_conta_bancaria");
            this.References(x => x.Configuracao_Cobranca_Pix)
                .Column("id_configuracao_cobranca_pix");


        }
    }
}
