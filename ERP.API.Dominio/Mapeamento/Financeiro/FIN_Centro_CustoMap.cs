/*
 * Maps cost centres in centro_custo as a tree, with each row optionally pointing to its parent row
 * through id_centro_custo_pai.
 */
using ERP.API.Dominio.Entidades.Financeiro;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Financeiro
{
    public class FIN_Centro_CustoMap : ClassMap<FIN_Centro_Custo>
    {
        public FIN_Centro_CustoMap()
        {
            Table("centro_custo");

            // Assigned means NHibernate generates no key, so code that saves a centre must set
            // Id_Centro_Custo first.
            Id(x => x.Id_Centro_Custo, "id_centro_custo").GeneratedBy.Assigned();

            Map(x => x.Nome, "nome").Not.Nullable().Length(40);
            Map(x => x.Sequencia, "sequencia").Not.Nullable();

            References(x => x.Centro_Custo_Pai, "id_centro_custo_pai");
        }
    }
}
