/*
 * Maps physical-person details to pessoa_fisica. The key is assigned, not generated, so
 * id_entidade must be set to the id of an already saved entidade row before this entity is saved.
 */
using ERP.API.Dominio.Entidades.Pessoas;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Pessoas
{
    internal class PES_Pessoa_FisicaMap : ClassMap<PES_Pessoa_Fisica>
    {
        public PES_Pessoa_FisicaMap()
        {
            Table("pessoa_fisica");
            Id(x => x.Id_Entidade, "id_entidade").GeneratedBy.Assigned();
            Map(x => x.Cpf, "cpf").Length(11);
            Map(x => x.Rg, "rg").Length(15).Not.Nullable();
            Map(x => x.Data_Nascimento, "data_nascimento");
            Map(x => x.Sexo, "sexo").Not.Nullable();
            Map(x => x.Ie, "ie").Length(14);
            Map(x => x.IndicadorIE, "indicador_ie");
        }
    }
}
