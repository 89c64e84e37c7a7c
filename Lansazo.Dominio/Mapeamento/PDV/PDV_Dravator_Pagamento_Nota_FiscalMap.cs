/*
 * Maps payment rows tied to a fiscal note onto the dravator_pagamento_nota_fiscal table for Fluent
 * NHibernate. Every column except the key is a plain Map call. Ids such as the note, card
 * operator, bank, account and finalizer are therefore loaded as bare numbers, and NHibernate never
 * joins or loads the rows they name.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.PDV;


namespace Lansazo.Dominio.Mapeamento.PDV
{
    public class PDV_Dravator_Pagamento_Nota_FiscalMap: ClassMap<PDV_Dravator_Pagamento_Nota_Fiscal>
    {
        public PDV_Dravator_Pagamento_Nota_FiscalMap()
        {
            Table("dravator_pagamento_nota_fiscal");
            // Native generation leaves the key to the database's own mechanism, identity or
            // sequence depending on the dialect, so the id is known only after the insert runs.
            Id(x => x.Id_Dravator_Pagamento_Nota_Fiscal).Column("id_dravator_pagamento_nota_fiscal").GeneratedBy.Native();
            // Because this id is mapped as a value rather than a reference, the note must be
            // looked up separately when it is needed.
            Map(x => x.Id_Dravator_Nota_Fiscal)					.Column("id_dravator_nota_fiscal");
            Map(x => x.Indicador_Pagamento)      				.Column("indicador_pagamento");
            Map(x => x.Meio_Pagamento)                      .Column("meio_pagamento");
            // Precision 15 with scale 2 leaves 13 digits before the point, so the largest amount
            // is 9999999999999.99. valor_acrescimo below has the same bounds.
            Map(x => x.Valor_Pagamento)                     .Column("valor_pagamento").Precision(15).Scale(2);
            Map(x => x.Tipo_Integracao)                     .Column("tipo_integracao");
            Map(x => x.Cnpj_Credenciadora_Cartao)           .Column("cnpj_credenciadora_cartao").Length(14);
            Map(x => x.Id_Operadora_Cartao)                 .Column("id_operadora_cartao");
            Map(x => x.Codigo_Autorizacao)                  .Column("codigo_autorizacao");
            Map(x => x.Valor_Acrescimo)                     .Column("valor_acrescimo").Precision(15).Scale(2);
            Map(x => x.Tipo_Transferencia_Bancaria)         .Column("tipo_transferencia_bancaria");
            Map(x => x.Id_Banco)                            .Column("id_banco");
            Map(x => x.Id_Conta_Bancaria)                   .Column("id_conta_bancaria");
            Map(x => x.Data_Vencimento)                     .Column("data_vencimento");
            Map(x => x.Id_Finalizador_Pdv)                  .Column("id_finalizador_pdv");            
        }
    }    
}
