/*
 * Maps the bairro table with a generated id, the descricao column read into the Desricao property,
 * and an optional foreign key to the city.
 */
using FluentNHibernate;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Pessoas;

namespace Lansazo.Dominio.Mapeamento.Pessoas
{
    public class PES_BairroMap : ClassMap<PES_Bairro>
    {
        public PES_BairroMap()
        {
            Table("bairro");

            Id(x => x.Id_Bairro, "id_bairro").GeneratedBy.Native();

            Map(x => x.Desricao, "descricao");

            References(x => x.Cidade, "id_cidade");




        }
    }
}
