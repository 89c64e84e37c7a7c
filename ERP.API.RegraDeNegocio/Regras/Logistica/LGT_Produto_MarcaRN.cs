/*
 * Validates a product brand's data on inclusion and on update; deletion adds no findings. Validar
 * sends both cases to one check, which appends its messages to the shared findings list.
 */
using ERP.API.Dominio;
using ERP.API.Dominio.Entidades.Logistica;
using static ERP.API.Dominio.Enumerados;
using ERP.API.Dominio.Models;
using ERP.API.Dominio.Models.Logistica;
using ERP.API.Framework.Repositorio;
using System;
using System.Collections.Generic;
namespace ERP.API.RegraDeNegocio.Regras.Logistica
{
    public class LGT_Produto_MarcaRN : EntidadeRN
    {
        public LGT_Produto_MarcaRN(IModel model, TipoDeValidacao tipoVal, IList<RegraInvalida> inconformidades)
            : base(model, tipoVal, inconformidades)
        { }

        public override IList<RegraInvalida> Validar()
        {
            switch (_tipoDeValidacao)
            {
                case TipoDeValidacao.AoIncluir:
                    ValidarAoIncluir();
                    break;
                case TipoDeValidacao.AoAtualizar:
                    ValidarAoAtualizar();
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

        private void ValidarAoAtualizar()
        {
            ValidarInformacoes();
        }

        private void ValidarInformacoes()
        {
            RepositorioFactory<IEntidade>.CriarRepositorio();
            // The model must be a MarcaProdutoModel. With any other type the cast yields null, and
            // reading Nome throws.
            MarcaProdutoModel model = this._model as MarcaProdutoModel;

            // Null and empty names get the same message, and the length rule below is then
            // skipped, so at most one name message is added.
            if (String.IsNullOrEmpty(model.Nome))
            {
                _inconformidades.Add(new RegraInvalida("- Informe o Nome."));
            }

            if (!String.IsNullOrEmpty(model.Nome))
            {
                // A 40-character name passes, while a 41-character name is reported.
                if (model.Nome.Length > 40)
                {
                    _inconformidades.Add(new RegraInvalida("- O nome deve conter no máximo 40 caracteres."));
                }
            }
        }
    }
}
