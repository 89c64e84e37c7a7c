/*
 * Maps NFe_Forma_Pagamento onto table nfe_forma_pagamento for FluentNHibernate; each payment row
 * holds an amount and card details and links to one NFe.
 */
using FluentNHibernate.Mapping;
using SelreNex.Dominio.Entidades;

namespace SelreNex.Dominio
{
    public class NFe_Forma_PagamentoMap : ClassMap<NFe_Forma_Pagamento>
    {
        public NFe_Forma_PagamentoMap()
        {
            Table("nfe_forma_pagamento");
            Id(x => x.Id, "Id").GeneratedBy.Native();
            Map(x => x.FormaPagamento, "FormaPagamento");
            Map(x => x.Valor, "Valor").Precision(19).Scale(5);
            // Length(255) sets the column size used when NHibernate generates the schema.
            Map(x => x.Card_Cnpj, "Card_Cnpj").Length(255);
            Map(x => x.Card_Band, "Card_Band");
            Map(x => x.Card_NumAutorizacao, "Card_NumAutorizacao").Length(255);
            Map(x => x.Card_TipoIntegracaoPagamento, "Card_TipoIntegracaoPagamento");
            Map(x => x.IndicadorFormaPagamento, "IndicadorFormaPagamento");
            // Not.Nullable declares Id_NFE required, so every payment row must reference an NFe.
            References(x => x.NFe, "Id_NFE").Not.Nullable();
        }
    }
}
