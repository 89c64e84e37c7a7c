/*
 * Maps the sequencia table to its entity, keyed by a label that callers must assign before saving,
 * and holding a required value.
 */
using System;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Geral;

namespace Lansazo.Dominio.Mapeamento.Geral
{
    public class GER_SequenciaMap : ClassMap<GER_Sequencia>
    {
        public GER_SequenciaMap()
        {
            Table("sequencia");
            Id(x => x.Rotulo, "rotulo").GeneratedBy.Assigned();
            Map(x => x.Valor, "valor").Not.Nullable();
        }
    }
}
