/*
 * Maps the feriado table to its entity, which needs a date and a name of at most 40 characters;
 * the branch reference in id_filial may be null.
 */
using System;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Geral;

namespace Lansazo.Dominio.Mapeamento.Geral
{
    public class GER_FeriadoMap : ClassMap<GER_Feriado>
    {
        public GER_FeriadoMap()
        {
            Table("feriado");
            Id(x => x.Id_Feriado, "id_feriado").GeneratedBy.Native();
            Map(x => x.Data, "data").Not.Nullable();
            Map(x => x.Nome, "nome").Length(40).Not.Nullable();
            References(x => x.Filial, "id_filial");
        }
    }
}
