/*
 * Maps the grupo_estrutura_food table to its entity through FluentNHibernate, with a
 * database-generated key and decimal minimum and maximum quantities.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Food;

namespace Lansazo.Dominio.Mapeamento.Food
{
    public class FOD_Grupo_Estrutura_FoodMap : ClassMap<FOD_Grupo_Estrutura_Food>
    {
        public FOD_Grupo_Estrutura_FoodMap()
        {
            Table("grupo_estrutura_food");
            Id(x => x.Id_Grupo_Estrutura_Food, "id_grupo_estrutura_food").GeneratedBy.Native();
            Map(x => x.Descricao, "descricao");
            Map(x => x.Descricao_Exibicao, "descricao_exibicao");
            // Precision 15 with scale 3 allows up to 12 integer digits and three decimals, such as
            // 1.500, for both quantity bounds.
            Map(x => x.Quantidade_Minima, "quantidade_minima").Precision(15).Scale(3);
            Map(x => x.Quantidade_Maxima, "quantidade_maxima").Precision(15).Scale(3);
            Map(x => x.Ordem, "ordem");
            Map(x => x.Tipo_Grupo, "tipo");
        }
    }
}
