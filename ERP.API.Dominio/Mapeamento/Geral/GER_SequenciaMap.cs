/*
 * Maps GER_Sequencia to the sequencia table, keyed by its Rotulo and holding a required Valor.
 */
using ERP.API.Dominio.Entidades.Geral;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Geral
{
    public class GER_SequenciaMap : ClassMap<GER_Sequencia>
    {
        public GER_SequenciaMap()
        {
            Table("sequencia");

            // Assigned means NHibernate generates nothing, so Rotulo must be set before the row is
            // saved.
            Id(x => x.Rotulo)
               .Column("rotulo")
               .GeneratedBy.Assigned();

            Map(x => x.Valor)
                .Column("valor")
                .Not.Nullable();
        }
    }
}
