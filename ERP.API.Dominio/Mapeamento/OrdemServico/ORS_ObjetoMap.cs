/*
 * Maps objects that belong to owner entities to table objeto. Each object has a required name,
 * situation and identification, and an optional warranty period given by two nullable dates.
 */
using ERP.API.Dominio.Entidades.OrdemServico;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.OrdemServico
{
    public class ORS_ObjetoMap : ClassMap<ORS_Objeto>
    {
        public ORS_ObjetoMap()
        {
            Table("objeto");

            Id(x => x.Id_Objeto).GeneratedBy.Native().Column("id_objeto");

            Map(x => x.Nome).Column("nome").Length(60).Not.Nullable();
            Map(x => x.Situacao).Column("situacao").Not.Nullable();
            Map(x => x.Identificacao).Column("identificacao").Length(40).Not.Nullable();
            Map(x => x.Data_Inicial_Garantia).Column("data_inicial_garantia");
            Map(x => x.Data_Final_Garantia).Column("data_final_garantia");
            // Every object must point to an owner entity through id_entidade_proprietario.
            References(x => x.Entidade_Proprietario).Column("id_entidade_proprietario").Not.Nullable();
        }
    }
}
