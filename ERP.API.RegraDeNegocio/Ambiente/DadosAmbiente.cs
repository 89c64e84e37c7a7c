/*
 * Keeps process-wide static state for two access checks. The user check finds an access rule by
 * its label and, unless the rule is free, looks for a row linking the user's profile to that rule.
 * Portal applications are added to the static ListaAplicativosPortal and read back by
 * VerificarAplicativoAtivoPortal, so after the cut-off an application counts as active only once a
 * matching entry has been added.
 */
using ERP.API.Dominio;
using ERP.API.Dominio.Entidades.Sistema;
using static ERP.API.Dominio.Enumerados;
using ERP.API.Framework.Repositorio;
using System.Linq;
using System.Collections.Generic;
using System;

namespace ERP.API.RegraDeNegocio.Ambiente
{
    public class DadosAmbiente
    {
        /// <summary>
        /// Shared by every caller in the process, and null until the first entry is added.
        /// </summary>
        public static List<MV_Aplicativo_Portal_Parceiro> ListaAplicativosPortal { get; set; }

        /// <summary>
        /// Returns false for a null user or a label with no rule. Because of FirstOrDefault, only
        /// the first rule with that label counts.
        /// </summary>
        public static bool VerificarPermissaoAcessoUsuario(SIS_Usuario usuario, string rotulo)
        {
            IRepositorio<ERP.API.Dominio.IEntidade> repositorio = RepositorioFactory<ERP.API.Dominio.IEntidade>.CriarRepositorio();
            bool temAcesso = false;

            if (usuario != null)
            {
                SIS_Permissao_Acesso permissaoAcesso = repositorio.RepositorioSession.Query<SIS_Permissao_Acesso>().Where(x => x.Rotulo == rotulo).FirstOrDefault();
                if (permissaoAcesso != null)
                {                    
                    if (permissaoAcesso.Tipo_Permissao == TipoPermissao.FuncionalidadeLivre) 
                    {
                        temAcesso = true;
                    }
                    else
                    {
                        // Reached only for rules that are not free: access then needs a row
                        // pairing the user's profile id with the rule id.
                        var acesso = repositorio.RepositorioSession.Query<SIS_Permissao_Acesso_Perfil_Usuario>().Where(x => x.Id_Perfil_Usuario == usuario.Perfil_Usuario.Id_Perfil_Usuario && x.Id_Permissao_Acesso == permissaoAcesso.Id_Permissao_Acesso).FirstOrDefault();
                        if (acesso != null)
                        {                            
                            temAcesso = true;
                        }
                    }
                }
            }

            return temAcesso;
        }

        public static void IncluirAplicativoAutorizadoPortal(MV_Aplicativo_Portal_Parceiro mvAplicativo)
        {
            if (ListaAplicativosPortal == null) { ListaAplicativosPortal = new List<MV_Aplicativo_Portal_Parceiro>(); }
            // Entries are not checked for duplicates, which cannot change the check below because
            // it only tests for at least one match.
            ListaAplicativosPortal.Add(mvAplicativo);
        }

        public static bool VerificarAplicativoAtivoPortal(Aplicativo aplicativo, string cnpjCliente)
        {
            DateTime dataCorte = new DateTime(2021, 11, 01, 00, 00, 00);
            // Until the fixed cut-off moment, every application counts as active whatever the list
            // holds.
            if (DateTime.Now <= dataCorte) { return true; }

            if (ListaAplicativosPortal == null || ListaAplicativosPortal.Count() == 0) { return false; }
            // The code must equal the enum's integer value and the CNPJ string must match exactly,
            // so a CNPJ formatted differently does not match.
            if (ListaAplicativosPortal.Where(x => x.Codigo_Aplicativo_Portal == (int)aplicativo && (x.CnpjCliente == cnpjCliente)).Count() > 0)
            {
                return true;
            }

            return false;
        }
    }

    /// <summary>
    /// Only Codigo_Aplicativo_Portal and CnpjCliente are read by the check above.
    /// </summary>
    public class MV_Aplicativo_Portal_Parceiro
    {
        public int Codigo_Aplicativo_Portal { get; set; }
        public string Nome_Produto { get; set; }
        public int IdProduto { get; set; }
        public string SituacaoProduto { get; set; }
        public string CnpjCliente { get; set; }
        public int IdParceiro { get; set; }
    }
}
