/*
 * Runs every validation step for one model and throws RegraDeNegocioException if any failures
 * result. A new empty list goes through the required-field step, then to the entity rule object
 * from RegraDeNegocioFactory, and the list that comes out is passed to GerarException.
 */
using static ERP.API.Dominio.Enumerados;
using ERP.API.Dominio.Models;
using System.Collections.Generic;
using System.Linq;

namespace ERP.API.RegraDeNegocio
{
    public class ValidarEntidade<T> where T : IModel
    {
        public ValidarCamposObrigatorios<T> _validarCamposObrigatorios = null;
        protected RegraDeNegocioFactory _regraDeNegocioFactory = null;


        public ValidarEntidade()
        {
            _regraDeNegocioFactory = new RegraDeNegocioFactory();
            _validarCamposObrigatorios = new ValidarCamposObrigatorios<T>();

        }

        public void Validar(IModel model, TipoDeValidacao tipoDeValidacao)
        {
            IList<RegraInvalida> inconformidades = new List<RegraInvalida>();


            if (_validarCamposObrigatorios != null)
            {
                inconformidades = _validarCamposObrigatorios.Validar(model, inconformidades);
            }

            if (_regraDeNegocioFactory != null)
            {
                // The rule is chosen by the model's runtime type, not by T; a null model throws
                // NullReferenceException at GetType.
                var regraDeNegocio = _regraDeNegocioFactory.CriarRegra(model.GetType(), model, tipoDeValidacao, inconformidades);
                if (regraDeNegocio != null)
                {
                    // The rule's returned list replaces the local one; with no mapped rule the
                    // previous step's list is kept.
                    inconformidades = regraDeNegocio.Validar();
                }

            }

            GerarException(inconformidades);

        }


        public static void GerarException(IList<RegraInvalida> inconformidades)
        {
            // An empty list means the model passed and nothing is thrown; otherwise the same list
            // instance goes into the exception.
            if (inconformidades.Count() == 0)
            {
                return;
            }
            throw new RegraDeNegocioException(inconformidades);
        }
    }
}
