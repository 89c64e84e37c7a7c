/*
 * Maps LGT_Produto_Variacao to produto_variacao, keyed by its Produto and a variação number. It
 * also owns the collection of sinonimos that share those two key columns.
 */
using ERP.API.Dominio.Entidades.Logistica;
using FluentNHibernate.Mapping;

namespace ERP.API.Dominio.Mapeamento.Logistica
{
    public class LGT_Produto_VariacaoMap : ClassMap<LGT_Produto_Variacao>
    {
        public LGT_Produto_VariacaoMap()
        {
            Table("produto_variacao");

            // This two-column key is what LGT_Produto_SinonimoMap, LGT_Produto_Numero_SerieMap,
            // LGT_Saldo_EstoqueMap, LGT_Saldo_Estoque_DiarioMap and
            // LGT_Produto_Variacao_Loja_VirtualMap reference through id_produto and id_variacao.
            CompositeId()
                .KeyReference(x => x.Produto, new string[] { "id_produto" })
                .KeyProperty(x => x.Id_Variacao, "id_variacao");

            Map(x => x.Nome).Column("nome").Length(40)
                .Not.Nullable();

            Map(x => x.Situacao)
                .Column("situacao")
                .Not.Nullable();

            // Both item ids are optional, while the A and B names below are required.
            Map(x => x.Id_Item_Tabela_Variacao_A)
                .Column("id_item_tabela_variacao_a");

            Map(x => x.Id_Item_Tabela_Variacao_B)
                .Column("id_item_tabela_variacao_b");

            Map(x => x.Referencia_Interna_Variacao)
                .Column("referencia_interna_variacao")
                .Length(20)
                .Not.Nullable();

            Map(x => x.Nome_Variacao_A)
                .Column("nome_variacao_a")
                .Length(40)
                .Not.Nullable();

            Map(x => x.Nome_Variacao_B)
                .Column("nome_variacao_b")
                .Length(40)
                .Not.Nullable();

            // Precision 12 with scale 2 allows values up to 9999999999.99 for both stock figures.
            Map(x => x.Estoque_Critico)
                .Column("estoque_critico")
                .Precision(12)
                .Scale(2);

            Map(x => x.Estoque_Inicial)
                .Column("estoque_inicial")
                .Precision(12)
                .Scale(2);

            Map(x => x.Cod_Importacao)
                .Column("cod_importacao")
                .Length(200);

            Map(x => x.Integracao_Loja_Virtual)
                .Column("integracao_loja_virtual");

            Map(x => x.Situacao_Loja_Virtual)  
               .Column("situacao_loja_virtual");

            // Inverse leaves the key columns to each LGT_Produto_Sinonimo, whose own composite key
            // writes them. AllDeleteOrphan saves and deletes sinonimos with their variação and
            // deletes any sinonimo removed from the collection.
            HasMany(x => x.ProdutoSinonimos)
                .KeyColumns.Add("id_produto", "id_variacao")
                .Cascade.AllDeleteOrphan()
                .Inverse();

        }
    }
}
