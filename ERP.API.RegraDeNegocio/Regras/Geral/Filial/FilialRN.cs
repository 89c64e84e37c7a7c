/*
 * Validates a branch (filial) model before it is inserted or updated, appending one message to the
 * shared inconformity list for each rule it breaks and returning that list. Validar chooses the
 * path from the validation type: insert and update both run ValidarInformacoes, and delete runs no
 * checks. ValidarInformacoes checks the required fields and reference selections on the model and
 * its ConfiguracaoFilial, the tax rate ranges, CNPJ uniqueness through a repository query, and the
 * CNPJ check digits through ValidarCnpj. Every rule is evaluated without stopping early, so one
 * call can report several problems.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ERP.API.Dominio.Models;
using ERP.API.Dominio.Models.Geral.Filial;
using static ERP.API.Dominio.Enumerados;
using ERP.API.Framework.Repositorio;
using ERP.API.Dominio;

namespace ERP.API.RegraDeNegocio.Regras.Geral.Filial
{
    public class FilialRN : EntidadeRN
    {
        #region Construtores

        public FilialRN(IModel model, TipoDeValidacao tipoVal, IList<RegraInvalida> inconformidades)
            : base(model, tipoVal, inconformidades)
        {

        }

        #endregion Construtores

        #region Métodos

        /// <summary>
        /// Returns _inconformidades after appending to it. Nothing is cleared here, so messages
        /// already in the list come back along with the new ones. AoExcluir and any other type
        /// leave the list untouched.
        /// </summary>
        public override IList<RegraInvalida> Validar()
        {
            switch (this._tipoDeValidacao)
            {
                case TipoDeValidacao.AoIncluir:
                    this.ValidarAoIncluir();
                    break;
                case TipoDeValidacao.AoAtualizar:
                    this.ValidarAoAtualizar();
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
            // This is the upper bound for every rate checked below. The range is inclusive, so 0
            // and 99 pass while -1 or 100 produce a message.
            int MAX_VALUE_ALIQUOTA = 99;

            IRepositorio<IEntidade> repositorio = RepositorioFactory<IEntidade>.CriarRepositorio();
            FilialModel filialDTO = (this._model as FilialModel);

            // Codigo must be 1 or greater; zero and negative values are reported.
            if (filialDTO.Codigo < 1)
            {
                this._inconformidades.Add(new RegraInvalida("- Informe o código da filial."));
            }
            
            // A CNPJ that is null, or that holds only the characters '.', '/', '-' and spaces,
            // counts as missing. The uniqueness lookup runs only in the other case.
            if (filialDTO.Cnpj == null || filialDTO.Cnpj.Replace(".", "").Replace("/", "").Replace("-", "").Trim() == "")
            {
                this._inconformidades.Add(new RegraInvalida("- Informe o CNPJ da filial."));
            }
            else
            {
                // Underscores are also stripped here, so "11.222.333/0001-81" is looked up as
                // "11222333000181".
                string cnpj = filialDTO.Cnpj.Replace(".", "").Replace("/", "").Replace("-", "").Replace("_", "");

                Dominio.FIL_Filial filial = repositorio.Consulta<Dominio.FIL_Filial>(x => x.Cnpj == cnpj).FirstOrDefault();

                // Only the first match is examined. A match on this branch's own Id_Filial is
                // ignored, so an update that keeps its CNPJ is not reported as a duplicate.
                if (filial != null && filial.Id_Filial != filialDTO.Id_Filial)
                {
                    this._inconformidades.Add(new RegraInvalida("- A filial " + filial.Id_Filial.ToString() + " está cadastrada com o CNPJ " + filial.Cnpj + "."));
                }
            }

            // This check runs even when the CNPJ was reported missing above, so a blank or null
            // CNPJ gets both messages. A null value makes ValidarCnpj return false through its
            // catch.
            if(!ValidarCnpj(filialDTO.Cnpj))
            {
                this._inconformidades.Add(new RegraInvalida("- O CNPJ informado é inválido."));
            }

            // IsNullOrEmpty treats a whitespace-only value as filled, here and for Apelido.
            if (string.IsNullOrEmpty(filialDTO.RazaoSocial))
            {
                this._inconformidades.Add(new RegraInvalida("- Informe a razão social."));
            }

            if (string.IsNullOrEmpty(filialDTO.Apelido))
            {
                this._inconformidades.Add(new RegraInvalida("- Informe o apelido da filial."));
            }

            // Cidade must be a positive identifier; 0 and negative values are reported.
            if(filialDTO.Cidade < 1)
            {
                this._inconformidades.Add(new RegraInvalida("- A cidade informada é inválida."));
            }

            // Each selection field compared with -2 is reported only when it holds exactly that
            // value; any other value passes this check.
            if(filialDTO.PerfilSped == -2)
            {
                this._inconformidades.Add(new RegraInvalida("- Selecione o perfil do SPED."));
            }

            if (filialDTO.TipoAtividade == -2)
            {
                this._inconformidades.Add(new RegraInvalida("- Selecione o tipo de Atividade."));
            }

            if (filialDTO.ConfiguracaoFilial.Id_Local_Estoque == -2)
            {
                this._inconformidades.Add(new RegraInvalida("- Informe o local de estoque de venda."));
            }

            if (filialDTO.ConfiguracaoFilial.Id_Endereco_Estoque_Vendas == -2)
            {
                this._inconformidades.Add(new RegraInvalida("- Informe o endereço de estoque de venda."));
            }

            if(filialDTO.ConfiguracaoFilial.Tipo_Preco_Venda == -2)
            {
                this._inconformidades.Add(new RegraInvalida("- Informe o tipo de preço de venda."));
            }

            // When integration is enabled, both the token and the URL must be non-empty. A single
            // message covers either one missing.
            if(filialDTO.ConfiguracaoFilial.Integrar_Forca_Vendas == true)
            {
                if(string.IsNullOrEmpty(filialDTO.ConfiguracaoFilial.Token_Api_Umovme) || string.IsNullOrEmpty(filialDTO.ConfiguracaoFilial.Url_Api_Umovme))
                {
                    this._inconformidades.Add(new RegraInvalida("- Todas os campos de integração com o força de vendas devem ser preenchidos."));
                }
            }

            if(filialDTO.ConfiguracaoFilial.Id_Local_Estoque_Pedido_Venda == -2)
            {
                this._inconformidades.Add(new RegraInvalida("- Informe o local de estoque para os pedidos de venda."));
            }

            if(filialDTO.ConfiguracaoFilial.Id_Local_Estoque_Ordem_Servico == -2)
            {
                this._inconformidades.Add(new RegraInvalida("- Informe o local de estoque para as ordens de serviço."));
            }

            if(filialDTO.ConfiguracaoFilial.Id_Local_Estoque_Loja_Virtual == -2)
            {
                this._inconformidades.Add(new RegraInvalida("- Informe o local de estoque para a loja virtual."));
            }

            if(filialDTO.ConfiguracaoFilial.Codigo_Regime_Tributario == -2)
            {
                this._inconformidades.Add(new RegraInvalida("- Informe o código do regime tributário."));
            }

            if(filialDTO.ConfiguracaoFilial.Situacao_Tributaria_Pis == -2)
            {
                this._inconformidades.Add(new RegraInvalida("- Informe a situação tributária de PIS."));
            }

            if (filialDTO.ConfiguracaoFilial.Aliquota_Pis < 0 || filialDTO.ConfiguracaoFilial.Aliquota_Pis > MAX_VALUE_ALIQUOTA)
            {
                this._inconformidades.Add(new RegraInvalida("- A alíquota de PIS deverá estar entre 0 e " + MAX_VALUE_ALIQUOTA + "."));
            }

            if (filialDTO.ConfiguracaoFilial.Aliquota_Servico < 0 || filialDTO.ConfiguracaoFilial.Aliquota_Servico > MAX_VALUE_ALIQUOTA)
            {
                this._inconformidades.Add(new RegraInvalida("- A alíquota de Serviço deverá estar entre 0 e " + MAX_VALUE_ALIQUOTA + "."));
            }

            if (filialDTO.ConfiguracaoFilial.Situacao_Tributaria_Cofins == -2)
            {
                this._inconformidades.Add(new RegraInvalida("- Informe a situação tributária de COFINS."));
            }

            if (filialDTO.ConfiguracaoFilial.Aliquota_Cofins < 0 || filialDTO.ConfiguracaoFilial.Aliquota_Cofins > MAX_VALUE_ALIQUOTA)
            {
                this._inconformidades.Add(new RegraInvalida("- A alíquota de COFINS deverá estar entre 0 e " + MAX_VALUE_ALIQUOTA + "."));
            }

            if (filialDTO.ConfiguracaoFilial.Id_Regra_Tributacao == -2)
            {
                this._inconformidades.Add(new RegraInvalida("- Informe a regra de tributação."));
            }

            // The Simples Nacional situation is required only when Codigo_Regime_Tributario is 1.
            // Under that regime both -2 and -3 are reported; under any other regime code they
            // pass.
            if (filialDTO.ConfiguracaoFilial.Id_Situacao_Tributaria_Simples_Nacional == -2 || filialDTO.ConfiguracaoFilial.Id_Situacao_Tributaria_Simples_Nacional==-3)
            {
                if(filialDTO.ConfiguracaoFilial.Codigo_Regime_Tributario == 1)
                {
                    this._inconformidades.Add(new RegraInvalida("- Informe o código de situação tributária do super simples."));
                }
            }

            if (filialDTO.ConfiguracaoFilial.Aliquota_Icms_Simples_Nacional < 0 || filialDTO.ConfiguracaoFilial.Aliquota_Icms_Simples_Nacional > MAX_VALUE_ALIQUOTA)
            {
                this._inconformidades.Add(new RegraInvalida("- A alíquota de ICMS do super simples deverá estar entre 0 e " + MAX_VALUE_ALIQUOTA + "."));
            }

            // The same regime condition applies: an Enquadramento_Simples_Nacional of -2 is
            // reported only when Codigo_Regime_Tributario is 1.
            if (filialDTO.ConfiguracaoFilial.Enquadramento_Simples_Nacional == -2)
            {
                if (filialDTO.ConfiguracaoFilial.Codigo_Regime_Tributario == 1)
                {
                    this._inconformidades.Add(new RegraInvalida("- Informe o enquadramento do simples nacional."));
                }
            }

            if(filialDTO.ConfiguracaoFilial.Ambiente == -2)
            {
                this._inconformidades.Add(new RegraInvalida("- Selecione o ambiente da Nota Fiscal Eletrônica."));
            }

            if(filialDTO.ConfiguracaoFilial.Ambiente_Servico == -2)
            {
                this._inconformidades.Add(new RegraInvalida("- Selecione o ambiente da Nota Fiscal Eletrônica de Serviço."));
            }
        }

        /// <summary>
        /// Faz a validação do CNPJ, retornando se é válido ou não.
        /// </summary>
        /// <param name="cnpj">CNPJ para validação</param>
        private static bool ValidarCnpj(string cnpj)
        {
            // Any exception is swallowed and ends in the false return at the bottom. Examples are
            // Trim on a null CNPJ or byte.Parse on a non-digit character.
            try
            {
                cnpj = cnpj.Trim();
                // Only '.', '/' and '-' are removed. Other characters, '_' included, remain and
                // make the length test or byte.Parse fail.
                cnpj = cnpj.Replace(".", "");
                cnpj = cnpj.Replace("/", "");
                cnpj = cnpj.Replace("-", "");

                // After stripping, exactly 14 characters are required: 12 base digits plus 2 check
                // digits.
                if (cnpj.Length != 14)
                {
                    return false;
                }
                else
                {
                    byte i, Dig1, Dig2;

                    // The loop stops at the first digit that differs from the first one. Reaching
                    // the end means all 14 digits are equal, as in "00000000000000". Such a value
                    // would satisfy the checksum, so it is rejected here.
                    for (i = 1; i < cnpj.Length; i++)
                        if (cnpj.Substring(i, 1) != cnpj.Substring(0, 1))
                            break;

                    if (i == cnpj.Length)
                        return false;

                    int mtSoma = 0;
                    int mtPeso = 5;

                    // For the first check digit, the 12 base digits are weighted
                    // 5,4,3,2,9,8,7,6,5,4,3,2. After weight 2 is used, the post-decrement brings
                    // it to 1, and it is reset to 9. For 11222333000181 the sum is 102.
                    for (i = 0; i < 12; i++)
                    {

                        mtSoma += (byte.Parse(cnpj.Substring(i, 1)) * mtPeso--);
                        if (mtPeso == 1)
                        {
                            mtPeso = 9;
                        }

                    }

                    // A remainder below 2 gives 0; otherwise the digit is 11 minus the remainder.
                    // Here 102 % 11 = 3, so the digit is 8.
                    Dig1 = (byte)((mtSoma % 11) < 2 ? 0 : 11 - (mtSoma % 11));

                    mtSoma = 0;
                    mtPeso = 6;
                    // The second check digit weights 13 digits, including the first check digit,
                    // with 6,5,4,3,2,9,...,2. For the example the sum is 120, the remainder is 10,
                    // and the digit is 11 - 10 = 1.
                    for (i = 0; i < 13; i++)
                    {
                        mtSoma += byte.Parse(cnpj.Substring(i, 1)) * mtPeso--;
                        if (mtPeso == 1)
                        {
                            mtPeso = 9;
                        }

                    }

                    Dig2 = (byte)((mtSoma % 11) < 2 ? 0 : 11 - (mtSoma % 11));

                    // Compares the last two characters as text with the two computed digits joined
                    // together. The example ends in "81", so it is valid.
                    return ((cnpj.Substring(12, 2)) == (Dig1.ToString() + Dig2.ToString()));
                }
            }
            catch
            { }

            return false;
        }

        #endregion Métodos
    }
}
