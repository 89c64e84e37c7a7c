/*
 * Maps the link between an entity and a filial onto entidade_filial. Each link is a row with its
 * own generated id rather than a composite key, and each side is a many-to-one reference.
 */
using FluentNHibernate;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Pessoas;

namespace Lansazo.Dominio.Mapeamento.Pessoas
{
    public class PES_Entidade_FilialMap : ClassMap<PES_Entidade_Filial>
    {

        public PES_Entidade_FilialMap()
        {

            Table("entidade_filial");


            Id(x => x.Id_Entidade_Filial, "id_entidade_filial").GeneratedBy.Native();

            References(x => x.Entidade, "id_entidade");
            References(x => x.Filial, "id_filial");
                
                
        }


    }
}
