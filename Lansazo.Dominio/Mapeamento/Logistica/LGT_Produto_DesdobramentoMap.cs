/*
 * Maps how a parent product breaks down into component variations in the produto_desdobramento
 * table. Each row holds quantities, percentages, loss and net values, plus flags for automatic
 * breakdown and for the quantity kind.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Logistica;

namespace Lansazo.Dominio.Mapeamento.Logistica
{
    public class LGT_Produto_DesdobramentoMap : ClassMap<LGT_Produto_Desdobramento>
   {

        public LGT_Produto_DesdobramentoMap()
        {
            Table("produto_desdobramento");
            Id(x => x.Id_Produto_Desdobramento, "id_produto_desdobramento").GeneratedBy.Native();

            // Quantities use precision 15 with scale 5, which allows up to 9999999999.99999.
            // Percentages use precision 7 with scale 4, which allows up to 999.9999.
            Map(x => x.Quantidade_Desdobramento, "quantidade_desdobramento").Precision(15).Scale(5);
            Map(x => x.Percentual_Desdobramento, "percentual_desdobramento").Precision(7).Scale(4);

            Map(x => x.Desdobrar_Automaticamente, "desdobrar_automaticamente");
            Map(x => x.Tipo_Quantidade, "tipo_quantidade");

            Map(x => x.Percentual_Perda, "percentual_perda").Precision(7).Scale(4);
            Map(x => x.Quantidade_Liquida, "quantidade_liquida").Precision(15).Scale(5);
            Map(x => x.Percentual_Liquido, "percentual_liquido").Precision(7).Scale(4);

            References(x => x.ProdutoPai, "id_produto");
            // The component is keyed by product id and variation id together and is required,
            // while the parent reference may be null.
            References(x => x.Produto_Variacao_Item).Columns("id_produto_item", "id_variacao_item").Not.Nullable();

        }

    }
}
