/*
 * Maps the produto_combo_food table to its entity. Quantities are stored with three decimals and
 * money values with two, and each row links to a product, a combo variation and a structure group.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Food;

namespace Lansazo.Dominio.Mapeamento.Food
{
    public class FOD_Produto_Combo_FoodMap : ClassMap<FOD_Produto_Combo_Food>
    {
        public FOD_Produto_Combo_FoodMap()
	    {
            Table("produto_combo_food");
            Id(x => x.Id_Produto_Combo_Food, "id_produto_combo_food").GeneratedBy.Native();
            Map(x => x.Quantidade, "quantidade").Precision(15).Scale(3);
            Map(x => x.Ordem, "ordem");
            Map(x => x.Compoe_Descricao, "compoe_descricao");
            Map(x => x.Descricao_Produto, "descricao_produto").Length(250); 
            Map(x => x.Quantidade_Maxima, "quantidade_maxima").Precision(15).Scale(3);
            Map(x => x.Valor_Adicional, "valor_adicional").Precision(15).Scale(2);
            Map(x => x.Utilizar_Preco_Cadastro, "utilizar_preco_cadastro");
            Map(x => x.Preco_Venda, "preco_venda").Precision(15).Scale(2);
            Map(x => x.Opcional, "opcional");
            Map(x => x.Permite_Troca, "permite_troca");
            Map(x => x.Data_Hora_Alteracao, "data_hora_alteracao");

            References(x => x.Produto, "id_produto");
            // This reference uses a two-column foreign key, so the target entity must have a
            // composite identifier whose parts line up, in order, with id_produto_combo and
            // id_variacao_combo.
            References(x => x.Produto_Variacao_Combo).Columns(new[] { "id_produto_combo", "id_variacao_combo" });
            References(x => x.Grupo_Estrutura, "id_grupo_estrutura_food");
	    }  
    }
}
