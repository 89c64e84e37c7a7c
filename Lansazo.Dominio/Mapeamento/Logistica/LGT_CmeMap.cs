/*
 * Maps the CME entity to table cme with an incremented id, a required name of up to 40 characters,
 * and required operation, valuation, value-edit and print-grouping settings.
 */
using System;
using Lansazo.Dominio.Entidades.Fiscal;
using Lansazo.Dominio.Entidades.Logistica;

namespace Lansazo.Dominio.Mapeamento.Logistica
{
    public class LGT_CmeMap : FluentNHibernate.Mapping.ClassMap<LGT_Cme>
    {
        public LGT_CmeMap()
        {
            Table("cme");
            // The Increment generator has NHibernate assign the next id from the highest existing
            // value plus one, instead of letting the database generate it as the sibling maps do.
            Id(x => x.Id_Cme, "id_cme").GeneratedBy.Increment();

            Map(x => x.Nome, "nome").Length(40).Not.Nullable();
            Map(x => x.Operacao, "operacao").Not.Nullable();
            // Kept as a plain id, not a reference, so reading it does not load the counterpart
            // CME.
            Map(x => x.Id_Cme_Contrapartida, "id_cme_contrapartida");
            Map(x => x.Tipo_Valoracao, "tipo_valoracao").Not.Nullable();
            Map(x => x.Permite_Manipulacao_Valor, "permite_manipulacao_valor").Not.Nullable();
            Map(x => x.Tipo_Agrupamento_Itens_Impressao, "tipo_agrupamento_itens_impressao").Not.Nullable();
        }
    }
}
