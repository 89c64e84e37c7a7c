/*
 * Maps the city entity to the table cidade for NHibernate, with a required reference to its state
 * stored in the column uf.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Pessoas;

namespace Lansazo.Dominio.Mapeamento.Pessoas
{
    public class PES_CidadeMap : ClassMap<PES_Cidade>
    {
        public PES_CidadeMap()
        {
            Table("cidade");
            // Native lets the database dialect choose the key generator, such as an identity
            // column or a sequence.
            Id(x => x.Id_Cidade, "id_cidade").GeneratedBy.Native();
            Map(x => x.Nome, "nome").Length(80).Not.Nullable();
            Map(x => x.Id_Ibge, "id_ibge").Length(8).Not.Nullable();
            References(x => x.Uf, "uf").Not.Nullable();
        }
    }
}
