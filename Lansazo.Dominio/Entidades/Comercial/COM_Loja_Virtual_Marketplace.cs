/*
 * Marketplace settings for an online store, identified by the marketplace CNPJ and a numeric code.
 * Apart from the id and Codigo_Marketplace, every setting is a string, including prices, factors,
 * discount values and flags such as Has_discount and Free_Shipping. Callers must therefore parse
 * and format these values themselves. The listing-tier fields come in pairs of price and price
 * factor for Bronze, Silver, Gold, Gold Special, Gold Premium, Gold Pro and Free.
 */
using System;

using Lansazo.Framework.Util;

namespace Lansazo.Dominio.Entidades.Comercial
{
    public class COM_Loja_Virtual_Marketplace : IEntidade
    {
        public virtual int Id_Loja_Virtual_Marketplace { get; set; }

        public virtual String Cnpj_Marketplace { get; set; }

        public virtual String Title { get; set; }

        public virtual String Template { get; set; }

        /// <summary>
        /// PriceFactor is a general factor, separate from the per-tier factors further down.
        /// </summary>
        public virtual String PriceFactor { get; set; }

        /// <summary>
        /// Discount type, value and presence are three independent strings; nothing in this class
        /// keeps them consistent.
        /// </summary>
        public virtual String Discount_Type { get; set; }

        public virtual String Discount_Value { get; set; }

        public virtual String Has_discount { get; set; }

        public virtual String Concat_Attributes { get; set; }

        public virtual String Delivery_Type { get; set; }

        public virtual String Shipment { get; set; }

        public virtual String CrossDocking { get; set; }

        public virtual String Custom_Description { get; set; }

        public virtual String Ean { get; set; }

        public virtual String Manufacturing_Time { get; set; }

        /// <summary>
        /// Valor and Porcentagem are separate string fields with no link in this class to the
        /// discount fields above.
        /// </summary>
        public virtual String Valor { get; set; }

        public virtual String Porcentagem { get; set; }

        /// <summary>
        /// First of the tier pairs: each *_Price string has a matching *_Price_Factor string.
        /// </summary>
        public virtual String Bronze_Price { get; set; }

        public virtual String Bronze_Price_Factor { get; set; }

        public virtual String Buying_Mode { get; set; }

        public virtual String Category_With_Variation { get; set; }

        public virtual String Condition { get; set; }

        public virtual String Free_Price { get; set; }

        public virtual String Free_Price_Factor { get; set; }

        public virtual String Free_Shipping { get; set; }

        public virtual String Gold_Premium_Price { get; set; }

        public virtual String Gold_Premium_Price_Factor { get; set; }

        public virtual String Gold_Price { get; set; }

        public virtual String Gold_Price_Factor { get; set; }

        public virtual String Gold_Pro_Price { get; set; }

        public virtual String Gold_Pro_Price_Factor { get; set; }

        public virtual String Gold_Special_Price { get; set; }

        public virtual String Gold_Special_Price_Factor { get; set; }

        public virtual String Listing_Type_Id { get; set; }

        public virtual String Shipping_Local_Pick_Up { get; set; }

        public virtual String Shipping_Mode { get; set; }

        public virtual String Silver_Price { get; set; }

        public virtual String Silver_Price_Factor { get; set; }

        /// <summary>
        /// The only numeric field besides the key.
        /// </summary>
        public virtual int Codigo_Marketplace { get; set; }
    }
}
