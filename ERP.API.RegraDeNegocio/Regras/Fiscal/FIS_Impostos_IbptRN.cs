/*
 * Holds the validation hooks and a tax-rate lookup for FIS_Impostos_Ibpt records. Validar
 * dispatches on _tipoDeValidacao. Include and update both run ValidarCamposObrigatorios, and
 * delete runs ValidarAoExcluir. None of them adds entries, so _inconformidades comes back holding
 * whatever it already had. ConsultarAliquotaImposto is static and queries through the caller's
 * NHibernate session instead of a repository.
 */
using System.Collections.Generic;
using System.Linq;
using ERP.API.Dominio;
using ERP.API.Dominio.Entidades.Fiscal;
using static ERP.API.Dominio.Enumerados;
using ERP.API.Dominio.Models;
using NHibernate;
using NHibernate.Linq;

namespace ERP.API.RegraDeNegocio.Regras.Fiscal
{
    public class FIS_Impostos_IbptRN : EntidadeRN
    {
        public FIS_Impostos_IbptRN(IModel model, TipoDeValidacao tipoVal, IList<RegraInvalida> inconformidades) : base(model, tipoVal, inconformidades)
        {
        }

        public override IList<RegraInvalida> Validar()
        {
            // Any other validation type matches no case and returns the list untouched.
            switch (_tipoDeValidacao)
            {
                case TipoDeValidacao.AoIncluir:
                    ValidarAoIncluir();
                    break;
                case TipoDeValidacao.AoAtualizar:
                    ValidarAoAtualizar();
                    break;
                case TipoDeValidacao.AoExcluir:
                    ValidarAoExcluir();
                    break;
            }

            return _inconformidades;
        }


        public void ValidarAoIncluir()
        {
            ValidarCamposObrigatorios();
        }

        public void ValidarAoAtualizar()
        {
            ValidarCamposObrigatorios();
        }

        public void ValidarAoExcluir()
        {
        }

        private void ValidarCamposObrigatorios()
        {
            
        }
        
        /// <summary>
        /// Both outputs end up zero when no record matches idNcm, and each one is zero when its
        /// rate is null. For example, AliqNac 4.2 with AliqImp null yields 4.2 and 0.
        /// </summary>
        public static void ConsultarAliquotaImposto(ISession session, int idNcm, out decimal aliquotaNacional, out decimal aliquotaEstadual)
        {
            // Out parameters must be assigned before any return, so both start at zero ahead of
            // the early exit below.
            aliquotaNacional = new decimal();
            aliquotaEstadual = new decimal();

            // Matches Codigo against idNcm and reads only the first hit. FirstOrDefault gives null
            // when nothing matches.
            var impostosIbpt = session.Query<FIS_Impostos_Ibpt>().Where(x => x.Codigo == idNcm).FirstOrDefault();
            if (impostosIbpt == null)
                return;

            aliquotaNacional = impostosIbpt.AliqNac.HasValue ? impostosIbpt.AliqNac.Value : 0;
            // The state output is filled from AliqImp.
            aliquotaEstadual = impostosIbpt.AliqImp.HasValue ? impostosIbpt.AliqImp.Value : 0;
        }
    }
}
