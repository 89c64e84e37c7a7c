/*
 * Maps a link between a principal entity and a dependent entity onto entidade_dependente. Each
 * side is a many-to-one reference through its own foreign key, and neither side is marked
 * required.
 */
using FluentNHibernate;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Pessoas;

namespace Lansazo.Dominio.Mapeamento.Pessoas
{
    public class PES_Entidade_DependenteMap :ClassMap<PES_Entidade_Dependente>
    {

        public PES_Entidade_DependenteMap()
        {
            Table("entidade_dependente");


            Id(x => x.Id_Entidade_Dependente, "id_entidade_dependente").GeneratedBy.Native();

            References(x => x.Entidade_Principal, "id_entidade_prinipal");
            References(x => x.Entidade_Dependente, "id_entidade_dep");
                
                
        }


    }
}
