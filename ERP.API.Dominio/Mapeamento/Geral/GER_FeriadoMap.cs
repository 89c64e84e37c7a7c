/*
 * Maps GER_Feriado to the feriado table. Each row has a required date and a name of up to 40
 * characters, and may link to a Filial. The id comes from the database's native generator.
 */
using ERP.API.Dominio.Entidades.Geral;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Geral
{
    public class GER_FeriadoMap : ClassMap<GER_Feriado>
    {
        public GER_FeriadoMap()
        {
            Table("feriado");

            Id(x => x.Id_Feriado)
                .Column("id_feriado")
                .GeneratedBy.Native();

            Map(x => x.Data)
                .Column("data")
                .Not.Nullable();

            Map(x => x.Nome)
                .Column("nome")
                .Length(40)
                .Not.Nullable();

            // No Not.Nullable is set, so a feriado may have no Filial.
            References(x => x.Filial)
                .Column("id_filial");
        }
    }
}
