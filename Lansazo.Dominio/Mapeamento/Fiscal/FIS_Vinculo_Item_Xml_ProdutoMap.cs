/*
 * Maps a link between an item code from an XML document and a product variation to
 * vinculo_item_xml_produto, with an optional supplier entity.
 */
namespace Lansazo.Dominio.Mapeamento.Fiscal
{
    using Lansazo.Dominio.Entidades.Fiscal;
    using Lansazo.Dominio.Entidades.Logistica;
    using Lansazo.Dominio.Entidades.Pessoas;

    using FluentNHibernate.Mapping;

    public class FIS_Vinculo_Item_Xml_ProdutoMap : ClassMap<FIS_Vinculo_Item_Xml_Produto>
    {
        public FIS_Vinculo_Item_Xml_ProdutoMap()
        {
            Table("vinculo_item_xml_produto");
            Id(x => x.Id_Vinculo_Item_Xml_Produto, "id_vinculo_item_xml_produto").GeneratedBy.Native();
            Map(x => x.Codigo_Item_Xml, "codigo_item_xml").Length(100).Not.Nullable();
            // This reference spans two columns, so the referenced identifier must be composite,
            // matched to id_produto and id_variacao in that order.
            References(x => x.ProdutoVariacao).Columns("id_produto", "id_variacao").Not.Nullable();
            References(x => x.Entidade_Fornecedor, "id_entidade_fornecedor");
        }
    }
}
