/*
 * Base for the API models that inherit it, giving each one a validation mode, a success flag and
 * an error list under fixed JSON keys.
 */
using static ERP.API.Dominio.Enumerados;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ERP.API.Dominio.Models
{
    public class ModelBase : IModel
    {
        public ModelBase()
        {
            // The list starts empty so errors can be added at once, and the validation mode
            // defaults to AoIncluir; Sucesso stays false until set.
            ListaErros = new List<string>();
            TipoDeValidacao = TipoDeValidacao.AoIncluir;
        }

        [JsonProperty("tipoValidacao")]
        public TipoDeValidacao TipoDeValidacao { get; set; }

        [JsonProperty("sucesso")]
        public bool Sucesso { get; set; }

        [JsonProperty("listaErros")]
        public List<string> ListaErros { get; set; }
    }
}
