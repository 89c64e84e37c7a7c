/*
 * Maps PES_Pais to the pais table: a database-generated id_pais, a name of up to 60 characters and
 * an id_ibge of up to 4, both required.
 */
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Geral
{
    public class PES_PaisMap : ClassMap<PES_Pais>
    {
        public PES_PaisMap()
        {
            Table("pais");

            Id(x => x.Id_Pais).Column("id_pais").GeneratedBy.Native();

            Map(x => x.Nome).Column("nome").Length(60)
                .Not.Nullable();

            Map(x => x.Id_Ibge).Column("id_ibge").Length(4)
                .Not.Nullable();
        }
    }
}
