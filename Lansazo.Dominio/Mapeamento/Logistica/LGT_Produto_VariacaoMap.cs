/*
 * Maps product variations to table produto_variacao, keyed by product plus a variation id, with
 * required name fields and the synonym collection that points back to each variation.
 */
using System;
using Lansazo.Dominio.Entidades.Logistica;
using FluentNHibernate.Mapping;
namespace Lansazo.Dominio.Mapeamento.Logistica
{
    public class LGT_Produto_VariacaoMap : ClassMap<LGT_Produto_Variacao>
    {
        public LGT_Produto_VariacaoMap()
        {
            Table("produto_variacao");
            // These two key columns are the pair that the serial number, synonym and stock balance
            // maps reference together.
            CompositeId().KeyReference(x => x.Produto, "id_produto").KeyProperty(x => x.Id_Variacao, "id_variacao");
            Map(x => x.Nome, "nome").Length(40).Not.Nullable();
            Map(x => x.Situacao, "situacao").Not.Nullable();
            Map(x => x.Id_Item_Tabela_Variacao_A, "id_item_tabela_variacao_a");
            Map(x => x.Id_Item_Tabela_Variacao_B, "id_item_tabela_variacao_b");
            Map(x => x.Referencia_Interna_Variacao, "referencia_interna_variacao").Length(100).Not.Nullable();
            Map(x => x.Nome_Variacao_A, "nome_variacao_a").Length(40).Not.Nullable();
            Map(x => x.Nome_Variacao_B, "nome_variacao_b").Length(40).Not.Nullable();
            Map(x => x.Estoque_Critico, "estoque_critico").Precision(12).Scale(2);
            Map(x => x.Estoque_Inicial, "estoque_inicial").Precision(12).Scale(2);
            Map(x => x.Cod_Importacao, "cod_importacao").Length(200);
            Map(x => x.Integracao_Loja_Virtual, "integracao_loja_virtual");
            Map(x => x.Situacao_Loja_Virtual, "situacao_loja_virtual");
            Map(x => x.Id_Forca_Vendas, "id_forca_vendas");
            // Inverse leaves the synonym rows to write their own id_produto and id_variacao;
            // AllDeleteOrphan saves, updates and deletes synonyms along with the variation and
            // deletes any synonym removed from the collection.
            HasMany(x => x.ProdutoSinonimos).KeyColumns.Add("id_produto", "id_variacao").Cascade.AllDeleteOrphan().Inverse();
        }
    }
}
