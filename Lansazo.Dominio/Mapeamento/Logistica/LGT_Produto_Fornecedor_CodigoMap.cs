/*
 * Maps the codes and descriptions a supplier uses for a product to the produto_fornecedor_codigo
 * table. Each row links to a product-supplier record, so one such record can hold several codes.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Logistica;

namespace Lansazo.Dominio.Mapeamento.Logistica
{
    public class LGT_Produto_Fornecedor_CodigoMap : ClassMap<LGT_Produto_Fornecedor_Codigo>
    {
        public LGT_Produto_Fornecedor_CodigoMap()
        {
            Table("produto_fornecedor_codigo");
            Id(x => x.Id_Produto_Fornecedor_Codigo, "id_produto_fornecedor_codigo").GeneratedBy.Native();

            // Codes are limited to 100 characters and descriptions to 255.
            Map(x => x.Codigo, "codigo").Length(100);
            Map(x => x.Descricao, "descricao").Length(255);

            References(x => x.Produto_Fornecedor, "id_produto_fornecedor");
            

        }
    }
}
