/*
 * Maps a combo substitution option to produto_combo_troca_food. It belongs to a combo product and
 * points to a family, a hierarchy or a product as the replacement. Tipo_Trocar_Por is stored
 * beside these links.
 */
namespace Lansazo.Dominio.Mapeamento.Food
{
    using FluentNHibernate.Mapping;
    using Lansazo.Dominio.Entidades.Food;

    public class FOD_Produto_Combo_Troca_FoodMap : ClassMap<FOD_Produto_Combo_Troca_Food>
    {
        public FOD_Produto_Combo_Troca_FoodMap()
        {
            this.Table("produto_combo_troca_food");
            this.Id(x => x.Id_Produto_Combo_Troca_Food, "id_produto_combo_troca_food").GeneratedBy.Native();
            // Tipo_Trocar_Por is stored as a plain column, and each of the three target references
            // maps its own nullable-by-default foreign key.
            this.Map(x => x.Tipo_Trocar_Por, "tipo_trocar_por");
            this.References(x => x.Produto_Combo, "id_produto_combo_food");
            this.References(x => x.Familia, "id_familia_produto");
            this.References(x => x.Hierarquia, "id_hierarquia_produto");
            this.References(x => x.Produto, "id_produto");
        }
    }
}
