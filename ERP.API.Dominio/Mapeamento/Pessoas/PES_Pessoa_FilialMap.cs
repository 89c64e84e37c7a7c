/*
 * Maps entidade_filial, a link table pairing a person with a filial through two many-to-one
 * references, each row carrying its own native-generated key.
 */
using ERP.API.Dominio.Entidades.Pessoas;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Pessoas
{
    public class PES_Pessoa_FilialMap : ClassMap<PES_Pessoa_Filial>
    {
        public PES_Pessoa_FilialMap()
        {
            Table("entidade_filial");
            Id(x => x.Id_Entidade_Filial, "id_entidade_filial").GeneratedBy.Native();
            References(x => x.Pessoa, "id_entidade");
            References(x => x.Filial, "id_filial");
        }
    }
}
