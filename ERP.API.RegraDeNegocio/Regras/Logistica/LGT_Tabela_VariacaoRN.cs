/*
 * Checks a variation table model before insert or update and appends each broken rule to the list
 * given to the constructor. Validar returns that same list. Insert and update both run one set of
 * name checks on the table and on each of its items, while delete adds nothing.
 */
using ERP.API.Dominio;
using ERP.API.Dominio.Models.Logistica;
using ERP.API.Framework.Repositorio;
using ERP.API.RegraDeNegocio;
using System.Collections.Generic;

namespace ERP.API.RegraDeNegocio.Regras.Logistica
{
    public class LGT_Tabela_VariacaoRN : EntidadeRN
    {
        /// <summary>
        /// The list passed here goes to the base class, and Validar appends to it rather than
        /// replacing it, so earlier entries are kept.
        /// </summary>
        public LGT_Tabela_VariacaoRN(ERP.API.Dominio.Models.IModel model, ERP.API.Dominio.Enumerados.TipoDeValidacao tipoVal, IList<RegraInvalida> inconformidades)
            : base(model, tipoVal, inconformidades)
        { }

        public override IList<RegraInvalida> Validar()
        {
            switch (this._tipoDeValidacao)
            {
                case ERP.API.Dominio.Enumerados.TipoDeValidacao.AoIncluir:
                    ValidarAoIncluir();
                    break;
                case ERP.API.Dominio.Enumerados.TipoDeValidacao.AoAtualizar:
                    ValidarAoAtualizar();
                    break;
                case ERP.API.Dominio.Enumerados.TipoDeValidacao.AoExcluir:
                    // Deletion has no checks, and any other validation type also returns the list
                    // unchanged.
                    break;
            }
            return this._inconformidades;
        }

        void ValidarAoIncluir()
        {
            ValidarInformacoes();
        }

        void ValidarAoAtualizar()
        {
            ValidarInformacoes();
        }

        void ValidarInformacoes()
        {
            IRepositorio<ERP.API.Dominio.IEntidade> rep = RepositorioFactory<ERP.API.Dominio.IEntidade>.CriarRepositorio();
            // The model must be a TabelaVariacaoModel; otherwise the cast yields null and reading
            // Nome below throws.
            TabelaVariacaoModel tabela = this._model as TabelaVariacaoModel;

            if (string.IsNullOrEmpty(tabela.Nome))
            {
                this._inconformidades.Add(new RegraInvalida("- O nome da variação deve ser preenchido."));
            }

            // The emptiness guard keeps the two messages exclusive: a 41-character name gets only
            // the length message, and exactly 40 passes.
            if (!string.IsNullOrEmpty(tabela.Nome) && tabela.Nome.Length > 40)
            {
                this._inconformidades.Add(new RegraInvalida("- O nome deve conter no máximo 40 caracteres."));
            }

            // ListaItens must be non-null. Each item is checked on its own, so two blank items add
            // two identical messages.
            foreach (ItemTabelaVariacaoModel itemTabela in tabela.ListaItens)
            {
                if (string.IsNullOrEmpty(itemTabela.Nome))
                {
                    this._inconformidades.Add(new RegraInvalida(string.Format("- O nome do item deve ser preenchido", itemTabela.Nome)));
                }
                if (!string.IsNullOrEmpty(itemTabela.Nome) && itemTabela.Nome.Length > 40)
                {
                    this._inconformidades.Add(new RegraInvalida(string.Format("- O nome do item {0} contem mais de 40 caracteres.", itemTabela.Nome)));
                }
            }

        }
    }
}
