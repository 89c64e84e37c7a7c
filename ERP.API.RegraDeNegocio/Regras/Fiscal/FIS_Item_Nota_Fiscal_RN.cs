/*
 * Validates fiscal-note items by validation type and computes an item's poverty-fund amounts.
 * Validar dispatches on _tipoDeValidacao and returns the inconformidades list it was given.
 * CalcularFundoPobreza is static and separate from validation: it picks a city, looks up the
 * product's percentage for that state through the NHibernate session, and writes the results onto
 * the item.
 */
using ERP.API.Dominio;
using ERP.API.Dominio.Entidades.Fiscal;
using ERP.API.RegraDeNegocio.Regras;
using NHibernate;
using NHibernate.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using static ERP.API.Dominio.Enumerados;
using ERP.API.Dominio.Models;

namespace ERP.API.RegraDeNegocio.Regras.Fiscal
{
    public class FIS_Item_Nota_FiscalRN : EntidadeRN
    {
        public FIS_Item_Nota_FiscalRN(IModel model, TipoDeValidacao tipoVal, IList<RegraInvalida> inconformidades) : base(model, tipoVal, inconformidades)
        {
        }

        /// <summary>
        /// A type matching none of the three cases adds nothing and returns the list unchanged.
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
        /// Only the item is modified; the session serves the lookup and nothing is saved here.
        /// </summary>
        public static void CalcularFundoPobreza(ISession session, FIS_Item_Nota_Fiscal itemNotaFiscal)
        {

            // Items on notes not flagged for a final consumer keep their fund fields untouched.
            if(!itemNotaFiscal.Nota_Fiscal.ConsumidorFinal)
            {
                return;
            }
            PES_Cidade cidade = null;
            // Model code "65" takes the state from the branch's city; any other model uses the
            // note's person.
            if (itemNotaFiscal.Nota_Fiscal.Modelo_Documento_Fiscal.Codigo_Modelo_Documento_Fiscal == "65")
            {
                cidade = itemNotaFiscal.Nota_Fiscal.Filial.Cidade;
            }
            else
            {
                cidade = itemNotaFiscal.Nota_Fiscal.Pessoa.Cidade;
            }
            // Only the first matching row is used; with none, the percentage stays zero.
            var fundoPobrezaProduto = session.Query<FIS_Produto_Uf_Fundo_Pobreza>().Where(x => x.Produto == itemNotaFiscal.Produto && x.Uf.Uf == cidade.Uf.Uf).FirstOrDefault();
            decimal valorPercetualFundoPobreza = 0;
            if (fundoPobrezaProduto != null)
            {
                valorPercetualFundoPobreza = fundoPobrezaProduto.Fundo_Pobreza;
            }
            decimal VBC = itemNotaFiscal.Valor_Base_Calculo_Icms;
            // Math.Round defaults to banker's rounding: base 1000.00 at 2 gives 20.00, and a raw
            // 0.125 becomes 0.12.
            decimal VFCP = (Math.Round(VBC * (valorPercetualFundoPobreza / 100), 2));
            // A zero result leaves the item's earlier percentage, value and base as they were.
            if (VFCP > 0)
            {
                itemNotaFiscal.Percentual_Fundo_Pobreza = valorPercetualFundoPobreza;
                itemNotaFiscal.Valor_Fundo_Pobreza = VFCP;
                itemNotaFiscal.Valor_Bc_Fundo_Pobreza = VBC;
            }

            // The ST amounts reuse the same percentage, whether or not the normal amount was
            // positive.
            if (itemNotaFiscal.Valor_Base_Calculo_Icms_St > 0 && valorPercetualFundoPobreza > 0)
            {
                decimal VBCST = itemNotaFiscal.Valor_Base_Calculo_Icms_St;
                decimal PROFUNDOPOBREZA = valorPercetualFundoPobreza;
                decimal VFCPST = (Math.Round(VBCST * (PROFUNDOPOBREZA / 100), 2));
                itemNotaFiscal.Valor_Bc_Fundo_Pobreza_St = VBCST;
                itemNotaFiscal.Percentual_Fundo_Pobreza_St = PROFUNDOPOBREZA;
                itemNotaFiscal.Valor_Fundo_Pobreza_St = VFCPST;
            }
        }
    }
}
