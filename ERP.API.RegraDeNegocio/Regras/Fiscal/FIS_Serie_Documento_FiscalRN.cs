/*
 * Keeps the per-series sequence counter for fiscal documents and hooks the series entity into the
 * shared validation flow. Consultar_e_Atualizar_NSU reads, increments and saves the counter
 * through one repository shared by all instances.
 */
using System.Collections.Generic;
using System.Linq;
using ERP.API.Dominio.Entidades.Fiscal;
using static ERP.API.Dominio.Enumerados;
using ERP.API.Dominio.Models;
using ERP.API.Framework.Repositorio;
using ERP.API.Dominio;

namespace ERP.API.RegraDeNegocio.Regras.Fiscal
{
    public class FIS_Serie_Documento_FiscalRN : EntidadeRN
    {
        private static IRepositorio<ERP.API.Dominio.IEntidade> repositorio = RepositorioFactory<ERP.API.Dominio.IEntidade>.CriarRepositorio();
        private static readonly object _lockNsu = new object();

        public FIS_Serie_Documento_FiscalRN(IModel model, TipoDeValidacao tipoVal, IList<RegraInvalida> inconformidades) : base(model, tipoVal, inconformidades)
        {
        }
        
        /// <summary>
        /// Only inclusion reaches the validation helpers; the update and delete cases return the
        /// inconformity list exactly as the constructor received it.
        /// </summary>
        public override IList<RegraInvalida> Validar()
        {
            switch (_tipoDeValidacao)
            {
                case TipoDeValidacao.AoIncluir:
                    ValidarAoIncluir();
                    break;

                case TipoDeValidacao.AoAtualizar:
                    break;

                case TipoDeValidacao.AoExcluir:
                    break;

            }
            return _inconformidades;
        }

        private void ValidarAoIncluir()
        {
            ValidarInformacoes();
        }

        #region Validações

        private void ValidarInformacoes()
        {

        }

        /// <summary>
        /// Finds the series by model and series id, throws RegraDeNegocioException when none is
        /// registered, otherwise saves the counter plus one and returns it. Example: a stored Nsu
        /// of 41 is saved and returned as 42.
        /// </summary>
        public static int Consultar_e_Atualizar_NSU(int idModeloDocFiscal, int idSerie)
        {
            // The static lock runs the read, increment and save for one caller at a time within
            // this process, so two concurrent calls cannot both read 41 and both return 42.
            lock (_lockNsu)
            {
                FIS_Serie_Documento_Fiscal serie = repositorio.Consulta<FIS_Serie_Documento_Fiscal>(x => x.Id_Modelo_Documento_Fiscal == idModeloDocFiscal && x.Id_Serie_Documento_Fiscal == idSerie).FirstOrDefault();

                if (serie == null)
                {
                    throw new RegraDeNegocioException(string.Format("Não foi cadastra uma série para esse documento fiscal. Id Modelo Documento Fiscal: {0}  Id Serie Documento Fiscal: {1}",idModeloDocFiscal, idSerie));
                }
                serie.Nsu++;
                repositorio.Salva(serie);

                return serie.Nsu;
            }

        }

        #endregion


    }
}
