/*
 * Keeps named counters as GER_Sequencia entities through NHibernate and hands out their next
 * value. Validar performs no checks for any validation type and returns the inconformity list
 * unchanged. IncrementarSequencia does the actual work, using a session supplied by the caller.
 */
using ERP.API.Dominio;
using static ERP.API.Dominio.Enumerados;
using ERP.API.Dominio.Models;
using NHibernate;
using NHibernate.Linq;
using System.Collections.Generic;
using System.Linq;
using ERP.API.Dominio.Entidades.Geral;

namespace ERP.API.RegraDeNegocio.Regras.Geral
{
    public class GER_SequenciaRN : EntidadeRN
    {
        #region Construtores

        public GER_SequenciaRN(IModel model, TipoDeValidacao tipoVal, IList<RegraInvalida> inconformidades)
            : base(model, tipoVal, inconformidades)
        {
        }

        #endregion Construtores

        #region Métodos

        public override IList<RegraInvalida> Validar()
        {
            switch (this._tipoDeValidacao)
            {
                case TipoDeValidacao.AoIncluir:
                    break;

                case TipoDeValidacao.AoAtualizar:
                    break;

                case TipoDeValidacao.AoExcluir:
                    break;

                default:
                    break;
            }

            return this._inconformidades;
        }

        /// <summary>
        /// Looks up the counter by Rotulo. A new label starts at 1 and an existing one is raised by
        /// 1, so the first call for a label returns 1 and the next returns 2.
        /// </summary>
        public static int IncrementarSequencia(ISession session, string rotulo)
        {
            GER_Sequencia sequencia = session.Query<GER_Sequencia>().Where(x => x.Rotulo == rotulo).FirstOrDefault();

            if (sequencia == null)
            {
                sequencia = new GER_Sequencia();
                sequencia.Rotulo = rotulo;
                sequencia.Valor = 1;
            }
            else
            {
                sequencia.Valor = sequencia.Valor + 1;
            }

            // Flush pushes the insert or update through the caller's session before the new value
            // is returned.
            session.SaveOrUpdate(sequencia);
            session.Flush();

            return sequencia.Valor;
        }

        #endregion Métodos
    }
}
