/*
 * Declares DevolucaoVendaModel, which adds nothing to ModelBase, and
 * DevolucaoVendaModalSelecaoModel, whose JSON-bound properties hold an id, a locator code, a
 * customer name and two amounts.
 */
using Newtonsoft.Json;

namespace ERP.API.Dominio.Models.Logistica
{
    public class DevolucaoVendaModel : ModelBase
    {
    }

    public class DevolucaoVendaModalSelecaoModel : ModelBase
    {
        [JsonProperty("idDevolucaoVenda")]
        public int Id_Devolucao_Venda { get; set; }

        [JsonProperty("codigoLocalizador")]
        public string Codigo_Localizador { get; set; }

        [JsonProperty("cliente")]
        public string Cliente { get; set; }

        /// <summary>
        /// Valor and Saldo are stored separately, and nothing here derives one from the other.
        /// </summary>
        [JsonProperty("valor")]
        public decimal Valor { get; set; }

        [JsonProperty("saldo")]
        public decimal Saldo { get; set; }

        [JsonProperty("idFilial")]
        public decimal Id_Filial { get; set; }
    }
}
