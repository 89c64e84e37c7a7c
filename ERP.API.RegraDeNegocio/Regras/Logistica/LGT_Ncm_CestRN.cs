/*
 * Finds a product's CEST code. The product's own value comes first; failing that, it is looked up
 * in the NCM-to-CEST table using shorter and shorter NCM prefixes. The validation hook calls its
 * checks only on inclusion. ConsultaCEST is static and reads everything through the NHibernate
 * session it is given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ERP.API.Dominio;
using ERP.API.Dominio.Entidades.Logistica;
using static ERP.API.Dominio.Enumerados;
using ERP.API.Dominio.Models;
using NHibernate.Linq;
using NHibernate;
using ERP.API.Framework.Repositorio;
using ERP.API.RegraDeNegocio.Regras.Financeiro;
using ERP.API.Dominio.Entidades;

namespace ERP.API.RegraDeNegocio.Regras.Logistica
{
    public class LGT_Ncm_CestRN : EntidadeRN
    {
        public LGT_Ncm_CestRN(IModel model, TipoDeValidacao tipoVal, IList<RegraInvalida> inconformidades)
            :base(model, tipoVal, inconformidades)
        { }

        public override IList<RegraInvalida> Validar()
        {
            // Only inclusion calls the checks; update and delete return the list unchanged.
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

        private void ValidarAoAtualizar()
        {
            ValidarInformacoes();
        }

        private void ValidarInformacoes()
        {
           
        }

        public static string ConsultaCEST(ISession session, LGT_Produto produto)
        {
            if (produto == null)
            {
                return null;
            }

            string cest = produto.CEST;
            // A CEST already set on the product wins, and no table lookup is made.
            if (!String.IsNullOrEmpty(produto.CEST))
            {
                return cest;
            }

            if (String.IsNullOrEmpty(produto.Ncm.Id_Ncm))
            {
                return null;
            }

            // Reloads the NCM by its key so that its formatted code can be read; an unknown key
            // returns null.
            LGT_Ncm ncm = session.Get<LGT_Ncm>(produto.Ncm.Id_Ncm);
            if (ncm == null)
            {
                return null;
            }
            // Dots are removed before matching, so 8471.30.12 becomes 84713012.
            string testeNcm = ncm.Id_Ncm.Replace(".", string.Empty);
            LGT_Ncm_Cest cestEncontrado = null;

            cestEncontrado = session.Query<LGT_Ncm_Cest>().Where(x => x.ncm == testeNcm).FirstOrDefault();
            if (cestEncontrado != null)
            {
                return cestEncontrado.CEST;
            }
            // Each step cuts 8 digits to 6, then 4, then 2, and queries by prefix after each cut.
            // For example, 84713012 is tried exactly, then 847130, 8471 and 84. A code of any
            // other length is never cut, so the same prefix query simply repeats. With no
            // ordering, the first of several matches is whichever row the database returns first.
            if (testeNcm.Length == 8)
            {
                testeNcm = testeNcm.Substring(0, 6);
            }

            cestEncontrado = session.Query<LGT_Ncm_Cest>().Where(x => x.ncm.StartsWith(testeNcm)).FirstOrDefault();
            if (cestEncontrado != null)
            {
                return cestEncontrado.CEST;
            }
            if (testeNcm.Length == 6)
            {
                testeNcm = testeNcm.Substring(0, 4);
            }

            cestEncontrado = session.Query<LGT_Ncm_Cest>().Where(x => x.ncm.StartsWith(testeNcm)).FirstOrDefault();
            if (cestEncontrado != null)
            {
                return cestEncontrado.CEST;
            }
            if (testeNcm.Length == 4)
            {
                testeNcm = testeNcm.Substring(0, 2);
            }

            cestEncontrado = session.Query<LGT_Ncm_Cest>().Where(x => x.ncm.StartsWith(testeNcm)).FirstOrDefault();
            if (cestEncontrado != null)
            {
                return cestEncontrado.CEST;
            }

            // Reached when nothing matched; cest here still holds the product's own null or empty
            // value.
            return cest;
        }
    }
}
