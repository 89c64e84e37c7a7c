/*
 * Receivables for JSON exchange through Newtonsoft: an empty DocumentoReceberModel, a wrapper
 * holding a list of point-of-sale receivable rows, and the row type itself. The wrapper's list is
 * created up front, so callers can add rows to it without a null check.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ERP.API.Dominio.Models.Financeiro
{
    public class DocumentoReceberModel : ModelBase
    {
    }

    public class ListDocumentoReceberPdvModel : ModelBase
    {
        /// <summary>
        /// Newtonsoft reuses this existing list and appends the parsed items to it. An explicit
        /// null for documentos in the JSON still replaces the list with null.
        /// </summary>
        public ListDocumentoReceberPdvModel()
        {
            Documentos = new List<DocumentoReceberPdvModel>();
        }

        [JsonProperty("documentos")]
        public List<DocumentoReceberPdvModel> Documentos { get; set; }
    }

    public class DocumentoReceberPdvModel : ModelBase
    {
        [JsonProperty("idDocumentoReceber")]
        public int Id_Documento_Receber { get; set; }

        [JsonProperty("numeroDocumentoReceber")]
        public string Numero_Documento_Receber { get; set; }

        /// <summary>
        /// Non-nullable, so a missing dataVencimento key leaves DateTime.MinValue.
        /// </summary>
        [JsonProperty("dataVencimento")]
        public DateTime Data_Vencimento { get; set; }

        [JsonProperty("valorOriginal")]
        public decimal Valor_Original { get; set; }

        [JsonProperty("idPessoa")]
        public int Id_Pessoa { get; set; }

        [JsonProperty("multa")]
        public decimal Multa { get; set; }

        [JsonProperty("juros")]
        public decimal Juros { get; set; }

        [JsonProperty("descontos")]
        public decimal Descontos { get; set; }

        [JsonProperty("valorTotal")]
        public decimal ValorTotal { get; set; }

        [JsonProperty("pagar")]
        public decimal Pagar { get; set; }

        [JsonProperty("situacao")]
        public decimal Situacao { get; set; }

        [JsonProperty("selecionado")]
        public bool Selecionado { get; set; }
    }
}
