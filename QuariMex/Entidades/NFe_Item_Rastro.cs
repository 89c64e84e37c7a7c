/*
 * Holds one batch-traceability record (lot, quantity, manufacture and expiry dates) tied to an
 * NFe_Item for persistence.
 */
using System;
using Lansazo.Framework.Util;
using SelreNex.Dominio.Entidades;

namespace QuariMex.Entidades
{
    /// <summary>
    /// I80: Rastreabilidade do produto (lote, fabricação, validade) - Representação do XML
    /// </summary>
    public class NFe_Item_Rastro : IEntidade
    {
        public virtual int Id_NFe_Item_Rastro { get; set; }
        public virtual NFe_Item NFe_Item { get; set; }
        public virtual string Numero_Lote { get; set; }
        public virtual decimal Quantidade_Lote { get; set; }
        /// <summary>
        /// Non-nullable dates, so an unset one is DateTime.MinValue, not null.
        /// </summary>
        public virtual DateTime Data_Fabricacao { get; set; }
        public virtual DateTime Data_Validade { get; set; }
        public virtual string Codigo_Agregacao { get; set; }
    }
}
