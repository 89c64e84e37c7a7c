/*
 * Business rules for payable documents. Validar runs the include, update or delete checks
 * according to the validation type held by the EntidadeRN base. RetornarDocumentosPagar turns a
 * SituacaoDocumento option into one date field and a set of situation codes. It then builds a
 * single NHibernate QueryOver from them and runs it on the caller's session.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ERP.API.Dominio;
using ERP.API.Dominio.Entidades.Financeiro;
using ERP.API.Dominio.Entidades.Pessoas;
using NHibernate;
using static ERP.API.Dominio.Enumerados;
using NHibernate.Linq;
using System.Linq.Expressions;
using System.Linq;
using NHibernate.Criterion;

namespace ERP.API.RegraDeNegocio.Regras.Financeiro
{
    public class FIN_Documento_PagarRN : EntidadeRN
    {
        public FIN_Documento_PagarRN(Dominio.Models.IModel model, Dominio.Enumerados.TipoDeValidacao tipoVal, IList<RegraInvalida> inconformidades)
            : base(model, tipoVal, inconformidades)
        { }

        /// <summary>
        /// Any validation type outside the three cases runs no check. Every path returns the list
        /// received by the constructor, so findings accumulate in the caller's collection.
        /// </summary>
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
        /// Returns the payable documents of the person whose entity id is idPessoa. The results can
        /// be limited to one generating branch and are filtered by the date range and situations
        /// that filtroSituacao selects. The session is neither opened nor closed here.
        /// </summary>
        public static IList<FIN_Documento_Pagar> RetornarDocumentosPagar(ISession session, int idPessoa, DateTime filtroDe, DateTime filtroAte, int idFilial, SituacaoDocumento filtroSituacao)
        {
            bool filtrarDataEmissao = false;
            bool filtrarDataVencimento = false;
            bool filtrarDataEstorno = false;
            bool filtrarDataQuitacao = false;

            bool filtrarEmAberto = false;
            bool filtrarQuitado = false;
            bool filtrarEstornado = false;

            // Each case sets exactly one date flag and one to three situation flags. The enum name
            // lists the situations first and the date field last. A value that matches no case
            // leaves every flag false, so no date range is applied and only situation code -1 is
            // matched.
            switch (filtroSituacao)
            {
                case SituacaoDocumento.AbertosDataEmissao:
                    filtrarDataEmissao = true;
                    filtrarEmAberto = true;
                    break;
                case SituacaoDocumento.AbertosDataVencimento:
                    filtrarDataVencimento = true;
                    filtrarEmAberto = true;
                    break;
                case SituacaoDocumento.AbertosQuitadosDataEmissao:
                    filtrarDataEmissao = true;
                    filtrarEmAberto = true;
                    filtrarQuitado = true;
                    break;
                case SituacaoDocumento.AbertosQuitadosDataVencimento:
                    filtrarDataVencimento = true;
                    filtrarEmAberto = true;
                    filtrarQuitado = true;
                    break;
                case SituacaoDocumento.AbertosQuitadosEstornadoDataVencimento:
                    filtrarDataVencimento = true;
                    filtrarEmAberto = true;
                    filtrarQuitado = true;
                    filtrarEstornado = true;
                    break;
                case SituacaoDocumento.AbertosQuitadosEstornadosDataEmissao:
                    filtrarDataEmissao = true;
                    filtrarEmAberto = true;
                    filtrarQuitado = true;
                    filtrarEstornado = true;
                    break;
                case SituacaoDocumento.EstornadosDataEmissao:
                    filtrarDataEmissao = true;
                    filtrarEstornado = true;
                    break;
                case SituacaoDocumento.EstornadosDataEstorno:
                    filtrarDataEstorno = true;
                    filtrarEstornado = true;
                    break;
                case SituacaoDocumento.EstornadosDataVencimento:
                    filtrarDataVencimento = true;
                    filtrarEstornado = true;
                    break;
                case SituacaoDocumento.QuitadosDataEmissao:
                    filtrarDataEmissao = true;
                    filtrarQuitado = true;
                    break;
                case SituacaoDocumento.QuitadosDataQuitacao:
                    filtrarDataQuitacao = true;
                    filtrarQuitado = true;
                    break;
                case SituacaoDocumento.QuitadosDataVencimento:
                    filtrarDataVencimento = true;
                    filtrarQuitado = true;
                    break;
            }

            var listaReport = new List<FIN_Documento_Pagar>();

            FIN_Documento_Pagar docPagar = null;
            FIN_Tipo_Documento_Financeiro tipoDocumento = null;
            PES_Pessoa Pessoa = null;

            // The aliases let later lambdas refer to the joined entities. The person restriction
            // is applied here, so it holds for every query.
            var query = session.QueryOver<FIN_Documento_Pagar>(() => docPagar).JoinAlias(i => i.Tipo_Documento_Financeiro, () => tipoDocumento)
                .JoinAlias(i => i.Pessoa, () => Pessoa).Where(() => Pessoa.Id_Entidade == idPessoa);


            // An idFilial of zero or below means all branches. QueryOver.Where adds the
            // restriction to this same query object, which is why its return value is not
            // reassigned.
            if (idFilial > 0)
            {
                query.Where(() => docPagar.Filial_Geracao.Id_Filial == idFilial);
            }

            if (filtrarDataEmissao)
            {
                // Both bounds are inclusive and compared as stored. If filtroAte is at midnight,
                // rows later on that day fall outside the range.
                query.Where(() => docPagar.Data_Emissao >= filtroDe && docPagar.Data_Emissao <= filtroAte);
            }

            if (filtrarDataVencimento)
            {
                query.Where(() => docPagar.Data_Vencimento >= filtroDe && docPagar.Data_Vencimento <= filtroAte);
            }
            if (filtrarDataEstorno)
            {
                query.Where(() => docPagar.Data_Hora_Estorno >= filtroDe && docPagar.Data_Hora_Estorno <= filtroAte);
            }

            if (filtrarDataQuitacao)
            {
                query.Where(() => docPagar.Data_Quitacao >= filtroDe && docPagar.Data_Quitacao <= filtroAte);
            }

            var situacoes = new List<int>();

            // -1 is always in the list, so the IN clause is never empty even when no situation
            // flag is set.
            situacoes.Add(-1);

            if (filtrarEmAberto)
            {
                // The open flag adds 1, the settled flag adds 2 and the reversed flag adds 3.
                situacoes.Add(1);
            }
            if (filtrarQuitado)
            {
                situacoes.Add(2);
            }
            if (filtrarEstornado)
            {
                situacoes.Add(3);
            }

            query.Where(() => docPagar.Situacao.IsIn(situacoes));

                        
            // Runs the built query on the given session; the list may be empty.
            return query.List();
        }

    }
}
