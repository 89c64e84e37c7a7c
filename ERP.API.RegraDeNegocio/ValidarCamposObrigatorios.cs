/*
 * First validation step run by ValidarEntidade; Validar ignores the model and returns the given
 * list unchanged.
 */
using ERP.API.Dominio.Models;
using System.Collections.Generic;

namespace ERP.API.RegraDeNegocio
{
    public class ValidarCamposObrigatorios<T> where T : IModel
    {
        public IList<RegraInvalida> Validar(IModel model, IList<RegraInvalida> inconformidades)
        {
            return inconformidades;
        }
    }
}
