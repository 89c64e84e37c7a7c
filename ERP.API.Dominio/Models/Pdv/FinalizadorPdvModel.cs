/*
 * Defines data holders for point-of-sale payment finalizers and daily movement figures, all
 * deriving from ModelBase and serialized by Newtonsoft.Json under the camelCase names in their
 * JsonProperty attributes. FinalizadorMovimentoDiarioModel holds each finalizer's entry and exit
 * totals and derives its balance from them. ListFinalizadorMovimentoDiarioModel wraps a list of
 * those rows.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ERP.API.Dominio.Models.Pdv
{
    public class FinalizadorPdvModel : ModelBase
    {
        public FinalizadorPdvModel() { }

        [JsonProperty("idFinalizador")]
        public Int16 Id_Finalizador { get; set; }

        [JsonProperty("nome")]
        public string Nome { get; set; }

        [JsonProperty("ativo")]
        public Boolean Ativo { get; set; }

        [JsonProperty("exibirPdv")]
        public Boolean Exibir_Pdv { get; set; }

        [JsonProperty("meioContrapartidaNota")]
        public Int16 Meio_Contrapartida_Nota { get; set; }
    }

    public class MovimentoDiarioPdvModel : ModelBase
    {
        public MovimentoDiarioPdvModel() { }

        [JsonProperty("idUsuario")]
        public Int16 Id_Usuario { get; set; }

        [JsonProperty("dataMovimento")]
        public string Data_Movimento { get; set; }

        [JsonProperty("idFilial")]
        public Int16 Id_Filial { get; set; }
    }

    public class FinalizadorMovimentoDiarioModel : ModelBase
    {
        [JsonProperty("idFinalizador")]
        public Int16 Id_Finalizador { get; set; }

        [JsonProperty("nome")]
        public string Nome { get; set; }

        [JsonProperty("entrada")]
        public decimal Entrada { get; set; }

        [JsonProperty("saida")]
        public decimal Saida { get; set; }

        /// <summary>
        /// Has no setter: it is recomputed on every read as Entrada minus Saida and is never
        /// stored. For example, Entrada 150.00 and Saida 40.00 give 110.00, and a Saida larger than
        /// Entrada gives a negative balance.
        /// </summary>
        [JsonProperty("saldo")]
        public decimal Saldo
        {
            get
            {
                return (this.Entrada - this.Saida);
            }
        }

        [JsonProperty("valorApurado")]
        public decimal Valor_Apurado { get; set; }
    }

    public class ListFinalizadorMovimentoDiarioModel : ModelBase
    {
        public ListFinalizadorMovimentoDiarioModel()
        {
            // Starts with an empty list so that Apuracoes is not null right after construction,
            // though the setter can still replace it with null.
            this.Apuracoes = new List<FinalizadorMovimentoDiarioModel>();
        }


        [JsonProperty("apuracoes")]
        public List<FinalizadorMovimentoDiarioModel> Apuracoes { get; set; }
    }
}
