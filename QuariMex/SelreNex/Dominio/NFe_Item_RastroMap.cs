/*
 * Maps an invoice item's lot-tracking rows to nfe_item_rastro, and each row must belong to one
 * item through Id_NFE_Item.
 */
using FluentNHibernate.Mapping;
using QuariMex.Entidades;

namespace SelreNex.Dominio
{
    public class NFe_Item_RastroMap : ClassMap<NFe_Item_Rastro>
    {
        public NFe_Item_RastroMap()
        {
            Table("nfe_item_rastro");
            Id(x => x.Id_NFe_Item_Rastro, "Id_NFe_Item_Rastro").GeneratedBy.Native();
            Map(x => x.Numero_Lote, "Numero_Lote").Length(20);
            // Precision 11 and scale 3 allow quantities up to 99999999.999.
            Map(x => x.Quantidade_Lote, "Quantidade_Lote").Precision(11).Scale(3);
            Map(x => x.Data_Fabricacao, "Data_Fabricacao");
            Map(x => x.Data_Validade, "Data_Validade");
            Map(x => x.Codigo_Agregacao, "Codigo_Agregacao").Length(20);
            References(x => x.NFe_Item, "Id_NFE_Item").Not.Nullable();
        }
    }
}
