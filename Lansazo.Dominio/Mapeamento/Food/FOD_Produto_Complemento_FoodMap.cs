/*
 * Maps a product complement to produto_complemento_food. A complement has a description, a base
 * quantity, an extra price, a delivery flag, an active flag and a change timestamp. It links to a
 * product, to a product variation through a two-column key and to a food structure group.
 */
namespace Lansazo.Dominio.Mapeamento.Food
{
    using FluentNHibernate.Mapping;
    using Lansazo.Dominio.Entidades.Food;

    public class FOD_Produto_Complemento_FoodMap : ClassMap<FOD_Produto_Complemento_Food>
    {
        public FOD_Produto_Complemento_FoodMap()
        {
            this.Table("produto_complemento_food");
            this.Id(x => x.Id_Produto_Complemento_Food, "id_produto_complemento_food").GeneratedBy.Native();
            this.Map(x => x.Descricao, "descricao");
            // Precision 15 with scale 3 allows up to 12 integer digits and 3 decimals, for example
            // 123456789012.345. The price below uses scale 2.
            this.Map(x => x.Quantidade_Base, "quantidade_base").Precision(15).Scale(3);
            this.Map(x => x.Valor_Adicional, "valor_adicional").Precision(15).Scale(2);
            this.Map(x => x.Incluir_Tele_Entrega, "incluir_tele_entrega");
            // Not.Nullable and Default("True") shape the generated column. The default is passed
            // as a raw SQL literal.
            this.Map(x => x.Ativo, "ativo").Not.Nullable().Default("True");
            this.Map(x => x.Data_Hora_Alteracao, "data_hora_alteracao");

            this.References(x => x.Produto, "id_produto");
            // A composite foreign key: the two columns must appear in the same order as the
            // referenced entity's composite identifier, or the join pairs the wrong values.
            this.References(x => x.Produto_Variacao_Complemento).Columns("id_produto_complemento", "id_variacao_complemento");
            this.References(x => x.Grupo_Estrutura, "id_grupo_estrutura_food");
        }
    }
}
