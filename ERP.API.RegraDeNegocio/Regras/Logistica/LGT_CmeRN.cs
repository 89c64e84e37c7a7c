/*
 * Validates a CME record before it is inserted or updated, adding one failure message per broken
 * rule to a shared list. Validar picks the checks by validation type. Insert and update both run
 * the same set of checks on name, operation, counterpart CME, valuation type and the leading digit
 * of the Id. Delete runs no checks.
 */
using ERP.API.Dominio;
using static ERP.API.Dominio.Enumerados;
using ERP.API.Dominio.Models;
using ERP.API.Dominio.Models.Logistica;
using ERP.API.Dominio.Models.Sistema;
using ERP.API.Framework.Repositorio;
using ERP.API.Framework.Util;
using System;
using System.Collections.Generic;

namespace ERP.API.RegraDeNegocio.Regras.Logistica
{
    public class LGT_CmeRN : EntidadeRN
    {
        public LGT_CmeRN(IModel model, TipoDeValidacao tipoVal, IList<RegraInvalida> inconformidades)
            : base(model, tipoVal, inconformidades)
        {

        }

        /// <summary>
        /// Returns the same list the constructor received, so any entries already in it are kept.
        /// On delete, the list comes back unchanged.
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

        /// <summary>
        /// Runs every check without stopping at the first failure, so one invalid record can
        /// produce several messages.
        /// </summary>
        private void ValidarInformacoes()
        {
            var repCme = RepositorioFactory<IEntidade>.CriarRepositorio();
            var cme = _model as CmeModel;

            if (String.IsNullOrEmpty(cme.Nome))
            {
                _inconformidades.Add(new RegraInvalida("- Informe o nome."));
            }

            // The null or empty case is already reported above, so only a name longer than 40
            // characters adds this second message.
            if (!String.IsNullOrEmpty(cme.Nome) && cme.Nome.Length > 40)
            {
                _inconformidades.Add(new RegraInvalida("- O nome deve conter no máximo 40 caracteres."));
            }

            if (cme.Operacao == 0)
            {
                _inconformidades.Add(new RegraInvalida("- Informe a operação do CME."));
            }

            // This runs even when Operacao is 0, so a zero operation can add both this message and
            // the one above if 0 is not an OperacaoCme member.
            if (!Enum.IsDefined(typeof(OperacaoCme), cme.Operacao))
            {
                _inconformidades.Add(new RegraInvalida("- Selecione uma operação válida."));
            }

            if(cme.Operacao == (short)OperacaoCme.SaidaTransferencia)
            {
               if(cme.IdCmeContraPartida == -2)
                {
                    _inconformidades.Add(new RegraInvalida("- Selecione o CME de contrapartida."));
                }
            }

            if (cme.TipoValoracao == 0)
            {
                _inconformidades.Add(new RegraInvalida("- Selecione o tipo de valoração."));
            }

            if (!Enum.IsDefined(typeof(TipoValoracaoCme), cme.TipoValoracao))
            {
                _inconformidades.Add(new RegraInvalida("- Selecione um tipo de valoração válida."));
            }

            // Checks the decimal text of IdCme. For example, 123 passes for operation 1, while 523
            // fails.
            if((int)cme.Operacao == 1 || (int)cme.Operacao ==3)
            {
                if(!cme.IdCme.ToString().StartsWith("1"))
                {
                    _inconformidades.Add(new RegraInvalida("o Id para operações do tipo entrada devem começar com 1."));
                }
            }

            // For operations 2 and 4, an Id of 512 passes and 112 fails.
            if ((int)cme.Operacao == 2 || (int)cme.Operacao == 4)
            {
                if (!cme.IdCme.ToString().StartsWith("5"))
                {
                    _inconformidades.Add(new RegraInvalida("o Id para operações do tipo saída devem começar com 5."));
                }
            }

        }

   }
}
