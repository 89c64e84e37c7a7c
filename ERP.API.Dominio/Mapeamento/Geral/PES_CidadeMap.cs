/*
 * Maps PES_Cidade to the cidade table with a generated id, a required name, a required id_ibge and
 * a required link to PES_Uf.
 */
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Geral
{
    public class PES_CidadeMap : ClassMap<PES_Cidade>
    {
        public PES_CidadeMap()
        {
            Table("cidade");

            Id(x => x.Id_Cidade).Column("id_cidade").GeneratedBy.Native();

            Map(x => x.Nome).Column("nome").Length(80)
                .Not.Nullable();

            Map(x => x.Id_Ibge).Column("id_ibge").Length(8)
                .Not.Nullable();

            // The uf column holds the key of PES_Uf, which PES_UfMap assigns rather than
            // generates.
            References(x => x.Uf).Column("uf")
                .Not.Nullable();
        }
    }
}
