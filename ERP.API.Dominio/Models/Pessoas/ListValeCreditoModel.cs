/*
 * Wraps credit vouchers in a list serialized as vales. The constructor starts the list empty, so a
 * new instance never holds null.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ERP.API.Dominio.Models.Pessoas
{
    public class ListValeCreditoModel
        : ModelBase
    {
        public ListValeCreditoModel()
        {
            this.Vales = new List<ValeCreditoModel>();
        }

        [JsonProperty("vales")]
        public List<ValeCreditoModel> Vales { get; set; }
    }
}
