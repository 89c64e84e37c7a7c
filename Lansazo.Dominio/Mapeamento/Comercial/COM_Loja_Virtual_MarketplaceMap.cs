/*
 * Maps COM_Loja_Virtual_Marketplace to loja_virtual_marketplace as a native key followed by one
 * plain column per setting. Most columns are given Length 200, Cnpj_Marketplace 14 and Template
 * 100, and only Cnpj_Marketplace and Title are marked Nullable. Several settings come in pairs of
 * a price and a matching factor, such as Bronze_Price and Bronze_Price_Factor, and each half of a
 * pair lives in its own column.
 */
using System;
using FluentNHibernate.Mapping;
using Lansazo.Dominio.Entidades.Comercial;

namespace Lansazo.Dominio.Mapeamento.Comercial
{
    public class COM_Loja_Virtual_MarketplaceMap : ClassMap<COM_Loja_Virtual_Marketplace>
    {
        public COM_Loja_Virtual_MarketplaceMap()
        {
            this.Table("loja_virtual_marketplace");
            // This map declares no References, so the table carries no mapped foreign key to
            // COM_Loja_Virtual or to any other entity.
            this.Id(x => x.Id_Loja_Virtual_Marketplace, "id_loja_virtual_marketplace").GeneratedBy.Native();
            // Length 14 caps cnpj_marketplace, so any value longer than 14 characters exceeds the
            // column declared here.
            this.Map(x => x.Cnpj_Marketplace, "cnpj_marketplace").Nullable().Length(14);
            this.Map(x => x.Title, "title").Nullable().Length(200);
            this.Map(x => x.Template, "template").Length(100);
            this.Map(x => x.Discount_Type, "discount_type").Length(200);
            this.Map(x => x.Discount_Value, "discount_value").Length(200);
            this.Map(x => x.Has_discount, "has_discount").Length(200);
            this.Map(x => x.Concat_Attributes, "concat_attributes").Length(200);
            this.Map(x => x.Delivery_Type, "delivery_type").Length(200);
            this.Map(x => x.Shipment, "shipment").Length(200);
            this.Map(x => x.CrossDocking, "crossDocking").Length(200);
            this.Map(x => x.Ean, "ean").Length(200);
            this.Map(x => x.Manufacturing_Time, "manufacturing_time").Length(200);
            // Valor and Porcentagem are stored as independent columns, and nothing in the mapping
            // makes one exclude or derive from the other.
            this.Map(x => x.Valor, "valor").Length(200);
            this.Map(x => x.Porcentagem, "porcentagem").Length(200);
            // Each price and its factor are mapped separately with no formula, so combining them
            // happens wherever the entity is read, not in the database mapping.
            this.Map(x => x.Bronze_Price, "bronze_price").Length(200);
            this.Map(x => x.Bronze_Price_Factor, "bronze_price_factor").Length(200);
            this.Map(x => x.Buying_Mode, "buying_mode").Length(200);
            this.Map(x => x.Category_With_Variation, "category_with_variation").Length(200);
            this.Map(x => x.Condition, "condition").Length(200);
            this.Map(x => x.Free_Price, "free_price").Length(200);
            this.Map(x => x.Free_Price_Factor, "free_price_factor").Length(200);
            this.Map(x => x.Free_Shipping, "free_shipping").Length(200);
            this.Map(x => x.Gold_Premium_Price, "gold_premium_price").Length(200);
            this.Map(x => x.Gold_Premium_Price_Factor, "gold_premium_price_factor").Length(200);
            this.Map(x => x.Gold_Price, "gold_price").Length(200);
            this.Map(x => x.Gold_Price_Factor, "gold_price_factor").Length(200);
            this.Map(x => x.Gold_Pro_Price, "gold_pro_price").Length(200);
            this.Map(x => x.Gold_Pro_Price_Factor, "gold_pro_price_factor").Length(200);
            this.Map(x => x.Gold_Special_Price, "gold_special_price").Length(200);
            this.Map(x => x.Gold_Special_Price_Factor, "gold_special_price_factor").Length(200);
            this.Map(x => x.Listing_Type_Id, "listing_type_id").Length(200);
            this.Map(x => x.Shipping_Local_Pick_Up, "shipping_local_pick_up").Length(200);
            this.Map(x => x.Shipping_Mode, "shipping_mode").Length(200);
            this.Map(x => x.Silver_Price, "silver_price").Length(200);
            this.Map(x => x.Silver_Price_Factor, "silver_price_factor").Length(200);
            // Codigo_Marketplace is a plain column, not a key, and the mapping does not make it
            // unique.
            this.Map(x => x.Codigo_Marketplace, "codigo_marketplace").Length(200);
        }
    }
}
