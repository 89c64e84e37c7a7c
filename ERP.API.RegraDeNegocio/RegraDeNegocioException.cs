/*
 * Exception that carries the business rules a model failed, as a list of RegraInvalida;
 * ValidarEntidade.GerarException throws it with the list it collected. The string constructors
 * wrap each message in a RegraInvalida, so Inconformidades is filled after them, while the
 * parameterless and serialization constructors leave it null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ERP.API.RegraDeNegocio
{
    [Serializable]
    public class RegraDeNegocioException : Exception
    {

        public RegraDeNegocioException()
        {
          
        }

        /// <summary>
        /// Stores the caller's list reference itself, so later changes made through either
        /// reference are seen by both.
        /// </summary>
        public RegraDeNegocioException(IList<RegraInvalida> _inconformidades)
        {
            this.Inconformidades = _inconformidades;
        }

        /// <summary>
        /// Each string becomes a RegraInvalida with no property name; the property starts null
        /// here, so a new list is always created.
        /// </summary>
        public RegraDeNegocioException(IList<string> _inconformidades)
        {
            if (Inconformidades == null)
            {
                Inconformidades = new List<RegraInvalida>();
            }
            foreach (var i in _inconformidades)
            {
                Inconformidades.Add(new RegraInvalida(i));
            }
        }

        /// <summary>
        /// The message serves both as Exception.Message and as the single entry in Inconformidades.
        /// </summary>
        public RegraDeNegocioException(string message)
        : base(message)
        {
            if (Inconformidades == null)
            {
                Inconformidades = new List<RegraInvalida>();
            }
            Inconformidades.Add(new RegraInvalida(message));
        }
            

        public RegraDeNegocioException(string message, Exception inner)
        : base(message, inner)
        {
            if (Inconformidades == null)
            {
                Inconformidades = new List<RegraInvalida>();
            }
            Inconformidades.Add(new RegraInvalida(message));
        }
            

        public IList<RegraInvalida> Inconformidades { get; set; }
       

        protected RegraDeNegocioException(
         SerializationInfo info,
         StreamingContext context)
        {
           
        }
    }
}
