/*
 * Maps an invoice payment line to pagamento_nota_fiscal, with a required link to the invoice, a
 * required payment indicator and method, an optional value and optional card details.
 */
using ERP.API.Dominio.Entidades.Fiscal;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Fiscal
{
    public class FIS_Pagamento_Nota_FiscalMap : ClassMap<FIS_Pagamento_Nota_Fiscal>
    {
        public FIS_Pagamento_Nota_FiscalMap()
        {
            Table("pagamento_nota_fiscal");

            Id(x => x.Id_Pagamento_Nota_Fiscal, "id_pagamento_nota_fiscal").GeneratedBy.Native();

            References(x => x.Nota_Fiscal, "id_nota_fiscal").Not.Nullable();
            Map(x => x.Indicador_Forma_Pagamento, "indicador_pagamento").Not.Nullable();
            Map(x => x.Meio_Pagamento, "meio_pagamento").Not.Nullable();
            Map(x => x.Valor_Pagamento, "valor_pagamento");
            // CustomType with the enum type stores the enum's numeric value instead of its name,
            // and Nullable allows rows with no integration type.
            Map(x => x.Tipo_Integracao, "tipo_integracao").CustomType<Enumerados.TipoIntegracaoPagamento>().Nullable();
            Map(x => x.Cnpj_Credenciadora_Cartao, "cnpj_credenciadora_cartao");
            References(x => x.Operadora_Cartao, "id_operadora_cartao");
            Map(x => x.Codigo_Autorizacao, "codigo_autorizacao");
        }
    }
}
