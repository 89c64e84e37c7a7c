/*
 * Validates a unit-of-measure model on insert and update, appending one message to the shared
 * inconformity list for each broken rule and returning that list. Delete runs no checks. Both
 * paths call ValidarInformacoes, which checks that Sigla and Nome are filled and within their
 * length limits and that CasasDecimais does not exceed 10.
 */
using System.Collections.Generic;
using ERP.API.Dominio.Models;
using ERP.API.Dominio.Models.Logistica;
using static ERP.API.Dominio.Enumerados;
using ERP.API.Framework.Repositorio;
using ERP.API.Dominio;

namespace ERP.API.RegraDeNegocio.Regras.Logistica
{
    public class LGT_Unidade_MedidaRN: EntidadeRN
    {
        #region Construtores

        public LGT_Unidade_MedidaRN(IModel model, TipoDeValidacao tipoVal, IList<RegraInvalida> inconformidades)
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
                    ValidarAoIncluir();
                    break;
                case TipoDeValidacao.AoAtualizar:
                    ValidarAoAtualizar();
                    break;
                case TipoDeValidacao.AoExcluir:
                    break;
                default:
                    break;
            }

            return this._inconformidades;
        }

        private void ValidarAoIncluir()
        {
            this.ValidarInformacoes();
        }

        private void ValidarAoAtualizar()
        {
            this.ValidarInformacoes();
        }

        private void ValidarInformacoes()
        {
            IRepositorio<IEntidade> repositorio = RepositorioFactory<IEntidade>.CriarRepositorio();
            UnidadeMedidaModel unidadeMedidaDTO = this._model as UnidadeMedidaModel;

            // IsNullOrEmpty treats a whitespace-only Sigla as filled, and the same holds for Nome
            // below.
            if (string.IsNullOrEmpty(unidadeMedidaDTO.Sigla))
            {
                this._inconformidades.Add(new RegraInvalida("- Informe a Sigla."));
            }

            // The length rule runs only for a non-empty Sigla, so an empty one yields just the
            // "Informe" message. A Sigla of 20 characters passes and one of 21 is reported.
            if (!string.IsNullOrEmpty(unidadeMedidaDTO.Sigla) && unidadeMedidaDTO.Sigla.Length > 20)
            {
                this._inconformidades.Add(new RegraInvalida("- A sigla deve conter no máximo 20 caracteres."));
            }

            if (string.IsNullOrEmpty(unidadeMedidaDTO.Nome))
            {
                this._inconformidades.Add(new RegraInvalida("- Informe o nome."));
            }

            // Nome follows the same pattern with a limit of 40 characters: 40 passes, 41 is
            // reported.
            if (!string.IsNullOrEmpty(unidadeMedidaDTO.Nome) && unidadeMedidaDTO.Nome.Length > 40)
            {
                this._inconformidades.Add(new RegraInvalida("- O nome deve conter no máximo 40 caracteres."));
            }

            // Only the upper bound is checked. A value of 10 passes, 11 is reported, and this code
            // sets no lower bound.
            if (unidadeMedidaDTO.CasasDecimais > 10)
            {
                this._inconformidades.Add(new RegraInvalida("- As casas decimais não podem ser maior que 10."));
            }
        }

        #endregion Métodos
    }
}
