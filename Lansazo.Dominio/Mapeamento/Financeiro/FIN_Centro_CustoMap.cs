/*
 * Maps the cost centre entity to centro_custo, with required name and sequence columns, type and
 * inactive values, and an optional parent reference.
 */
namespace Lansazo.Dominio.Mapeamento.Financeiro
{
    using Lansazo.Dominio.Entidades.Financeiro;

    using FluentNHibernate.Mapping;

    public class FIN_Centro_CustoMap : ClassMap<FIN_Centro_Custo>
    {
        public FIN_Centro_CustoMap()
        {
            Table("centro_custo");
            // Assigned means the key is not generated, so code must set Id_Centro_Custo before
            // saving.
            Id(x => x.Id_Centro_Custo, "id_centro_custo").GeneratedBy.Assigned();
            Map(x => x.Nome, "nome").Length(40).Not.Nullable();
            Map(x => x.Sequencia, "sequencia").Not.Nullable();
            Map(x => x.Tipo_Centro, "tipo_centro");
            Map(x => x.Inativo, "inativo");            
            References(x => x.Centro_Custo_Pai, "id_centro_custo_pai");
        }
    }
}
