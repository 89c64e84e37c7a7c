/*
 * Describes a credit voucher sent over JSON: its ids, code, client, original value, remaining
 * balance, status, dates and finalizer. The shared fields use the same JSON names as
 * ValeCreditoModalSelecaoModel, and ListValeCreditoModel serializes a list of these.
 */
using System;
using Newtonsoft.Json;

namespace ERP.API.Dominio.Models.Pessoas
{
    public class ValeCreditoModel
        : ModelBase
    {
        [JsonProperty("idValeCredito")]
        public Int32 Id_Vale_Credito { get; set; }

        [JsonProperty("codigo")]
        public String Codigo { get; set; }

        [JsonProperty("idCliente")]
        public Int32 Id_Cliente { get; set; }

        [JsonProperty("cliente")]
        public String Cliente { get; set; }

        [JsonProperty("valor")]
        public Decimal Valor { get; set; }

        [JsonProperty("saldo")]
        public Decimal Saldo { get; set; }

        /// <summary>
        /// Numeric status code. Situacao_Str carries its text separately and is not derived from
        /// this value here.
        /// </summary>
        [JsonProperty("situacao")]
        public Int16 Situacao { get; set; }

        [JsonProperty("situacaoStr")]
        public String Situacao_Str { get; set; }

        [JsonProperty("cadastro")]
        public String Cadastro { get; set; }

        [JsonProperty("validade")]
        public String Validade { get; set; }

        [JsonProperty("idFilial")]
        public Decimal Id_Filial { get; set; }

        [JsonProperty("finalizador")]
        public String Finalizador { get; set; }
    }
}
