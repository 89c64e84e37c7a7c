/*
 * Picks the business rule class for a model type, handing it the model, the validation type and
 * the failure list the caller is building. ValidarEntidade calls CriarRegra with the model's
 * runtime type; a null result means no rule class is mapped, and the caller then keeps the list it
 * already has. The type tests run in a fixed order and the first one that passes decides.
 */
using static ERP.API.Dominio.Enumerados;
using ERP.API.Dominio.Models;
using ERP.API.Dominio.Models.Geral.Empresa;
using ERP.API.Dominio.Models.Geral.Filial;
using ERP.API.Dominio.Models.Sistema.Usuario;
using ERP.API.Dominio.Models.Financeiro;
using ERP.API.Dominio.Models.Pessoas;
using ERP.API.Dominio.Models.Pessoas.Pessoa;
using ERP.API.Dominio.Models.Logistica;
using ERP.API.RegraDeNegocio.Regras;
using System;
using System.Collections.Generic;
using ERP.API.RegraDeNegocio.Regras.Geral.Empresa;
using ERP.API.RegraDeNegocio.Regras.Geral.Filial;
using ERP.API.RegraDeNegocio.Regras.Sistema.Usuario;
using ERP.API.RegraDeNegocio.Regras.Financeiro;
using ERP.API.RegraDeNegocio.Regras.Pessoa;
using ERP.API.RegraDeNegocio.Regras.Logistica;

namespace ERP.API.RegraDeNegocio
{
    public class RegraDeNegocioFactory
    {
        /// <summary>
        /// The test is tipo.IsAssignableFrom(modelType), true when tipo is that model type or one
        /// of its base types or interfaces. So tipo = typeof(object) passes the first test and gets
        /// EmpresaRN, while a class derived from FilialModel fails every test, because FilialModel
        /// is not assignable to the derived type, and ends with null.
        /// </summary>
        public EntidadeRN CriarRegra(Type tipo, IModel model, TipoDeValidacao tipoDeValidacao, IList<RegraInvalida> inconformidades)
        {
            if (tipo.IsAssignableFrom(typeof(EmpresaModel)))
            {
                return new EmpresaRN(model, tipoDeValidacao, inconformidades);
            }
            if (tipo.IsAssignableFrom(typeof(FilialModel)))
            {
                return new FilialRN(model, tipoDeValidacao, inconformidades);
            }
            if (tipo.IsAssignableFrom(typeof(UsuarioModel)))
            {
                return new UsuarioRN(model, tipoDeValidacao, inconformidades);
            }
            if (tipo.IsAssignableFrom(typeof(DocumentoReceberModel)))
            {
                return new FIN_Documento_ReceberRN(model, tipoDeValidacao, inconformidades);
            }
            if (tipo.IsAssignableFrom(typeof(PessoaModel)))
            {
                return new PES_PessoaRN(model, tipoDeValidacao, inconformidades);
            }
            if (tipo.IsAssignableFrom(typeof(ValeCreditoModel)))
            {
                return new PES_Vale_CreditoRN(model, tipoDeValidacao, inconformidades);
            }
            if (tipo.IsAssignableFrom(typeof(ProdutoModel)))
            {
                return new LGT_ProdutoRN(model, tipoDeValidacao, inconformidades);
            }
            if (tipo.IsAssignableFrom(typeof(MarcaProdutoModel)))
            {
                return new LGT_Produto_MarcaRN(model, tipoDeValidacao, inconformidades);
            }
            if (tipo.IsAssignableFrom(typeof(UnidadeMedidaModel)))
            {
                return new LGT_Unidade_MedidaRN(model, tipoDeValidacao, inconformidades);
            }
            if (tipo.IsAssignableFrom(typeof(CmeModel)))
            {
                return new LGT_CmeRN(model, tipoDeValidacao, inconformidades);
            }
            if (tipo.IsAssignableFrom(typeof(TabelaVariacaoModel)))
            {
                return new LGT_Tabela_VariacaoRN(model, tipoDeValidacao, inconformidades);
            }
            if (tipo.IsAssignableFrom(typeof(DocumentoEstoqueModel)))
            {
                return new LGT_Documento_EstoqueRN(model, tipoDeValidacao, inconformidades);
            }

            // Reached for any type not matched above, meaning no entity-specific rules apply.
            return null;


        }
    }
}
