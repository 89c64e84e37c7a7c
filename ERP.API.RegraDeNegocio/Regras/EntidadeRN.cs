/*
 * Base for the per-entity rule classes created by RegraDeNegocioFactory, holding the model,
 * validation type and failure list that each subclass's Validar works from.
 */
using static ERP.API.Dominio.Enumerados;
using ERP.API.Dominio.Models;
using System.Collections.Generic;

namespace ERP.API.RegraDeNegocio.Regras
{
    public abstract class EntidadeRN
    {
        protected TipoDeValidacao _tipoDeValidacao;
        protected IModel _model;

       protected IList<RegraInvalida> _inconformidades;
        /// <summary>
        /// ValidarEntidade takes the returned list as its final result.
        /// </summary>
        public abstract IList<RegraInvalida> Validar();

        public EntidadeRN(IModel model,TipoDeValidacao tipoVal, IList<RegraInvalida> inconformidades)
        {
            _model = model;
            _tipoDeValidacao = tipoVal;
            _inconformidades = inconformidades;
        }

    }
}
