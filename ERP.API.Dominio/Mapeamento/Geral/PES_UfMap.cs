/*
 * Maps PES_Uf to the uf table. Each row is keyed by a uf value the caller assigns and links to its
 * PES_Pais.
 */
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Geral
{
    public class PES_UfMap : ClassMap<PES_Uf>
    {
        public PES_UfMap()
        {
            Table("uf");

            Id(x => x.Uf).Column("uf")
                .GeneratedBy.Assigned();

            Map(x => x.Nome).Column("nome").Length(40)
                .Not.Nullable();

            Map(x => x.Id_Ibge).Column("id_ibge").Length(2)
                .Not.Nullable();

            // Default("0") only sets the column default in a generated schema, because NHibernate
            // still inserts the entity's own value.
            Map(x => x.FundoPobreza).Column("fundo_pobreza")
                .Not.Nullable().Default("0");

            References(x => x.Pais).Column("id_pais")
                .Not.Nullable();
        }
    }
}
