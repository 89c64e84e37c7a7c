/*
 * Maps FIS_Item_Nota_Fiscal_Importacao_Xml to item_nota_fiscal_importacao_xml. Rows are keyed by
 * id_nfe and sequencia_item together, and each row stores a required product id and variation id
 * as plain columns, not as entity references.
 */
using Lansazo.Dominio.Entidades.Fiscal;

namespace Lansazo.Dominio.Mapeamento.Fiscal {
    public class FIS_Item_Nota_Fiscal_Importacao_XmlMap: FluentNHibernate.Mapping.ClassMap<FIS_Item_Nota_Fiscal_Importacao_Xml> {
        public FIS_Item_Nota_Fiscal_Importacao_XmlMap() {
            Table("item_nota_fiscal_importacao_xml");
            CompositeId()
                .KeyProperty(x => x.Id_Nfe, "id_nfe")
                .KeyProperty(x => x.Sequencia_Item, "sequencia_item");
            Map(x => x.Id_Produto, "id_produto").Not.Nullable();
            Map(x => x.Id_Variacao, "id_variacao").Not.Nullable();
        }
    }
}
