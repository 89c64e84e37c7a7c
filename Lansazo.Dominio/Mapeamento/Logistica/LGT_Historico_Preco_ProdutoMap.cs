/*
 * Maps the product price history entity to the historico_preco_produto table, one row per snapshot
 * tied to a product and to the user who recorded it. Cost, acquisition and sale prices each sit
 * beside a paired _atualizado column. The constructor's calls only declare columns, so their order
 * does not matter.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Logistica;
using Lansazo.Dominio.Entidades.Sistema;

namespace Lansazo.Dominio.Mapeamento.Logistica
{
    public class LGT_Historico_Preco_ProdutoMap : ClassMap<LGT_Historico_Preco_Produto>
    {

        public LGT_Historico_Preco_ProdutoMap()
        {
           Table("historico_preco_produto");
           // Native generation leaves the key to the database, so a new row gets its id when
           // NHibernate inserts it.
           Id(x => x.Id_Historico_Preco_Produto, "id_historico_preco_produto").GeneratedBy.Native();

           // Precision 13 with scale 3 leaves 10 integer digits, so the largest storable cost is
           // 9999999999.999.
           Map(x => x.Preco_Custo,                            "preco_custo").Precision(13).Scale(3).Not.Nullable();
           Map(x => x.Preco_Custo_Atualizado,                 "preco_custo_atualizado").Not.Nullable();
           Map(x => x.Preco_Aquisicao,                        "preco_aquisicao").Precision(13).Scale(3).Not.Nullable();
           Map(x => x.Preco_Aquisicao_Atualizado,             "preco_aquisicao_atualizado").Not.Nullable();
           // Sale prices keep 2 decimals, and precision 12 allows up to 9999999999.99.
           Map(x => x.Preco_Venda,                            "preco_venda").Precision(12).Scale(2).Not.Nullable();
           Map(x => x.Preco_Venda_Atualizado,                 "preco_venda_atualizado").Not.Nullable();
           Map(x => x.Data_Hora_Historico,                    "data_hora_historico").Not.Nullable();
           // Unlike the retail fields, the wholesale and average prices and their paired columns
           // carry no Not.Nullable, so they may be null.
           Map(x => x.Preco_Venda_Atacado,                    "preco_venda_atacado").Precision(12).Scale(2);
            Map(x => x.Preco_Venda_Atacado_Atualizado, "preco_venda_atacado_atualizado");
            // Average prices use precision 15 with scale 3, which leaves 12 integer digits.
            Map(x => x.Preco_Aquisicao_Medio, "preco_aquisicao_medio").Precision(15).Scale(3);
            Map(x => x.Preco_Aquisicao_Medio_Atualizado, "preco_aquisicao_medio_atualizado");
            Map(x => x.Preco_Custo_Medio, "preco_custo_medio").Precision(15).Scale(3);
            Map(x => x.Preco_Custo_Medio_Atualizado, "preco_custo_medio_atualizado");

  
            References(x => x.Produto,                         "id_produto").Not.Nullable(); 
            References(x => x.Usuario_Historico, "id_usuario_historico").Not.Nullable();
        }
    }
}
