/*
 * Validates a user model before it is inserted or updated, collecting every broken rule as a
 * RegraInvalida message rather than stopping at the first one. Validar picks the checks from the
 * validation type given to the base constructor: insert and update both run ValidarInformacoes,
 * and delete adds nothing. Messages are appended to the inconformidades list, which Validar
 * returns.
 */
using ERP.API.Dominio;
using static ERP.API.Dominio.Enumerados;
using ERP.API.Dominio.Models;
using ERP.API.Dominio.Models.Sistema.Usuario;
using ERP.API.Framework.Repositorio;
using NHibernate;
using NHibernate.Criterion;
using System.Collections.Generic;
using System.Linq;

namespace ERP.API.RegraDeNegocio.Regras.Sistema.Usuario
{
    public class UsuarioRN : EntidadeRN
    {
        public UsuarioRN(IModel model, TipoDeValidacao tipoVal, IList<RegraInvalida> inconformidades) : base(model, tipoVal, inconformidades) { }

        /// <summary>
        ///  Método que valida as regras para inserção, alteração ou destruição de uma entidade.
        /// </summary>
        /// <returns></returns>
        public override IList<RegraInvalida> Validar()
        {
            switch (_tipoDeValidacao)
            {
                case TipoDeValidacao.AoIncluir: ValidarAoIncluir(); break;
                case TipoDeValidacao.AoAtualizar: ValidarAoAtualizar(); break;
                case TipoDeValidacao.AoExcluir: break;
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

        /// <summary>
        /// Valida informações do usuário que serão persistidas no banco de dados.
        /// </summary>
        private void ValidarInformacoes()
        {
            IRepositorio<IEntidade> repo = RepositorioFactory<IEntidade>.CriarRepositorio();

            // The model must be a UsuarioModel, because any other type makes this cast yield null
            // and the first property read throw.
            UsuarioModel usuarioModel = _model as UsuarioModel;

            if (string.IsNullOrEmpty(usuarioModel.Login))
                _inconformidades.Add(new RegraInvalida("- O login é obrigatório"));

            // Length is counted in characters, so a login of 10 characters passes and one of 11 is
            // rejected.
            if (!string.IsNullOrEmpty(usuarioModel.Login) && usuarioModel.Login.Length > 10)
                _inconformidades.Add(new RegraInvalida("- O login não deve conter mais que 10 caracteres"));

            // The lookup runs even when the login is empty or too long. A match with the same
            // IdUsuario is the user being updated and is allowed. A match under another Id, for
            // example user 7 already using the login, adds a message naming that user.
            var loginUsuario = usuarioModel.Login;
            var existeLogin = repo.Consulta<SIS_Usuario>(x => x.Login == loginUsuario).FirstOrDefault();

            if (existeLogin != null && existeLogin.Id_Usuario != usuarioModel.IdUsuario)
                _inconformidades.Add(new RegraInvalida("- O usuário " + existeLogin.Id_Usuario + " está cadastrado com o login " + existeLogin.Login + "."));


            if (string.IsNullOrEmpty(usuarioModel.Nome))
                _inconformidades.Add(new RegraInvalida("- O nome é obrigatório"));

            // These checks treat -2 as nothing selected for the profile, the company and the
            // branch alike; other values, including 0 or -1, are not checked here.
            if (usuarioModel.IdPerfilUsuario == -2)
                _inconformidades.Add(new RegraInvalida("- Selecione o perfil do usuário"));

            if (usuarioModel.IdEmpresa == -2)
                _inconformidades.Add(new RegraInvalida("- Selecione a empresa de trabalho do usuário"));


            if (usuarioModel.IdFilialTrabalho == -2)
                _inconformidades.Add(new RegraInvalida("- Selecione a filial de trabalho do usuário"));
        }
    }
}
