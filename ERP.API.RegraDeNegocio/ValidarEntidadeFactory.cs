/*
 * Static entry point that builds a new ValidarEntidade<T> on each call and validates the model,
 * letting RegraDeNegocioException reach the caller.
 */
using static ERP.API.Dominio.Enumerados;
using ERP.API.Dominio.Models;

namespace ERP.API.RegraDeNegocio
{
    public class ValidarEntidadeFactory<T> where T : IModel
    {
        public static void Validar(IModel model, TipoDeValidacao tipoDeValidacao)
        {
            ValidarEntidade<T> validarEntidade = new ValidarEntidade<T>();
            validarEntidade.Validar(model, tipoDeValidacao);
            

        }
    }


}
