/*
 * Maps FIS_Nfe_Desdobramento_Item to nfe_desdobramento_item, with decimal amounts kept to five
 * places.
 */
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Fiscal;

namespace Lansazo.Dominio.Mapeamento.Fiscal
{
    public class FIS_Nfe_Desdobramento_ItemMap : ClassMap<FIS_Nfe_Desdobramento_Item>
    {
        public FIS_Nfe_Desdobramento_ItemMap()
        {
            Table("nfe_desdobramento_item");
            Id(x => x.Id_Nfe_Desdobramento_Item, "id_nfe_desdobramento_item").GeneratedBy.Native();
            Map(x => x.Id_Item_Nfe, "id_item_nfe");
            Map(x => x.Quantidade, "quantidade").Precision(19).Scale(5);
            Map(x => x.Valor_Unitario, "valor_unitario").Precision(19).Scale(5);
            Map(x => x.Valor_Total, "valor_total").Precision(19).Scale(5);
            
            // The referenced entity is keyed by two columns. Their order must match the order of
            // its composite key, or the join pairs the wrong key parts.
            References(x => x.Produto_Variacao).Columns("id_produto","id_variacao").Not.Nullable();
        }
    }
}
