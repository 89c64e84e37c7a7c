/*
 * Maps the link between a product and a supplier entity to table produto_fornecedor through
 * FluentNHibernate, with a database-generated key and many-to-one references to the supplier and
 * to the product.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Logistica;
using Lansazo.Dominio.Entidades.Pessoas;
namespace Lansazo.Dominio.Mapeamento.Logistica
{
    public class LGT_Produto_FornecedorMap : ClassMap<LGT_Produto_Fornecedor>
    {
        public LGT_Produto_FornecedorMap()
        {
            Table("produto_fornecedor");
            Id(x => x.Id_Produto_Fornecedor, "id_produto_fornecedor").GeneratedBy.Native();
            Map(x => x.Principal, "principal");
			Map(x => x.Ativo, "ativo");
			Map(x => x.Observacao, "observacao").Length(int.MaxValue);
			// Precision 12 with scale 2 leaves at most ten digits before the decimal point, so the
			// largest storable price is 9999999999.99.
			Map(x => x.Ultimo_Preco_Aquisicao, "ultimo_preco_aquisicao").Precision(12).Scale(2);
			Map(x => x.Data_Ultima_Alteracao_Preco, "data_alteracao_ultimo_preco");
            Map(x => x.Codigo_Importacao, "codigo_importacao");
            References(x => x.Entidade_Fornecedor, "id_entidade");
            References(x => x.Produto, "id_produto");
        }
    }
}
